using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using Jalvavel.Rest.FeedbackMobile;
using Xunit;

namespace Jalvavel.Rest.FeedbackMobile.Tests
{
    public class WebApiTests
    {
        // The service's own web API configuration (routes, response handler) on the served in-memory server.
        [Fact]
        public void StatusPingAnswersThroughTheServiceRoutesWithTheServiceHeader()
        {
            using (var server = new HttpServer(RestFeedbackMobileService.GetWebApiConfiguration(new Uri("http://127.0.0.1:8001/"))))
            using (var client = new HttpClient(server))
            {
                HttpResponseMessage response = client.GetAsync("http://127.0.0.1:8001/Status/Ping").Result;

                Assert.Equal(HttpStatusCode.OK, response.StatusCode);
                Assert.Contains("\"status\":\"Success\"", response.Content.ReadAsStringAsync().Result);
                Assert.Equal("Swordfish", response.Headers.GetValues("X-Wssnty").Single());
            }
        }
    }
}
