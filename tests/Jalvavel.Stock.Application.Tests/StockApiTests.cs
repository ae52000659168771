using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Claims;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.IdentityModel.JsonWebTokens;
using Microsoft.IdentityModel.Tokens;
using Xunit;

namespace Jalvavel.Stock.Application.Tests
{
    /// <summary>GarteVia.Stock.API started as its Main starts it, with the stock application layer's endpoints.</summary>
    public class StockApiTests
    {
        private static readonly byte[] Key = Encoding.ASCII.GetBytes("stock-api-tests-signing-key-0123456789");

        /// <summary>The API with a bearer signing key in its settings, as `dotnet user-jwts` puts it there.</summary>
        private static WebApplicationFactory<GarteVia.Stock.API.Program> Api() =>
            new WebApplicationFactory<GarteVia.Stock.API.Program>().WithWebHostBuilder(b => b
                .UseSetting("Authentication:Schemes:Bearer:ValidIssuer", "tests")
                .UseSetting("Authentication:Schemes:Bearer:ValidAudiences:0", "stock")
                .UseSetting("Authentication:Schemes:Bearer:SigningKeys:0:Issuer", "tests")
                .UseSetting("Authentication:Schemes:Bearer:SigningKeys:0:Value", Convert.ToBase64String(Key)));

        private static string Token() => new JsonWebTokenHandler().CreateToken(new SecurityTokenDescriptor
        {
            Issuer = "tests",
            Audience = "stock",
            Subject = new ClaimsIdentity([new Claim("name", "anna"), new Claim("role", "User")]),
            SigningCredentials = new SigningCredentials(new SymmetricSecurityKey(Key), SecurityAlgorithms.HmacSha256),
        });

        [Fact]
        public async Task Start_MapsTheThresholdsOfArticlesEndpointWithItsCompanyRoute()
        {
            await using var factory = Api();
            using var client = factory.CreateClient();

            var health = await client.GetAsync("/healthz");
            var thresholds = await client.SendAsync(new HttpRequestMessage(HttpMethod.Get,
                "/api/StorageThresholds/GetStorageThresholdsByStockArticleIds/by-stock-article-ids/1") { Content = new StringContent("[1]", Encoding.UTF8, "application/json") });

            Assert.Equal(HttpStatusCode.OK, health.StatusCode);
            Assert.Equal(HttpStatusCode.Unauthorized, thresholds.StatusCode);
        }

        [Fact]
        public async Task AddArticle_WithoutAnyOfItsLinks_IsRefusedByItsValidator()
        {
            await using var factory = Api();
            using var client = factory.CreateClient();
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Token());

            var response = await client.PostAsync("/api/article", new StringContent("{\"companyId\":1,\"data\":{}}", Encoding.UTF8, "application/json"));
            var body = await response.Content.ReadAsStringAsync();

            Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
            Assert.Contains("Data.StockArticle", body);
        }
    }
}
