// Stand-in for Microsoft.Owin.Hosting.WebApp (Microsoft.Owin.Hosting, not served): builds the startup class's pipeline
// (its Configuration(IAppBuilder)) and serves it with an HttpListener on the given URL until disposed. A host of 0.0.0.0
// listens on every address, as "+" does.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Owin.Builder;
using Owin;

namespace Microsoft.Owin.Hosting
{
    public static class WebApp
    {
        public static IDisposable Start<TStartup>(string url)
        {
            return Start(url, builder =>
            {
                object startup = Activator.CreateInstance(typeof(TStartup));
                typeof(TStartup).GetMethod("Configuration", new[] { typeof(IAppBuilder) }).Invoke(startup, new object[] { builder });
            });
        }

        public static IDisposable Start(string url, Action<IAppBuilder> startup)
        {
            var builder = new AppBuilder();
            startup(builder);
            var app = (OwinMiddleware)builder.Build(typeof(OwinMiddleware));

            var uri = new UriBuilder(url.Replace("://*", "://localhost").Replace("://+", "://localhost"));
            string host = url.Contains("://*") ? "*" : url.Contains("://+") || uri.Host == "0.0.0.0" ? "+" : uri.Host;
            string prefix = uri.Scheme + "://" + host + ":" + uri.Port + (uri.Path.EndsWith("/") ? uri.Path : uri.Path + "/");
            var listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            var server = new ListenerServer(listener, app);
            Task.Factory.StartNew(server.Listen, TaskCreationOptions.LongRunning);
            return server;
        }

        private sealed class ListenerServer : IDisposable
        {
            private readonly HttpListener listener;
            private readonly OwinMiddleware app;
            private readonly CancellationTokenSource stop = new CancellationTokenSource();

            internal ListenerServer(HttpListener listener, OwinMiddleware app)
            {
                this.listener = listener;
                this.app = app;
            }

            internal void Listen()
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try
                    {
                        context = listener.GetContext();
                    }
                    catch (Exception)
                    {
                        break;
                    }

                    Task.Run(() => Process(context));
                }
            }

            private async Task Process(HttpListenerContext listenerContext)
            {
                HttpListenerRequest source = listenerContext.Request;
                HttpListenerResponse target = listenerContext.Response;
                var requestHeaders = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase);
                foreach (string name in source.Headers.AllKeys)
                {
                    requestHeaders[name] = source.Headers.GetValues(name);
                }

                var responseBody = new MemoryStream();
                var environment = new Dictionary<string, object>(StringComparer.Ordinal)
                {
                    ["owin.RequestMethod"] = source.HttpMethod,
                    ["owin.RequestScheme"] = source.Url.Scheme,
                    ["owin.RequestPathBase"] = string.Empty,
                    ["owin.RequestPath"] = source.Url.AbsolutePath,
                    ["owin.RequestQueryString"] = source.Url.Query.TrimStart('?'),
                    ["owin.RequestProtocol"] = "HTTP/" + source.ProtocolVersion,
                    ["owin.RequestHeaders"] = requestHeaders,
                    ["owin.RequestBody"] = source.InputStream,
                    ["owin.ResponseHeaders"] = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase),
                    ["owin.ResponseBody"] = responseBody,
                    ["owin.CallCancelled"] = stop.Token,
                    ["server.RemoteIpAddress"] = source.RemoteEndPoint?.Address.ToString(),
                    ["server.RemotePort"] = source.RemoteEndPoint?.Port.ToString(),
                    ["server.IsLocal"] = source.IsLocal,
                };
                var context = new OwinContext(environment);
                try
                {
                    await app.Invoke(context).ConfigureAwait(false);
                    target.StatusCode = context.Response.StatusCode;
                    if (context.Response.ReasonPhrase != null)
                    {
                        target.StatusDescription = context.Response.ReasonPhrase;
                    }

                    foreach (KeyValuePair<string, string[]> header in context.Response.Headers.Where(h => h.Key != "Content-Length"))
                    {
                        target.Headers[header.Key] = string.Join(",", header.Value);
                    }

                    byte[] body = responseBody.ToArray();
                    target.ContentLength64 = body.Length;
                    target.OutputStream.Write(body, 0, body.Length);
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

            public void Dispose()
            {
                stop.Cancel();
                listener.Close();
            }
        }
    }
}
