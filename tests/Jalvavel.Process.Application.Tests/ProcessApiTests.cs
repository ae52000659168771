using System.Net;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.Testing;
using Xunit;

namespace Jalvavel.Process.Application.Tests
{
    public class ProcessApiTests
    {
        [Fact]
        public async Task Api_StartsAsItsProgramJoinsItAndAnswersItsHealthChecks()
        {
            // The factory runs the program's own Main in Development, where the host checks every registration on build.
            await using var factory = new WebApplicationFactory<GarteVia.Process.API.Program>();
            using var client = factory.CreateClient();

            var health = await client.GetAsync("/healthz");
            var liveness = await client.GetAsync("/healthz/liveness");

            Assert.Equal(HttpStatusCode.OK, health.StatusCode);
            Assert.Contains("Healthy", await health.Content.ReadAsStringAsync());
            Assert.Equal(HttpStatusCode.OK, liveness.StatusCode);
        }
    }
}
