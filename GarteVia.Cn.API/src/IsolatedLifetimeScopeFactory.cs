/*
 * Opens a named child Autofac scope whose registrations are built by Startup.ConfigureIoC for
 * given database parameters and a given contributor.
 */
using Autofac;
using System.Web.Http;
using System.Web.Http.ExceptionHandling;

namespace GarteVia.Cn.API
{
    public class IsolatedLifetimeScopeFactory : IIsolatedLifetimeScopeFactory
    {
        public const string ScopeName = "WorkUnit";
        private readonly ILifetimeScope scope;

        public IsolatedLifetimeScopeFactory(ILifetimeScope scope)
        {
            this.scope = scope;
        }

        public ILifetimeScope Create(Jalvavel.Logic.Objects.IDbParams dbParams, IContributor contributor)
        {
            // With the Copy methods of DbParams and Contributor, the scope gets its own objects,
            // so later changes by the caller do not reach it.
            var currentDbParams = dbParams.Copy();
            var currentContributor = contributor.Copy();

            return scope.BeginLifetimeScope(af.fx(6728), builder =>
            {
                Startup.ConfigureIoC(diContainerBuilder: builder, config: null, logger: null, dbParams: currentDbParams, contributor: currentContributor, cncService: null);
            });
        }
    }
}
