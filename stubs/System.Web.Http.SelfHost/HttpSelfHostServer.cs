// Stand-in for System.Web.Http.SelfHost.HttpSelfHostServer (Microsoft.AspNet.WebApi.SelfHost, not served):
// an HttpListener on the configuration's base address hands each request to the served Web API pipeline (HttpServer).
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http.Hosting;
using System.Web.Http.SelfHost.Channels;

namespace System.Web.Http.SelfHost
{
    public sealed class HttpSelfHostServer : HttpServer
    {
        private readonly HttpSelfHostConfiguration configuration;
        private HttpListener listener;
        private CancellationTokenSource stop;

        public HttpSelfHostServer(HttpSelfHostConfiguration configuration) : base(configuration)
        {
            this.configuration = configuration;
        }

        public Task OpenAsync()
        {
            return Task.Run(() =>
            {
                HttpBinding binding = new HttpBinding();
                configuration.ConfigureBinding(binding);
                UriBuilder prefix = new UriBuilder(configuration.BaseAddress);
                prefix.Scheme = binding.Security.Mode == HttpBindingSecurityMode.Transport ? Uri.UriSchemeHttps : Uri.UriSchemeHttp;
                if (!prefix.Path.EndsWith("/"))
                {
                    prefix.Path += "/";
                }

                listener = new HttpListener();
                listener.Prefixes.Add(prefix.Uri.ToString());
                listener.Start();
                stop = new CancellationTokenSource();
                Task.Factory.StartNew(Listen, TaskCreationOptions.LongRunning);
            });
        }

        public Task CloseAsync()
        {
            return Task.Run(() => Close());
        }

        private void Close()
        {
            if (listener != null)
            {
                stop.Cancel();
                listener.Close();
                listener = null;
            }
        }

        private void Listen()
        {
            HttpListener current = listener;
            while (current != null && current.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = current.GetContext();
                }
                catch (Exception)
                {
                    break;
                }

                Task.Run(() => ProcessAsync(context));
            }
        }

        private async Task ProcessAsync(HttpListenerContext context)
        {
            HttpListenerResponse target = context.Response;
            try
            {
                using (HttpRequestMessage request = ToRequest(context.Request))
                using (HttpResponseMessage response = await SendAsync(request, stop.Token).ConfigureAwait(false))
                {
                    target.StatusCode = (int)response.StatusCode;
                    if (response.ReasonPhrase != null)
                    {
                        target.StatusDescription = response.ReasonPhrase;
                    }

                    foreach (var header in response.Headers)
                    {
                        target.Headers.Add(header.Key, string.Join(",", header.Value));
                    }

                    if (response.Content != null)
                    {
                        byte[] body = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                        foreach (var header in response.Content.Headers.Where(h => h.Key != "Content-Length"))
                        {
                            target.Headers.Add(header.Key, string.Join(",", header.Value));
                        }

                        target.ContentLength64 = body.Length;
                        target.OutputStream.Write(body, 0, body.Length);
                    }
                    else
                    {
                        target.ContentLength64 = 0;
                    }
                }
            }
            catch (Exception)
            {
                target.StatusCode = (int)HttpStatusCode.InternalServerError;
            }
            finally
            {
                target.Close();
            }
        }

        private static HttpRequestMessage ToRequest(HttpListenerRequest source)
        {
            HttpRequestMessage request = new HttpRequestMessage(new HttpMethod(source.HttpMethod), source.Url);
            if (source.HasEntityBody)
            {
                request.Content = new StreamContent(source.InputStream);
            }

            foreach (string name in source.Headers.AllKeys)
            {
                string[] values = source.Headers.GetValues(name);
                if (!request.Headers.TryAddWithoutValidation(name, values) && request.Content != null)
                {
                    request.Content.Headers.TryAddWithoutValidation(name, values);
                }
            }

            bool isLocal = source.IsLocal;
            request.Properties[HttpPropertyKeys.IsLocalKey] = new Lazy<bool>(() => isLocal);
            return request;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Close();
            }

            base.Dispose(disposing);
        }
    }
}
