using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using GarteVia.Core.Context;
using GarteVia.Core.Services.Http;
using GarteVia.Core.Settings;
using Jalvavel.Stock.HttpServices.StorageThresholds;
using Jalvavel.Stock.HttpServices.StorageThresholds.Dto;
using Jalvavel.Stock.HttpServices.StorageThresholds.Endpoints.GetByStockArticleIds;
using Microsoft.Extensions.Logging.Abstractions;
using Xunit;

namespace Jalvavel.Stock.Application.Tests
{
    /// <summary>
    /// The storage threshold client over HttpService, against a stock back end that answers every request with one JSON body.
    /// </summary>
    public class StorageThresholdClientTests
    {
        private sealed class StockReply(string json) : HttpMessageHandler
        {
            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
                => Task.FromResult(new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(json, Encoding.UTF8, "application/json") });
        }

        private sealed class Clients(string json) : IHttpClientFactory
        {
            public HttpClient CreateClient(string name) => new(new StockReply(json));
        }

        private sealed class SignedIn : IUserContext
        {
            public string? Token { get; set; } = "token";
            public System.Guid? Guid { get; set; }
            public string? UserName { get; set; }
            public string? Application { get; set; }
            public System.Guid? SessionGuid { get; set; }
            public bool? IsUser { get; set; }
            public bool? IsService { get; set; }
            public bool? IsScalar { get; set; }
            public bool? IsAdministrator { get; set; }
        }

        [Fact]
        public async Task GetByStockArticleIds_GivesEveryThresholdTheStockBackEndAnswers()
        {
            var answer = new GetByStockArticleIdsResponseDto(new List<StorageThresholdDto>
            {
                new() { Id = 5, CompanyId = 2, StockArticleId = 1, Minimum = 10 },
                new() { Id = 6, CompanyId = 2, StockArticleId = 4, Minimum = 20 }
            });
            var http = new HttpService(NullLogger<HttpService>.Instance, new Clients(JsonSerializer.Serialize(answer, new JsonSerializerOptions(JsonSerializerDefaults.Web))),
                new HttpServicesSettings { StockUri = "http://stock.local/api/" });
            var client = new StorageThresholdHttpService(http, new SignedIn());

            var result = await client.GetByStockArticleIds(new GetByStockArticleIdsQueryDto(new[] { 1, 4 }, 2), CancellationToken.None);

            Assert.Equal(new[] { (5, 1, 10d), (6, 4, 20d) }, result.Value.StorageThresholds.Select(t => (t.Id, t.StockArticleId, t.Minimum!.Value)));
        }
    }
}
