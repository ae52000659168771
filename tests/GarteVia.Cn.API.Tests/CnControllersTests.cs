using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Security.Claims;
using System.Threading;
using System.Web.Http;
using System.Web.Http.Controllers;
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

            internal int Runs;

            public bool PerformReccuringTask() => ++Runs > 0;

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

        [Fact]
        public void HandlingControllerRunsTheRecurringTaskOnlyForASignedInCaller()
        {
            // A controller on BackendApiController, with the caller's contributor and database settings handed in
            // (ConfigureIoC's own parameters) and the program's OWIN logger.
            Jalvavel.Logic.Objects.ApplicationConfig.Instance.ApplicationName = "GarteVia.Cn.API.Host";
            var config = new HttpConfiguration { IncludeErrorDetailPolicy = IncludeErrorDetailPolicy.Always };
            config.Services.Replace(typeof(IAssembliesResolver), new OwnAssembly());
            config.MapHttpAttributeRoutes();
            var builder = new ContainerBuilder();
            var service = new ControlService();
            Startup.ConfigureIoC(builder, config, new SpLogger("test"), new DbParams { DbDatabase = "PLM" },
                new Contributor { Subject = "op", Role = "operator" }, service);
            config.DependencyResolver = new AutofacWebApiDependencyResolver(builder.Build());

            using (var invoker = new HttpMessageInvoker(new HttpServer(config)))
            {
                // A protected route: refused without a signed-in caller, run with one.
                var refused = invoker.SendAsync(new HttpRequestMessage(HttpMethod.Post, "http://127.0.0.1/api/sp/backend/handling/performreccuringtask"), CancellationToken.None).Result;
                Assert.Equal(HttpStatusCode.Unauthorized, refused.StatusCode);
                Assert.Equal(0, service.Runs);

                var request = new HttpRequestMessage(HttpMethod.Post, "http://127.0.0.1/api/sp/backend/handling/performreccuringtask");
                request.SetRequestContext(new HttpRequestContext { Configuration = config, Principal = new ClaimsPrincipal(new ClaimsIdentity("Bearer")) });
                var run = invoker.SendAsync(request, CancellationToken.None).Result;
                Assert.True(run.StatusCode == HttpStatusCode.OK, run.Content.ReadAsStringAsync().Result);
                Assert.Equal(1, service.Runs);
            }
        }

        [Fact]
        public void LogCaptureAndDelayedTaskNeedASignedInCaller()
        {
            using (var invoker = Server())
            {
                // Without a signed-in caller the log capture and the delayed task are refused.
                foreach (var path in new[] { "log/startcapture", "log/getcapture", "log/stopcapture", "test/delayed?minutes=0" })
                {
                    var refused = invoker.SendAsync(new HttpRequestMessage(HttpMethod.Get, "http://127.0.0.1/api/sp/backend/" + path), CancellationToken.None).Result;
                    Assert.True(refused.StatusCode == HttpStatusCode.Unauthorized, path + ": " + refused.StatusCode);
                }

                // A signed-in caller reads the captured log.
                var request = new HttpRequestMessage(HttpMethod.Get, "http://127.0.0.1/api/sp/backend/log/getcapture");
                request.SetRequestContext(new HttpRequestContext { Principal = new ClaimsPrincipal(new ClaimsIdentity("Bearer")) });
                var log = invoker.SendAsync(request, CancellationToken.None).Result;
                Assert.True(log.StatusCode == HttpStatusCode.OK, log.Content.ReadAsStringAsync().Result);
            }
        }

        [Fact]
        public void FibonacciAnswersNoValuePastTheUnsignedRange()
        {
            using (var invoker = Server())
            {
                // F(93) is the last Fibonacci number an unsigned 64-bit value holds; F(94) would wrap round.
                var last = invoker.SendAsync(new HttpRequestMessage(HttpMethod.Get, "http://127.0.0.1/api/sp/backend/test/fibo/93"), CancellationToken.None).Result;
                Assert.True(last.StatusCode == HttpStatusCode.OK, last.Content.ReadAsStringAsync().Result);
                Assert.EndsWith(",12200160415121876738]", last.Content.ReadAsStringAsync().Result);

                var past = invoker.SendAsync(new HttpRequestMessage(HttpMethod.Get, "http://127.0.0.1/api/sp/backend/test/fibo/94"), CancellationToken.None).Result;
                Assert.NotEqual(HttpStatusCode.OK, past.StatusCode);
            }
        }

        /// <summary>The program's controllers on the in-memory server, with a contributor, database settings and logger handed in.</summary>
        private static HttpMessageInvoker Server()
        {
            Jalvavel.Logic.Objects.ApplicationConfig.Instance.ApplicationName = "GarteVia.Cn.API.Host";
            var config = new HttpConfiguration { IncludeErrorDetailPolicy = IncludeErrorDetailPolicy.Always };
            config.Services.Replace(typeof(IAssembliesResolver), new OwnAssembly());
            config.MapHttpAttributeRoutes();
            var builder = new ContainerBuilder();
            Startup.ConfigureIoC(builder, config, new SpLogger("test"), new DbParams { DbDatabase = "PLM" },
                new Contributor { Subject = "op", Role = "operator" }, new ControlService());
            config.DependencyResolver = new AutofacWebApiDependencyResolver(builder.Build());
            return new HttpMessageInvoker(new HttpServer(config));
        }
    }
}
