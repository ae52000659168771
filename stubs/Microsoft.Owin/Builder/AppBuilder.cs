// Stand-in for Microsoft.Owin.Builder.AppBuilder (Microsoft.Owin, not served): keeps the middleware in the order they are
// added and chains them; the end of the chain answers 404.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Owin;

namespace Microsoft.Owin.Builder
{
    public class AppBuilder : IAppBuilder
    {
        private readonly List<Func<OwinMiddleware, OwinMiddleware>> steps = new List<Func<OwinMiddleware, OwinMiddleware>>();

        public AppBuilder()
            : this(new Dictionary<string, object>())
        {
        }

        private AppBuilder(IDictionary<string, object> properties)
        {
            Properties = properties;
        }

        public IDictionary<string, object> Properties { get; }

        public IAppBuilder Use(object middleware, params object[] args)
        {
            if (middleware is Func<OwinMiddleware, OwinMiddleware> step)
            {
                steps.Add(step);
            }
            else if (middleware is Type type && typeof(OwinMiddleware).IsAssignableFrom(type))
            {
                steps.Add(next => (OwinMiddleware)Activator.CreateInstance(type, new object[] { next }.Concat(args ?? new object[0]).ToArray()));
            }
            else
            {
                throw new NotSupportedException("Middleware of type " + middleware?.GetType() + " is not supported by this stand-in.");
            }

            return this;
        }

        public object Build(Type returnType)
        {
            OwinMiddleware app = new NotFound();
            for (int i = steps.Count - 1; i >= 0; i--)
            {
                app = steps[i](app);
            }

            return app;
        }

        public IAppBuilder New()
        {
            return new AppBuilder(Properties);
        }

        private sealed class NotFound : OwinMiddleware
        {
            internal NotFound()
                : base(null)
            {
            }

            public override Task Invoke(IOwinContext context)
            {
                context.Response.StatusCode = 404;
                return Task.FromResult(0);
            }
        }
    }
}
