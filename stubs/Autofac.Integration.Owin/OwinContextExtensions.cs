// Stand-in for Autofac.Integration.Owin.OwinContextExtensions (Autofac.Owin, not served): the request lifetime scope that
// UseAutofacMiddleware keeps in the OWIN environment.
using Autofac;
using Microsoft.Owin;

namespace Autofac.Integration.Owin
{
    public static class OwinContextExtensions
    {
        internal const string ScopeKey = "autofac:OwinLifetimeScope";

        public static ILifetimeScope GetAutofacLifetimeScope(this IOwinContext context)
        {
            return context.Get<ILifetimeScope>(ScopeKey);
        }
    }
}
