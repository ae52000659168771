using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using VelviLor.EMS5.Api;
using VelviLor.EMS5.Client;
using Xunit;

namespace VelviLor.Tests
{
    public class EmsClientTests
    {
        // One request answered by a listener on this machine with the given refusal; hands back the request's path and
        // Authorization header once the call has returned.
        private static (string Path, string Auth) Refused(int status, string body, Action<string> call)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
                listener.Start();
                string path = null, auth = null;
                var served = Task.Run(() =>
                {
                    var context = listener.GetContext();
                    path = context.Request.Url.AbsolutePath;
                    auth = context.Request.Headers["Authorization"];
                    var bytes = Encoding.UTF8.GetBytes(body);
                    context.Response.StatusCode = status;
                    context.Response.ContentType = "application/json";
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                });
                call("http://127.0.0.1:" + port);
                Assert.True(served.Wait(5000));
                return (path, auth);
            }
        }

        // An EMS 5 entitlement query refused by the licence server: the client sends the id in the path with Basic
        // credentials, the refusal comes back as an ApiException, and the helper reads the server's status and message.
        [Fact]
        public void Ems5EntitlementQuery_IsRefusedAsTheServerRefusesIt_AndTheHelperReadsTheRefusal()
        {
            ApiException ex = null;
            var seen = Refused(403, "{\"detail\":{\"status\":4031,\"message\":\"no licence\"}}", url =>
                ex = Assert.Throws<ApiException>(() => new EntitlementApi(new Configuration { BasePath = url, Username = "eid", Password = "E-1" }).GetEntitlement("E-1")));

            Assert.Equal("/entitlement/E-1", seen.Path);
            Assert.Equal("Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("eid:E-1")), seen.Auth);
            var error = VelviLor.EMS5.EMS5Helper.ParseApiException(ex);
            Assert.Equal(403, error.HttpStatus);
            Assert.Equal(4031, error.ErrorCode);
            Assert.Equal("Error calling GetEntitlementAsync: no licence", error.ErrorMessage);
        }

        // The same query of the EMS 5.3 client: the refusal comes back as an EntitlementApiExcept, which the 5.3 helper
        // reads the same way from the server's Response object.
        [Fact]
        public void Ems53EntitlementQuery_IsRefusedAsTheServerRefusesIt_AndTheHelperReadsTheRefusal()
        {
            VelviLor.EMS53.Entitlement.EntitlementApiExcept ex = null;
            var seen = Refused(401, "{\"Response\":{\"Status\":4011,\"Message\":\"no licence\"}}", url =>
                ex = Assert.Throws<VelviLor.EMS53.Entitlement.EntitlementApiExcept>(() => new VelviLor.EMS53.Entitlement.EntitlementApiClt(url, new HttpClient()).GetEntitlement("E 1")));

            Assert.Equal("/licManager/api/ems53/entitlements/E%201", seen.Path);
            var error = VelviLor.EMS53.EMS53Helper.ParseApiException(ex);
            Assert.Equal(401, error.HttpStatus);
            Assert.Equal(4011, error.ErrorCode);
            Assert.StartsWith("Unauthorized", error.ErrorMessage);
            Assert.EndsWith("no licence", error.ErrorMessage);
        }

        // A product suite search refused by the licence server: the query goes to the suites' path and the refusal comes
        // back as an ApiException named after the operation.
        [Fact]
        public void ProductSuiteSearch_IsRefusedAsTheServerRefusesIt()
        {
            ApiException ex = null;
            var seen = Refused(403, "no licence", url =>
                ex = Assert.Throws<ApiException>(() => new ProductSuiteApi(new Configuration { BasePath = url }).SearchProductSuites(name: "Suite")));

            Assert.Equal("/ProductSuite", seen.Path);
            Assert.Equal(403, ex.ErrorCode);
            Assert.Equal("Error calling SearchProductSuites: no licence", ex.Message);
        }

        // A user look-up: a missing id is refused with 400; with an id the client stops at its path, a hidden string whose
        // text did not come, before any request is sent.
        [Fact]
        public void UserLookup_RefusesAMissingId_AndStopsAtItsHiddenPath()
        {
            var api = new UserApi(new Configuration { BasePath = "http://127.0.0.1:1" });
            Assert.Equal(400, Assert.Throws<ApiException>(() => api.GetUser(null)).ErrorCode);
            Assert.Throws<NotSupportedException>(() => api.GetUser("u1"));
        }

        // A required parameter left out is refused before any request; no answer at all maps to status 0.
        [Fact]
        public void MissingId_IsRefusedWith400_AndNoAnswerMapsToStatus0()
        {
            var api = new ReportApi(new Configuration { BasePath = "http://127.0.0.1:1" });
            Assert.Equal(400, Assert.Throws<ApiException>(() => api.GetReportById(null)).ErrorCode);
            Assert.Equal(0, Assert.Throws<ApiException>(() => api.GetReports()).ErrorCode);
        }

        // An async entitlement search with only a user name set still sends Basic credentials, as the blocking calls do.
        [Fact]
        public void AsyncEntitlementSearch_SendsCredentialsWithOnlyAUserName()
        {
            var seen = Refused(401, "{}", url => Assert.Throws<ApiException>(() =>
                new EntitlementApi(new Configuration { BasePath = url, Username = "eid" }).SearchEntitlementsAsync(eId: "E-1").GetAwaiter().GetResult()));

            Assert.Equal("Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("eid:")), seen.Auth);
        }

        // Two activatee lists with the same items are equal and hash alike; a missing list is unequal, not an error.
        [Fact]
        public void BulkActivatees_EqualListsHashAlike_AndAMissingListIsUnequal()
        {
            var a = new VelviLor.EMS5.Model.BulkActivationActivatees(new List<VelviLor.EMS5.Model.BulkActivationActivateesActivatee>());
            var b = new VelviLor.EMS5.Model.BulkActivationActivatees(new List<VelviLor.EMS5.Model.BulkActivationActivateesActivatee>());

            Assert.Equal(a, b);
            Assert.Equal(a.GetHashCode(), b.GetHashCode());
            Assert.False(a.Equals(new VelviLor.EMS5.Model.BulkActivationActivatees()));
        }

        [Fact]
        public void QueryParameters_SplitACollectionOnlyInMultiFormat_AndWriteValuesInvariantly()
        {
            var client = new Configuration().ApiClient;
            var items = new List<string> { "a", "b" };
            Assert.Equal(new[] { "a", "b" }, client.ParameterToKeyValuePairs("multi", "k", items).Select(p => p.Value));
            Assert.Equal("a,b", client.ParameterToKeyValuePairs("", "k", items).Single().Value);
            Assert.Equal("true", client.ParameterToString(true));
            Assert.Equal("2.5", client.ParameterToString(2.5));
            Assert.Equal("application/json", client.SelectHeaderAccept(new[] { "application/xml", "application/json" }));
            Assert.Equal("application/xml,text/xml", client.SelectHeaderAccept(new[] { "application/xml", "text/xml" }));
            Assert.Equal("application/json", client.SelectHeaderContentType(new[] { "application/xml", "application/json" }));
        }
    }
}
