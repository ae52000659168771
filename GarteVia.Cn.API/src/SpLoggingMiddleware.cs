/*
 * OWIN middleware that writes one verbose log entry per request, with the remote IP, scheme,
 * method, path and query string, and then passes the request on unchanged.
 */
using Microsoft.Owin;
using Microsoft.Owin.Logging;
using Owin;
using System.Diagnostics;
using System.Threading.Tasks;

namespace GarteVia.Cn.API
{
    public class SpLoggingMiddleware : OwinMiddleware
    {
        private readonly ILogger logger;
        private readonly OwinMiddleware next;

        public SpLoggingMiddleware(OwinMiddleware next, IAppBuilder app)
            : base(next)
        {
            this.logger = app.CreateLogger<SpLoggingMiddleware>();
            this.next = next;
        }

        public override Task Invoke(IOwinContext context)
        {
            // The formatter only calls ToString on the state, so the entry's text comes from
            // SpLogStruct, and no exception is passed.
            this.logger.WriteCore(TraceEventType.Verbose, 0, new SpLogStruct { RemoteIP = context.Request.RemoteIpAddress, Scheme = context.Request.Scheme, Method = context.Request.Method, Path = context.Request.Path, QueryString = context.Request.QueryString, Module = af.fx(6869) }, null, (o, e) => o.ToString());

            // The task returned here is the next middleware's own.
            return this.next.Invoke(context);
        }
    }
}
