using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Jalvavel.Processes.Base.BackendApi;
using Xunit;

namespace Jalvavel.Processes.Base.Tests
{
    // The client pieces, each called against a listener on this machine (a free port).
    public class BackendApiTests
    {
        private sealed class Served
        {
            public string Method, Path, ContentType, Body;
        }

        // Serves one request with the given status and JSON answer, and hands back what was asked.
        private static Served Serve(int status, string answer, Func<HttpClient, Task> call)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
                listener.Start();
                var served = new Served();
                var serving = Task.Run(() =>
                {
                    var context = listener.GetContext();
                    served.Method = context.Request.HttpMethod;
                    served.Path = context.Request.Url.PathAndQuery;
                    served.ContentType = context.Request.ContentType;
                    using (var reader = new StreamReader(context.Request.InputStream))
                        served.Body = reader.ReadToEnd();
                    var bytes = Encoding.UTF8.GetBytes(answer);
                    context.Response.StatusCode = status;
                    context.Response.ContentType = "application/json";
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                });
                var client = new HttpClient { BaseAddress = new Uri("http://127.0.0.1:" + port + "/") };
                try
                {
                    call(client).GetAwaiter().GetResult();
                }
                finally
                {
                    Assert.True(serving.Wait(5000));
                }
                return served;
            }
        }

        // OrderApiClient.UpdateOrderStatusAsync (another generator's form): the duplicate goes on 177's order/duplicate route with its values
        // escaped in the query and no body, and the new order is read back.
        [Fact]
        public void An_order_is_duplicated_on_its_route_with_the_escaped_number()
        {
            ZalneBex.Stock.OrderDto order = null;
            var served = Serve(200, "{\"Id\":12,\"Number\":\"A/2\"}", async http => order = await new OrderApiClient(http).DuplicateOrderAsync(7, "A/2", null, 3));

            Assert.Equal("POST", served.Method);
            Assert.Equal("/api/sp/backend/stock/order/duplicate?id=7&newNumber=A%2F2&employeeId=3", served.Path);
            Assert.Equal(string.Empty, served.Body);
            Assert.Equal(12, order.Id);
        }

        // A refused duplicate (177 answers 404 when the order is not found) throws the client's ApiException with its status.
        [Fact]
        public void A_duplicate_of_an_unknown_order_throws_with_the_status()
        {
            var error = Assert.Throws<ApiException>(() => Serve(404, "\"NotFound\"", http => new OrderApiClient(http).DuplicateOrderAsync(99, null, null, null)));

            Assert.Equal(HttpStatusCode.NotFound, error.StatusCode);
        }

        // WorkstationAnalysisApiClient.cs (another generator version): the alarm summary is asked on 177's analysis route,
        // as a GET without the multipart body that route refuses.
        [Fact]
        public void The_alarm_summary_is_asked_by_period_without_a_body()
        {
            ZalneBex.Analysis.AlarmAndMessageSummaryDto summary = null;
            var served = Serve(200, "[{\"AlarmCount\":4,\"MessageCount\":1,\"WorkstationId\":5}]", async http => summary = (await new WorkstationAnalysisApiClient(http).GetAlarmsAndMessagesSummaryAsync(1, 5, ZalneBex.Enums.Analysis.PeriodType.Day, 0, -1)).Single());

            Assert.Equal("GET", served.Method);
            Assert.Equal("/api/sp/backend/analysis/workstation/alarms/summary/byperiod?CompanyId=1&WorkstationId=5&PeriodType=Day&PeriodIndex=0&ComparePeriodIndex=-1", served.Path);
            Assert.Null(served.ContentType);
            Assert.Equal(4, summary.AlarmCount);
        }

        // StockManagementApiClient.GetStockLevelsAndBookingsByStaIdsAsync: stock articles by ids go on stockarticlesbyids, one stockArticleIds pair per id.
        [Fact]
        public void Stock_articles_are_asked_with_one_query_pair_per_id()
        {
            var served = Serve(200, "[{\"Id\":1},{\"Id\":2}]", http => Task.Run(() =>
                Assert.Equal(new[] { 1, 2 }, new StockManagementApiClient(http).GetStockArticlesByIds(new[] { 1, 2 }, null, null).Select(a => a.Id))));

            Assert.Equal("GET", served.Method);
            Assert.Equal("/api/sp/backend/stock/stockarticlesbyids?stockArticleIds=1&stockArticleIds=2", served.Path);
        }
    }
}
