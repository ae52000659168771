// Stand-in for Autofac's OWIN extensions (Autofac.Owin, Autofac.WebApi2.Owin; not served): UseAutofacMiddleware opens a
// request lifetime scope for each request from that point of the pipeline on; UseAutofacWebApi lets Web API take that scope as
// the request's dependency scope where it is there (else Web API begins its own through the dependency resolver).
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Hosting;
using Autofac;
using Autofac.Core.Lifetime;
using Autofac.Integration.Owin;
using Autofac.Integration.WebApi;
using Microsoft.Owin;

namespace Owin
{
    public static class AutofacAppBuilderExtensions
    {
        public static IAppBuilder UseAutofacMiddleware(this IAppBuilder app, ILifetimeScope container)
        {
            return app.Use(typeof(LifetimeScopeMiddleware), container);
        }

        public static IAppBuilder UseAutofacWebApi(this IAppBuilder app, HttpConfiguration configuration)
        {
            configuration.MessageHandlers.Insert(0, new DependencyScopeHandler());
            return app;
        }

        private sealed class LifetimeScopeMiddleware : OwinMiddleware
        {
            private readonly ILifetimeScope container;

            public LifetimeScopeMiddleware(OwinMiddleware next, ILifetimeScope container)
                : base(next)
            {
                this.container = container;
            }

            public override async Task Invoke(IOwinContext context)
            {
                using (ILifetimeScope scope = container.BeginLifetimeScope(MatchingScopeLifetimeTags.RequestLifetimeScopeTag, b => b.RegisterInstance(context).As<IOwinContext>()))
                {
                    context.Set(OwinContextExtensions.ScopeKey, scope);
                    await Next.Invoke(context).ConfigureAwait(false);
                }
            }
        }

        private sealed class DependencyScopeHandler : DelegatingHandler
        {
            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                if (request.Properties.TryGetValue("MS_OwinContext", out object owin) && owin is IOwinContext context
                    && context.GetAutofacLifetimeScope() is ILifetimeScope scope && !request.Properties.ContainsKey(HttpPropertyKeys.DependencyScope))
                {
                    request.Properties[HttpPropertyKeys.DependencyScope] = new AutofacWebApiDependencyScope(scope.BeginLifetimeScope());
                    request.RegisterForDispose((System.IDisposable)request.Properties[HttpPropertyKeys.DependencyScope]);
                }

                return base.SendAsync(request, cancellationToken);
            }
        }
    }
}
