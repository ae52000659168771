using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using Microsoft.Owin;
using Microsoft.Owin.Builder;

namespace GarteVia.API.Tests
{
    /// <summary>
    /// Runs a request through a program's OWIN pipeline in memory, as the host does for each request it hears: the
    /// pipeline is the one Startup.Configuration lays out (authentication, Web API's HttpServer, ...).
    /// </summary>
    internal sealed class OwinHost
    {
        private readonly OwinMiddleware app;

        internal OwinHost(Action<Owin.IAppBuilder> configuration)
        {
            var builder = new AppBuilder();
            configuration(builder);
            app = (OwinMiddleware)builder.Build(typeof(OwinMiddleware));
        }

        internal (int Status, string Body) Send(string method, string pathAndQuery, string body = null, params (string Name, string Value)[] headers)
        {
            string[] parts = pathAndQuery.Split(new[] { '?' }, 2);
            var requestHeaders = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase) { ["Host"] = new[] { "127.0.0.1" } };
            foreach (var header in headers)
            {
                requestHeaders[header.Name] = new[] { header.Value };
            }

            var responseBody = new MemoryStream();
            var environment = new Dictionary<string, object>
            {
                ["owin.RequestMethod"] = method,
                ["owin.RequestScheme"] = "http",
                ["owin.RequestPathBase"] = string.Empty,
                ["owin.RequestPath"] = parts[0],
                ["owin.RequestQueryString"] = parts.Length > 1 ? parts[1] : string.Empty,
                ["owin.RequestHeaders"] = requestHeaders,
                ["owin.RequestBody"] = new MemoryStream(Encoding.UTF8.GetBytes(body ?? string.Empty)),
                ["owin.ResponseHeaders"] = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase),
                ["owin.ResponseBody"] = responseBody,
                ["owin.CallCancelled"] = CancellationToken.None,
                ["server.IsLocal"] = true,
            };
            var context = new OwinContext(environment);
            app.Invoke(context).GetAwaiter().GetResult();
            return (context.Response.StatusCode, Encoding.UTF8.GetString(responseBody.ToArray()));
        }
    }
}
