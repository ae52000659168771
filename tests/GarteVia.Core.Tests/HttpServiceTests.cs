using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using GarteVia.Core.Services.Http;
using GarteVia.Core.Settings;
using Microsoft.Extensions.Logging.Abstractions;
using ObvaTec.Enums;
using Xunit;

namespace GarteViaCoreTests
{
    public class HttpServiceTests
    {
        // Answers every request with a 404 problem document.
        private sealed class NotFoundHandler : HttpMessageHandler
        {
            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
                => Task.FromResult(new HttpResponseMessage(HttpStatusCode.NotFound)
                {
                    Content = new StringContent("{\"title\":\"Not Found\",\"status\":404}", Encoding.UTF8, "application/json")
                });
        }

        private sealed class Clients : IHttpClientFactory
        {
            public HttpClient CreateClient(string name) => new(new NotFoundHandler());
        }

        [Fact]
        public async Task A404WithAProblemBody_IsAnsweredNotFound()
        {
            var service = new HttpService(NullLogger<HttpService>.Instance, new Clients(), new HttpServicesSettings { DataUri = "http://data.local/api/" });

            var result = await service.SendAsync<object, List<string>>(
                new HttpRequestDto(HttpMethodType.Get, BackendApplication.Data, "items", ContentType.None), CancellationToken.None);

            Assert.True(result.IsNotFound);
        }
    }
}
