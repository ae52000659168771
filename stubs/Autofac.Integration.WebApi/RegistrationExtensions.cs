// Stand-in for Autofac.Integration.WebApi.RegistrationExtensions (Autofac.WebApi2, not served).
using System;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Controllers;

namespace Autofac.Integration.WebApi
{
    public static class RegistrationExtensions
    {
        /// <summary>Registers every concrete IHttpController named *Controller in the assemblies, one per request.</summary>
        public static Builder.IRegistrationBuilder<object, Features.Scanning.ScanningActivatorData, Builder.DynamicRegistrationStyle> RegisterApiControllers(this ContainerBuilder builder, params Assembly[] controllerAssemblies)
        {
            return builder.RegisterAssemblyTypes(controllerAssemblies)
                .Where(t => typeof(IHttpController).IsAssignableFrom(t) && !t.IsAbstract && t.Name.EndsWith("Controller", StringComparison.Ordinal))
                .InstancePerRequest();
        }

        /// <summary>Makes the current HttpRequestMessage resolvable in the request's lifetime scope.</summary>
        public static void RegisterHttpRequestMessage(this ContainerBuilder builder, HttpConfiguration config)
        {
            builder.RegisterType<RequestHolder>().InstancePerRequest();
            builder.Register(c => c.Resolve<RequestHolder>().Request).As<HttpRequestMessage>().InstancePerRequest().ExternallyOwned();
            if (!config.MessageHandlers.OfType<CurrentRequestHandler>().Any())
            {
                config.MessageHandlers.Insert(0, new CurrentRequestHandler());
            }
        }

        private sealed class RequestHolder
        {
            public HttpRequestMessage Request { get; set; }
        }

        private sealed class CurrentRequestHandler : DelegatingHandler
        {
            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                if (request.GetDependencyScope() is AutofacWebApiDependencyScope scope)
                {
                    scope.LifetimeScope.Resolve<RequestHolder>().Request = request;
                }

                return base.SendAsync(request, cancellationToken);
            }
        }
    }
}
