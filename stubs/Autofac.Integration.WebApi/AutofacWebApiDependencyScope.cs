// Stand-in for Autofac.Integration.WebApi.AutofacWebApiDependencyScope (Autofac.WebApi2, not served).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http.Dependencies;

namespace Autofac.Integration.WebApi
{
    public class AutofacWebApiDependencyScope : IDependencyScope
    {
        public AutofacWebApiDependencyScope(ILifetimeScope lifetimeScope)
        {
            LifetimeScope = lifetimeScope;
        }

        public ILifetimeScope LifetimeScope { get; }

        public object GetService(Type serviceType)
        {
            return LifetimeScope.ResolveOptional(serviceType);
        }

        public IEnumerable<object> GetServices(Type serviceType)
        {
            if (!LifetimeScope.IsRegistered(serviceType))
            {
                return Enumerable.Empty<object>();
            }

            Type enumerableType = typeof(IEnumerable<>).MakeGenericType(serviceType);
            return (IEnumerable<object>)LifetimeScope.Resolve(enumerableType);
        }

        public void Dispose()
        {
            LifetimeScope.Dispose();
        }
    }
}
