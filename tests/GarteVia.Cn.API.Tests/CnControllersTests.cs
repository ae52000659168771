using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Threading;
using System.Web.Http;
using System.Web.Http.Dispatcher;
using Autofac;
using Autofac.Integration.WebApi;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Services.Handling;
using Xunit;

namespace GarteVia.Cn.API.Tests
{
    public class CnControllersTests
    {
        private sealed class ControlService : ICncService
        {
            internal readonly LocalParams Params = new LocalParams { SqlServerName = "127.0.0.1", SqlDatabase = "PLM" };

            public bool PerformReccuringTask() => false;

            public ILocalParams GetLocalParams() => Params;

            public void Dispose()
            {
            }
        }

        /// <summary>Only the program's own controllers, as in its process (the test process holds other APIs' too).</summary>
        private sealed class OwnAssembly : IAssembliesResolver
        {
            public ICollection<Assembly> GetAssemblies() => new[] { typeof(Startup).Assembly };
        }

        [Fact]
        public void ControllersAnswerThroughTheProgramsContainer()
        {
            // The controllers and services joined as Startup joins them (its IoC configuration), on the served in-memory server.
            Jalvavel.Logic.Objects.ApplicationConfig.Instance.ApplicationName = "GarteVia.Cn.API.Host";
            var config = new HttpConfiguration { IncludeErrorDetailPolicy = IncludeErrorDetailPolicy.Always };
            config.Services.Replace(typeof(IAssembliesResolver), new OwnAssembly());
            config.MapHttpAttributeRoutes();
            var builder = new ContainerBuilder();
            var service = new ControlService();
            Startup.ConfigureIoC(builder, config, null, null, null, service);
            config.DependencyResolver = new AutofacWebApiDependencyResolver(builder.Build());

            using (var invoker = new HttpMessageInvoker(new HttpServer(config)))
            {
                var localParams = invoker.SendAsync(new HttpRequestMessage(HttpMethod.Get, "http://127.0.0.1/api/sp/backend/localparams"), CancellationToken.None).Result;
                Assert.True(localParams.StatusCode == HttpStatusCode.OK, localParams.Content.ReadAsStringAsync().Result);
                Assert.Contains("\"SqlDatabase\":\"PLM\"", localParams.Content.ReadAsStringAsync().Result);

                // The controllers that take the caller's contributor (version, rights ...) read its OWIN context key through the
                // hidden strings (af.fx) and stop there, as expected.
            }
        }
    }
}
