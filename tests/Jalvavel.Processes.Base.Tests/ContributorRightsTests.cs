using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Security.Claims;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Dependencies;
using System.Web.Http.Dispatcher;
using GarteVia.API;
using GarteVia.API.Controllers;
using Jalvavel.Logic.Objects.Rights;
using Jalvavel.Logic.Services.Base;
using Jalvavel.Processes.Base.BackendApi;
using ZalneBex.Rights;
using Xunit;

namespace Jalvavel.Processes.Base.Tests
{
    /// <summary>
    /// The rights that the stock screens read (the stock context's GetContributorRights, for the stock module category):
    /// the contributor client asks the back-end's rights controller (177's RightsController) on the in-memory Web API
    /// server. The controller's rights service stands for the database: it answers for the rights asked.
    /// </summary>
    public class ContributorRightsTests
    {
        // The back-end's rights service, answering GetUserModuleFunctionRights with the given rights and keeping what was asked.
        private sealed class RightsService : RealProxy
        {
            private readonly IContributorRightsDto answer;
            public RightsArgs Asked;

            public RightsService(IContributorRightsDto answer) : base(typeof(IBaseInfoService))
            {
                this.answer = answer;
            }

            public override IMessage Invoke(IMessage message)
            {
                var call = (IMethodCallMessage)message;
                if (call.MethodName != nameof(IBaseInfoService.GetUserModuleFunctionRights))
                    throw new NotSupportedException(call.MethodName);
                Asked = (RightsArgs)call.Args[0];
                return new ReturnMessage(answer, null, 0, call.LogicalCallContext, call);
            }
        }

        // The controllers of the back-end's assembly only, the rights controller made with the caller's settings and the service.
        private sealed class Controllers : IAssembliesResolver, IDependencyResolver
        {
            private readonly IBaseInfoService service;

            public Controllers(IBaseInfoService service)
            {
                this.service = service;
            }

            public ICollection<Assembly> GetAssemblies() => new[] { typeof(RightsController).Assembly };

            public object GetService(Type serviceType) => serviceType == typeof(RightsController)
                ? new RightsController(new DbParams { UserId = 5 }, new Contributor { Subject = "anna", Role = "user" }, service)
                : null;

            public IEnumerable<object> GetServices(Type serviceType) => Enumerable.Empty<object>();

            public IDependencyScope BeginScope() => this;

            public void Dispose()
            {
            }
        }

        // The bearer authentication of the back-end's pipeline: the caller is signed in.
        private sealed class SignedIn : DelegatingHandler
        {
            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                request.GetRequestContext().Principal = new ClaimsPrincipal(new ClaimsIdentity("Bearer"));
                return base.SendAsync(request, cancellationToken);
            }
        }

        private static IContributorRightsDto Read(RightsService rights)
        {
            var controllers = new Controllers((IBaseInfoService)rights.GetTransparentProxy());
            var config = new HttpConfiguration { IncludeErrorDetailPolicy = IncludeErrorDetailPolicy.Always, DependencyResolver = controllers };
            config.Services.Replace(typeof(IAssembliesResolver), controllers);
            config.MessageHandlers.Add(new SignedIn());
            config.MapHttpAttributeRoutes();
            using (var server = new HttpServer(config))
            using (var client = new HttpClient(server) { BaseAddress = new Uri("http://127.0.0.1/") })
            {
                return new ContributorApiClient(client).GetContributorRights(3, 5, 9);
            }
        }

        [Fact]
        public void The_users_rights_in_the_stock_category_are_read_from_the_rights_route()
        {
            var rights = new RightsService(new ContributorRightsDto
            {
                CompanyId = 3,
                Id = 5,
                ModuleFunctionRights = new Dictionary<int, ModuleFunctionRightsDto> { [167] = new ModuleFunctionRightsDto { CategoryId = 9, CanModify = true } },
            });

            IContributorRightsDto read = Read(rights);

            Assert.Equal(3, rights.Asked.CompanyId);
            Assert.Equal(5, rights.Asked.UserId);
            Assert.Equal(9, rights.Asked.ModuleCategoryId);
            Assert.False(read.IsAdmin);
            Assert.True(read.ModuleFunctionRights[167].CanModify);
            Assert.False(read.ModuleFunctionRights[167].CanDelete);
        }

        // The back-end answers 404 when it finds no rights: the stock screens get none (and fall back to read-only).
        [Fact]
        public void No_rights_found_gives_none()
        {
            Assert.Null(Read(new RightsService(null)));
        }
    }
}
