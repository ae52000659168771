using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Jalvavel.Processes.Base.BackendApi;
using Xunit;

namespace Jalvavel.Processes.Base.Tests
{
    public class PriceEnquiryClientTests
    {
        // Answers every request with one status and body, and keeps what was asked and sent.
        private sealed class Handler : HttpMessageHandler
        {
            private readonly HttpStatusCode status;
            private readonly string body;
            public readonly List<HttpRequestMessage> Requests = new List<HttpRequestMessage>();
            public readonly List<string> Bodies = new List<string>();

            public Handler(HttpStatusCode status, string body)
            {
                this.status = status;
                this.body = body;
            }

            protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                Requests.Add(request);
                Bodies.Add(request.Content == null ? null : await request.Content.ReadAsStringAsync());
                return new HttpResponseMessage(status) { Content = new StringContent(body) };
            }
        }

        private static PriceEnquiryApiClient Client(Handler handler) => new PriceEnquiryApiClient(new HttpClient(handler) { BaseAddress = new Uri("http://127.0.0.1:1/") });

        [Fact]
        public void The_lookup_asks_only_the_filters_given_and_a_missing_one_throws_the_answer()
        {
            var handler = new Handler(HttpStatusCode.OK, "[{\"Id\":4}]");
            var found = Client(handler).GetDataForLookupTableAsync(5, null, null, null, null, null, null, null, CancellationToken.None).GetAwaiter().GetResult();
            Assert.Equal(4, found.Single().Id);
            Assert.Equal("/PriceEnquiry/lookup?companyId=5", handler.Requests[0].RequestUri.PathAndQuery);

            var missing = new Handler(HttpStatusCode.NotFound, "\"none\"");
            var ex = Assert.Throws<ApiException<string>>(() => Client(missing).GetDataForLookupTableAsync(5, null, null, null, null, null, null, null, CancellationToken.None).GetAwaiter().GetResult());
            Assert.Equal("none", ex.Result);
        }

        [Fact]
        public void Purchase_request_lines_are_imported_into_an_enquiry_by_their_ids()
        {
            var handler = new Handler(HttpStatusCode.OK, "{}");
            Assert.NotNull(Client(handler).ImportPriceEnquiryDetailsAsync(3, null, new[] { 7, 8 }).GetAwaiter().GetResult());
            Assert.Equal(HttpMethod.Put, handler.Requests[0].Method);
            Assert.Equal("/api/PriceEnquiry/ImportPriceEnquiryDetails?priceEnquiryId=3", handler.Requests[0].RequestUri.PathAndQuery);
            Assert.Equal("[7,8]", handler.Bodies[0]);
        }

        [Fact]
        public void A_price_response_file_is_sent_as_its_named_part()
        {
            var handler = new Handler(HttpStatusCode.OK, "[]");
            var file = new FileParameter(new MemoryStream(Encoding.UTF8.GetBytes("prices")), "answer.xlsx");
            Assert.Empty(Client(handler).ImportPricesAsync(3, 4, 1, ValvoNia.Base.Enums.Unite.Metrique, file).GetAwaiter().GetResult());
            Assert.Equal(HttpMethod.Put, handler.Requests[0].Method);
            Assert.Contains("fileToUpload", handler.Bodies[0]);
            Assert.Contains("answer.xlsx", handler.Bodies[0]);
            Assert.Contains("prices", handler.Bodies[0]);
        }
    }
}
