using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.Testing;
using Xunit;

namespace Jalvavel.Stock.Application.Tests
{
    /// <summary>GarteVia.Stock.API started as its Main starts it, with the stock application layer's endpoints.</summary>
    public class StockApiTests
    {
        [Fact]
        public async Task Start_MapsTheThresholdsOfArticlesEndpointWithItsCompanyRoute()
        {
            await using var factory = new WebApplicationFactory<GarteVia.Stock.API.Program>();
            using var client = factory.CreateClient();

            var health = await client.GetAsync("/healthz");
            var thresholds = await client.SendAsync(new HttpRequestMessage(HttpMethod.Get,
                "/api/StorageThresholds/GetStorageThresholdsByStockArticleIds/by-stock-article-ids/1") { Content = new StringContent("[1]", System.Text.Encoding.UTF8, "application/json") });

            Assert.Equal(HttpStatusCode.OK, health.StatusCode);
            Assert.Equal(HttpStatusCode.Unauthorized, thresholds.StatusCode);
        }
    }
}
