using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Security.Claims;
using System.Web.Http;
using System.Web.Http.Controllers;
using GarteVia.API.Filters;
using Microsoft.Owin;
using Microsoft.Owin.Security;
using Microsoft.Owin.Security.OAuth;
using ZalneBex.Enums.Base;
using ZalneBex.Rights;
using Xunit;

namespace GarteVia.API.Tests
{
    public class FilterRulesTests
    {
        public class SampleController : ApiController
        {
            public IHttpActionResult Get() => Ok();

            public IHttpActionResult Put() => Ok();
        }

        private static HttpActionContext ActionContext(HttpMethod method, string action, XRights rights, bool signedIn = true)
        {
            var config = new HttpConfiguration();
            var request = new HttpRequestMessage(method, "http://127.0.0.1/api/sample");
            request.SetConfiguration(config);
            // The OWIN context as the host hands it on, with the caller that a valid token signs in.
            var owin = new OwinContext(new Dictionary<string, object>());
            if (signedIn)
            {
                owin.Authentication.User = new ClaimsPrincipal(new ClaimsIdentity(new[] { new Claim(ClaimTypes.Name, "admin") }, "Bearer"));
            }
            request.Properties["MS_OwinContext"] = owin;
            if (rights != null)
            {
                request.Headers.Add("x-landetia-rights", XRights.ToBase64(rights));
            }

            var descriptor = new ReflectedHttpActionDescriptor(new HttpControllerDescriptor(config, "Sample", typeof(SampleController)), typeof(SampleController).GetMethod(action));
            return new HttpActionContext(new HttpControllerContext { Request = request, Configuration = config }, descriptor);
        }

        [Fact]
        public void ContributorAuthorizeReadsTheRightsHeader()
        {
            var key = ModuleFunctionKeys.PurchaseRequests;
            var readOnly = new XRights { CompanyId = 3, Rights = new Dictionary<int, (bool, bool, bool, bool)> { [(int)key] = (true, false, false, false) } };

            // No company in the request: refused before any right is read.
            var noHeader = ActionContext(HttpMethod.Get, "Get", null);
            new ContributorAuthorizeAttribute(key).OnAuthorization(noHeader);
            Assert.Equal(HttpStatusCode.BadRequest, noHeader.Response.StatusCode);

            // A GET needs the read right, which the header gives; the checked rights go on in the header.
            var get = ActionContext(HttpMethod.Get, "Get", readOnly);
            new ContributorAuthorizeAttribute(key).OnAuthorization(get);
            Assert.Null(get.Response);
            var passedOn = XRights.ToXRights(get.Request.Headers.GetValues("x-landetia-rights").Single());
            Assert.Equal((true, false, false, false), passedOn.Rights[(int)key]);

            // A PUT needs the creation right.
            var put = ActionContext(HttpMethod.Put, "Put", readOnly);
            new ContributorAuthorizeAttribute(key).OnAuthorization(put);
            Assert.Equal(HttpStatusCode.Forbidden, put.Response.StatusCode);

            // An explicit check asks for its own right whatever the method.
            var checkRead = ActionContext(HttpMethod.Put, "Put", readOnly);
            new ContributorAuthorizeAttribute(key, checkRead: true).OnAuthorization(checkRead);
            Assert.Null(checkRead.Response);

            // Without a token the rights in the header count for nothing.
            var noToken = ActionContext(HttpMethod.Get, "Get", readOnly, signedIn: false);
            new ContributorAuthorizeAttribute(key).OnAuthorization(noToken);
            Assert.Equal(HttpStatusCode.Forbidden, noToken.Response?.StatusCode);
        }

        [Fact]
        public void DbParamsReadTheDatabaseServerThatTheBearerProviderAdds()
        {
            var owin = new OwinContext(new Dictionary<string, object> { ["owin.RequestPath"] = "/api/stock" });
            var ticket = new AuthenticationTicket(new ClaimsIdentity(new[] { new Claim(ClaimTypes.Name, "anna") }, "Bearer"), null);
            var localParams = new Jalvavel.Logic.Objects.LocalParams { SqlServerName = "sqlhost", SqlDatabase = "plm", SqlUser = "priro", SqlPassword = "priro" };
            new GarteVia.API.Providers.PlmBearerAuthenticationProvider(localParams, "/api", "/api/token")
                .ValidateIdentity(new OAuthValidateIdentityContext(owin, new OAuthBearerAuthenticationOptions(), ticket));
            owin.Authentication.User = new ClaimsPrincipal(ticket.Identity);

            Assert.Equal("sqlhost", GarteVia.API.Helper.Extensions.ExtractDbParams(owin).DbServer);
        }

        [Fact]
        public void DateFilterTurnsUtcArgumentsToLocalTime()
        {
            var utc = new DateTime(2026, 6, 1, 12, 0, 0, DateTimeKind.Utc);
            var context = ActionContext(HttpMethod.Get, "Get", null);
            var dto = new Dated { When = utc };
            context.ActionArguments["date"] = utc;
            context.ActionArguments["dto"] = dto;

            new DateFilter().OnActionExecuting(context);

            Assert.Equal(utc.ToLocalTime(), context.ActionArguments["date"]);
            Assert.Equal(DateTimeKind.Local, ((DateTime)context.ActionArguments["date"]).Kind);
            Assert.Equal(utc.ToLocalTime(), dto.When);
        }

        public class Dated
        {
            public DateTime When { get; set; }
        }

        [Fact]
        public void ProgramReadsItsAddressAndPortSwitches()
        {
            // The values that follow "/ip:" and "/port:" (as the service installer writes them) are read whole.
            Type program = typeof(GarteVia.API.Program);
            var args = new[] { "/ip:127.0.0.1", "/port:5123" };
            object ip = program.GetMethod("ForcedIpParameter", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { args });
            object port = program.GetMethod("ForcedPortParameter", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { args });
            Assert.Equal("127.0.0.1", ip.ToString().Trim());
            Assert.Equal((ushort)5123, port);
        }
    }
}
