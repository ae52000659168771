// Stand-in for Autofac.Integration.WebApi.AutofacWebApiDependencyResolver (Autofac.WebApi2, not served): each request gets a
// lifetime scope tagged as a request scope.
using System;
using System.Collections.Generic;
using System.Web.Http.Dependencies;
using Autofac.Core.Lifetime;

namespace Autofac.Integration.WebApi
{
    public class AutofacWebApiDependencyResolver : IDependencyResolver
    {
        private readonly ILifetimeScope container;
        private readonly IDependencyScope rootScope;

        public AutofacWebApiDependencyResolver(ILifetimeScope container)
        {
            this.container = container;
            rootScope = new AutofacWebApiDependencyScope(container);
        }

        public ILifetimeScope Container => container;

        public IDependencyScope BeginScope()
        {
            return new AutofacWebApiDependencyScope(container.BeginLifetimeScope(MatchingScopeLifetimeTags.RequestLifetimeScopeTag));
        }

        public object GetService(Type serviceType)
        {
            return rootScope.GetService(serviceType);
        }

        public IEnumerable<object> GetServices(Type serviceType)
        {
            return rootScope.GetServices(serviceType);
        }

        public void Dispose()
        {
        }
    }
}
