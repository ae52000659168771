using System;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Web.Http;
using System.Web.Http.Controllers;
using Jalvavel.Rest.FeedbackMobile.FeedbackException;
using Jalvavel.Rest.FeedbackMobile.Security;
using Xunit;

namespace Jalvavel.Rest.FeedbackMobile.Tests
{
    // The check-in (Chk), monitoring (Sws) and sign-in (Auth) request checks, on the request paths they read.
    public class AuthorizeRulesTests
    {
        private static string Token(string device) =>
            Convert.ToBase64String(Encoding.UTF8.GetBytes("hash:B42:1:" + device));

        private static HttpActionContext Context(string url, string header, string token)
        {
            var request = new HttpRequestMessage(HttpMethod.Get, url);
            if (header != null)
                request.Headers.TryAddWithoutValidation(header, token);
            var config = new HttpConfiguration();
            var controller = new HttpControllerDescriptor(config, "Config", typeof(ConfigController));
            var action = new ReflectedHttpActionDescriptor(controller, typeof(ConfigController).GetMethod("Rounds"));
            return new HttpActionContext(new HttpControllerContext { Request = request, Configuration = config }, action);
        }

        [Fact]
        public void CheckinRequestOfAnotherApiVersionNamesNoEmployeeAndIsRefused()
        {
            var context = Context("http://127.0.0.1:8001/prefix/Chk/v3.0/B42/CheckInEmployee/1", "Authorization", Token("MOBILECHK"));

            new ChkAuthorizeAttribute().OnAuthorization(context);

            Assert.Equal(HttpStatusCode.Unauthorized, context.Response.StatusCode);
            Assert.Equal(ERROR_CSTS.NO_EMPLOYEE, context.Response.Content.ReadAsStringAsync().Result);
        }

        [Fact]
        public void MonitoringRequestWithoutASessionTokenIsRefused()
        {
            var context = Context("http://127.0.0.1:8001/Sws/MonitoringCompanies?empId=1", null, null);

            new SwsAuthorizeAttribute().OnAuthorization(context);

            Assert.Equal(HttpStatusCode.Unauthorized, context.Response.StatusCode);
            Assert.Equal(ERROR_CSTS.AUTHENTICATION_ERROR, context.Response.Content.ReadAsStringAsync().Result);
        }

        [Fact]
        public void MonitoringLogoutPassesWithoutAnEmployeeOrSession()
        {
            var context = Context("http://127.0.0.1:8001/Sws/CONNECTION/LOGOUT/B42", "AuthorisationToken", Token("MOBILERF"));

            new SwsAuthorizeAttribute().OnAuthorization(context);

            Assert.Null(context.Response);
        }

        [Fact]
        public void SignInCheckHandsARadioDeviceToTheMonitoringCheck()
        {
            // The monitoring check reads the session token header, which a sign-in request does not carry.
            var context = Context("http://127.0.0.1:8001/Auth/CONNECTION/LOGOUT/B42", "Authorization", Token("MOBILERF"));

            new AuthAuthorizeAttribute().OnAuthorization(context);

            Assert.Equal(HttpStatusCode.Unauthorized, context.Response.StatusCode);
        }

        [Fact]
        public void SignInCheckRefusesADeviceItDoesNotKnow()
        {
            var context = Context("http://127.0.0.1:8001/Auth/CONNECTION/LOGOUT/B42", "Authorization", Token("MOBILECHK"));

            new AuthAuthorizeAttribute().OnAuthorization(context);

            Assert.Equal(HttpStatusCode.Unauthorized, context.Response?.StatusCode);
        }
    }
}
