using Newtonsoft.Json.Linq;
using Xunit;

namespace GarteVia.API.Tests
{
    public partial class BackendApiTests
    {
        [Fact]
        public void DiagnosticRouteRunsTheDiagnosticRepositories()
        {
            // The test controller is activated with DiagnosticService and its two repositories; the system checks run,
            // the data checks stop at a resource of the diagnostic provider whose body did not come, and the service's
            // failure entry then stops at a hidden string (ResourceStrings): the run goes that far.
            var response = Host.Send("GET", "/api/sp/backend/test/diag", null, Bearer());

            Assert.Equal(500, response.Status);
            string trace = (string)JObject.Parse(response.Body)["StackTrace"];
            Assert.Contains("DiagnosticService.RunDiagnostics", trace);
            Assert.Contains("ok.clk", trace);
        }
    }
}
