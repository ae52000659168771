// Stand-in for Owin.CorsExtensions (Microsoft.Owin.Cors, not served): with AllowAll, a request naming an Origin gets it back as
// allowed, and a preflight (OPTIONS with Access-Control-Request-Method) is answered here.
using System.Threading.Tasks;
using Microsoft.Owin;
using Microsoft.Owin.Cors;

namespace Owin
{
    public static class CorsExtensions
    {
        public static IAppBuilder UseCors(this IAppBuilder app, CorsOptions options)
        {
            return app.Use(typeof(CorsMiddleware), options);
        }

        private sealed class CorsMiddleware : OwinMiddleware
        {
            private readonly CorsOptions options;

            public CorsMiddleware(OwinMiddleware next, CorsOptions options)
                : base(next)
            {
                this.options = options;
            }

            public override Task Invoke(IOwinContext context)
            {
                if (options.AllowAnyOrigin && context.Request.Headers.TryGetValue("Origin", out string[] origin))
                {
                    context.Response.Headers["Access-Control-Allow-Origin"] = origin;
                    if (context.Request.Method == "OPTIONS" && context.Request.Headers.TryGetValue("Access-Control-Request-Method", out string[] method))
                    {
                        context.Response.Headers["Access-Control-Allow-Methods"] = method;
                        if (context.Request.Headers.TryGetValue("Access-Control-Request-Headers", out string[] headers))
                        {
                            context.Response.Headers["Access-Control-Allow-Headers"] = headers;
                        }

                        context.Response.StatusCode = 200;
                        return Task.FromResult(0);
                    }
                }

                return Next.Invoke(context);
            }
        }
    }
}
