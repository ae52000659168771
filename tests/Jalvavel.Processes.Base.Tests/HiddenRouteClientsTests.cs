using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Jalvavel.Processes.Base.BackendApi;
using Jalvavel.Processes.Base.BackendService.Clients.Service;
using ZalneBex.Analysis;
using ZalneBex.Stock;
using Xunit;

namespace Jalvavel.Processes.Base.Tests
{
    public class HiddenRouteClientsTests
    {
        // Answers every request with one status and reason, and keeps what was asked.
        private sealed class Handler : HttpMessageHandler
        {
            private readonly HttpStatusCode status;
            private readonly string reason;
            public readonly List<HttpRequestMessage> Requests = new List<HttpRequestMessage>();

            public Handler(HttpStatusCode status, string reason = null)
            {
                this.status = status;
                this.reason = reason;
            }

            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                Requests.Add(request);
                return Task.FromResult(new HttpResponseMessage(status) { ReasonPhrase = reason, Content = new StringContent("") });
            }
        }

        private static HttpClient Client(Handler handler) => new HttpClient(handler) { BaseAddress = new Uri("http://127.0.0.1:1/") };

        // One call of each client family whose routes are hidden strings read through aju.lbq.
        public static IEnumerable<object[]> HiddenRouteCalls()
        {
            yield return new object[] { "base infos", (Func<HttpClient, Task>)(c => new BaseInfosApiClient(c).GetStoragesAsync(1, null, CancellationToken.None)) };
            yield return new object[] { "inventory", (Func<HttpClient, Task>)(c => new InventoryApiClient(c).IncreaseOutputAsync(new TrackingBarcodeArgsDto(), CancellationToken.None)) };
            yield return new object[] { "order", (Func<HttpClient, Task>)(c => new OrderApiClient(c).GetOrderWithIdAsync(1)) };
            yield return new object[] { "price enquiry", (Func<HttpClient, Task>)(c => new PriceEnquiryApiClient(c).GetExplicitAsync(1, "PE1", null, null, null)) };
            yield return new object[] { "price enquiry and details save", (Func<HttpClient, Task>)(c => new PriceEnquiryApiClient(c).SavePriceEnquiryAndItemsAsync(true, new PriceEnquiryAndDetailsSaveDto { PriceEnquiry = new PriceEnquirySaveDto() }, CancellationToken.None)) };
            yield return new object[] { "purchase request", (Func<HttpClient, Task>)(c => new PurchaseRequestApiClient(c).GetPurchaseRequestForNumberAsync(1, "PR1", null, null, null, null, null, CancellationToken.None)) };
            yield return new object[] { "stock management", (Func<HttpClient, Task>)(c => new StockManagementApiClient(c).PatchStorageThresholdsAsync(1, 2, new StorageThresholdSaveDto[0], false, CancellationToken.None)) };
            yield return new object[] { "stock to term details", (Func<HttpClient, Task>)(c => new StockManagementApiClient(c).StockToTermDetailsAsync(new StockToTermDetailsRequestDto(), null, CancellationToken.None)) };
            yield return new object[] { "tracking", (Func<HttpClient, Task>)(c => new TrackingApiClient(c).TrackingListAsync(new TrackingListFilterDto(), CancellationToken.None)) };
            yield return new object[] { "workstation analysis", (Func<HttpClient, Task>)(c => new WorkstationAnalysisApiClient(c).GetWorkstationKpisAsync(new KpiRequestDto(), CancellationToken.None)) };
            yield return new object[] { "diagnostic", (Func<HttpClient, Task>)(c => new DiagnosticClient(c).GetDiagnosticInfoAsync()) };
        }

        // The hidden strings are not in the commit: a call stops at the lookup of its route, before anything is sent.
        [Theory]
        [MemberData(nameof(HiddenRouteCalls))]
        public void A_call_stops_at_the_hidden_route_lookup_and_sends_nothing(string family, Func<HttpClient, Task> call)
        {
            var handler = new Handler(HttpStatusCode.OK);
            var ex = Record.Exception(() => call(Client(handler)).GetAwaiter().GetResult());
            Assert.True(ex is TypeInitializationException, family + ": " + ex);
            Assert.Empty(handler.Requests);
        }

        // The callers' base reports a failed token refresh by the answer's status and reason.
        [Fact]
        public void A_refused_back_end_service_call_keeps_its_status_and_reason()
        {
            var handler = new Handler(HttpStatusCode.ServiceUnavailable, "maintenance");
            var client = new ConfigurationClient(new HttpClient(handler));
            client.SetServer("127.0.0.1");
            var response = client.GetParameters();
            Assert.Single(handler.Requests);
            Assert.Equal(HttpStatusCode.ServiceUnavailable, response.StatusCode);
            Assert.Equal("maintenance", response.ReasonPhrase);
            Assert.Null(response.Content);
        }
    }
}
