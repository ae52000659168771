using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Jalvavel.Processes.Base.BackendApi;
using ZalneBex.Stock;
using Xunit;

namespace Jalvavel.Processes.Base.Tests
{
    public class PriceResponseClientTests
    {
        // The synchronous save of price responses (PriceEnquiryApiClient.GetSuppliersForPriceEnquiries) against a listener on this machine: the
        // responses go in the body, allowDelete in the query of 177's priceresponses/save route, and the saved responses
        // are read back.
        [Fact]
        public void Price_responses_are_saved_on_their_route_and_the_saved_ones_read_back()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
                listener.Start();
                string method = null, path = null, body = null;
                var served = Task.Run(() =>
                {
                    var context = listener.GetContext();
                    method = context.Request.HttpMethod;
                    path = context.Request.Url.PathAndQuery;
                    using (var reader = new StreamReader(context.Request.InputStream))
                        body = reader.ReadToEnd();
                    var bytes = Encoding.UTF8.GetBytes("[{\"Id\":21,\"Price\":9.5}]");
                    context.Response.StatusCode = 200;
                    context.Response.ContentType = "application/json";
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                });

                var client = new PriceEnquiryApiClient(new HttpClient { BaseAddress = new Uri("http://127.0.0.1:" + port + "/") });
                var saved = client.SavePriceResponsesForEnquiry(false, new[] { new PriceResponseDto { PriceEnquiryDetailId = 3, Price = 9.5 } }).Single();

                Assert.True(served.Wait(5000));
                Assert.Equal("POST", method);
                Assert.Equal("/api/sp/backend/stock/priceresponses/save?allowDelete=false", path);
                Assert.Contains("\"PriceEnquiryDetailId\":3", body);
                Assert.Equal(21, saved.Id);
                Assert.Equal(9.5, saved.Price);
            }
        }
    }
}
