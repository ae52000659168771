// Stand-in for Owin.WebApiAppBuilderExtensions (Microsoft.AspNet.WebApi.Owin, not served): each request is handed to the
// served Web API pipeline (HttpServer) with its OWIN context ("MS_OwinContext") and user; a request that no Web API route
// matches goes on down the OWIN pipeline.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Hosting;
using Microsoft.Owin;

namespace Owin
{
    public static class WebApiAppBuilderExtensions
    {
        public static IAppBuilder UseWebApi(this IAppBuilder builder, HttpConfiguration configuration)
        {
            return builder.Use(typeof(HttpMessageHandlerAdapter), new HttpServer(configuration));
        }

        private sealed class HttpMessageHandlerAdapter : OwinMiddleware
        {
            private readonly HttpMessageInvoker invoker;
            private readonly HttpServer server;

            public HttpMessageHandlerAdapter(OwinMiddleware next, HttpServer server)
                : base(next)
            {
                this.server = server;
                invoker = new HttpMessageInvoker(server, false);
            }

            public override async Task Invoke(IOwinContext context)
            {
                IOwinRequest owinRequest = context.Request;
                using (var request = new HttpRequestMessage(new HttpMethod(owinRequest.Method), owinRequest.Uri))
                {
                    if (owinRequest.Body != null)
                    {
                        request.Content = new StreamContent(owinRequest.Body);
                    }

                    foreach (KeyValuePair<string, string[]> header in owinRequest.Headers)
                    {
                        if (!request.Headers.TryAddWithoutValidation(header.Key, header.Value) && request.Content != null)
                        {
                            request.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
                        }
                    }

                    request.Properties["MS_OwinContext"] = context;
                    request.Properties["MS_OwinEnvironment"] = context.Environment;
                    bool isLocal = context.Get<bool>("server.IsLocal");
                    request.SetRequestContext(new HttpRequestContext
                    {
                        Configuration = server.Configuration,
                        Principal = context.Authentication.User,
                        IsLocal = isLocal,
                        IncludeErrorDetail = server.Configuration.IncludeErrorDetailPolicy == IncludeErrorDetailPolicy.Always
                            || (server.Configuration.IncludeErrorDetailPolicy != IncludeErrorDetailPolicy.Never && isLocal),
                        Url = new System.Web.Http.Routing.UrlHelper(request),
                        VirtualPathRoot = "/",
                    });

                    HttpResponseMessage response = await invoker.SendAsync(request, context.Get<CancellationToken>("owin.CallCancelled")).ConfigureAwait(false);
                    using (response)
                    {
                        if (response.StatusCode == System.Net.HttpStatusCode.NotFound
                            && request.Properties.TryGetValue(HttpPropertyKeys.NoRouteMatched, out object noRoute) && noRoute is bool unmatched && unmatched)
                        {
                            await Next.Invoke(context).ConfigureAwait(false);
                            return;
                        }

                        context.Response.StatusCode = (int)response.StatusCode;
                        context.Response.ReasonPhrase = response.ReasonPhrase;
                        foreach (var header in response.Headers)
                        {
                            context.Response.Headers[header.Key] = header.Value.ToArray();
                        }

                        if (response.Content != null)
                        {
                            byte[] body = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                            foreach (var header in response.Content.Headers.Where(h => h.Key != "Content-Length"))
                            {
                                context.Response.Headers[header.Key] = header.Value.ToArray();
                            }

                            await context.Response.Body.WriteAsync(body, 0, body.Length).ConfigureAwait(false);
                        }
                    }
                }
            }
        }
    }
}
