using System;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using Jalvavel.Rest.FeedbackMobile.FeedbackException;
using Xunit;

namespace Jalvavel.Rest.FeedbackMobile.Tests
{
    // The feedback and configuration controllers through the service's own web API configuration on the in-memory server.
    public class FeedbackControllersTests
    {
        private static readonly Uri BaseAddress = new Uri("http://127.0.0.1:8001/");

        private static HttpResponseMessage Get(string path, string token = null)
        {
            using (var server = new HttpServer(RestFeedbackMobileService.GetWebApiConfiguration(BaseAddress)))
            using (var client = new HttpClient(server))
            {
                var request = new HttpRequestMessage(HttpMethod.Get, new Uri(BaseAddress, path));
                if (token != null)
                    request.Headers.Add("AuthorisationToken", token);
                return client.SendAsync(request).Result;
            }
        }

        [Fact]
        public void FeedbackRequestWithoutASessionIsRefused()
        {
            HttpResponseMessage response = Get("Fbk/Round?roundId=1");

            Assert.Equal(HttpStatusCode.Unauthorized, response.StatusCode);
            Assert.Equal(ERROR_CSTS.AUTHENTICATION_ERROR, response.Content.ReadAsStringAsync().Result);
        }

        [Fact]
        public void FeedbackRequestWithATokenOfNoSessionIsRefused()
        {
            string token = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("b42:1:2:Feedback"));

            HttpResponseMessage response = Get("Fbk/Round?roundId=1", token);

            Assert.Equal(HttpStatusCode.Unauthorized, response.StatusCode);
        }

        [Fact]
        public void ConfigurationAnswersTheRoundingsWithTheirTranslationKeys()
        {
            HttpResponseMessage response = Get("Config/Rounds");
            string body = response.Content.ReadAsStringAsync().Result;

            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            Assert.Contains("\"status\":\"Success\"", body);
            Assert.Contains("FracturedRound", body);
            Assert.Contains("SixteenRound", body);
        }

        [Fact]
        public void ConfigurationUnitsLeaveOutTheNullUnit()
        {
            string body = Get("Config/Units").Content.ReadAsStringAsync().Result;

            Assert.Contains("ConversionMillimeter", body);
            Assert.DoesNotContain("-1", body);
        }
    }
}
