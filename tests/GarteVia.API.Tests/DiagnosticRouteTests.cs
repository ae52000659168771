using System.Linq;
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
            // and the data checks, with no database settings in the caller's token, answer with the error of the missing
            // connection parameters followed by the settings they found (empty).
            var response = Host.Send("GET", "/api/sp/backend/test/diag", null, Bearer());

            Assert.Equal(200, response.Status);
            var entries = JArray.Parse(response.Body);
            Assert.StartsWith("Host name: ", (string)entries[0]["Message"]);
            int server = entries.ToList().FindIndex(e => (string)e["Message"] == "Server: ");
            Assert.True(server > 0, response.Body);
            Assert.Equal(2, (int)entries[server - 1]["Status"]);
            Assert.False(string.IsNullOrEmpty((string)entries[server - 1]["Message"]));
        }

        [Fact]
        public void LogCaptureAndDelayedTaskNeedASignedInCaller()
        {
            // Without a token the log capture and the delayed task are refused; a signed-in caller reads the captured log.
            foreach (var path in new[] { "log/startcapture", "log/getcapture", "log/stopcapture", "test/delayed?minutes=0" })
            {
                Assert.True(Host.Send("GET", "/api/sp/backend/" + path).Status == 401, path);
            }

            Assert.Equal(200, Host.Send("GET", "/api/sp/backend/log/getcapture", null, Bearer()).Status);
        }

        [Fact]
        public void FibonacciAnswersNoValuePastTheUnsignedRange()
        {
            // F(93) is the last Fibonacci number an unsigned 64-bit value holds; F(94) would wrap round.
            var last = Host.Send("GET", "/api/sp/backend/test/fibo/93");
            Assert.Equal(200, last.Status);
            Assert.EndsWith(",12200160415121876738]", last.Body);

            Assert.NotEqual(200, Host.Send("GET", "/api/sp/backend/test/fibo/94").Status);
        }
    }
}
