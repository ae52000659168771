using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Jalvavel.Processes.Base.BackendApi;
using ZalneBex.Enums.Stock;
using Xunit;

namespace Jalvavel.Processes.Base.Tests
{
    // The short overloads of the client pieces brought in (BaseInfos .GetStoragesAsync/.GetCountriesAsync, StockManagement .GetPlateOffcutListAsync/.GetPlateOffcutsAsync/.CreateStorageThresholdsAsync, WorkstationAnalysis .GetAlarmsAndMessagesDetailsTimeByPeriodAsync/.GetKpiListByWorkstationAsync,
    // PriceEnquiry .UpdatePriceEnquiryStatusAsync/.cs, PurchaseRequest .SavePurchaseRequestAsync, StockMovement .RunManualAutoStockOutputAsync, Delivery) reach the back-end's routes through the requests they forward to.
    public class ClientPiecesTests
    {
        private sealed class Handler : HttpMessageHandler
        {
            private readonly string body;
            public HttpStatusCode Status = HttpStatusCode.OK;
            public readonly List<HttpRequestMessage> Requests = new List<HttpRequestMessage>();
            public readonly List<string> Bodies = new List<string>();

            public Handler(string body) { this.body = body; }

            protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                Requests.Add(request);
                Bodies.Add(request.Content == null ? null : await request.Content.ReadAsStringAsync());
                return new HttpResponseMessage(Status) { Content = new StringContent(body) };
            }
        }

        private static HttpClient Client(Handler handler) => new HttpClient(handler) { BaseAddress = new Uri("http://127.0.0.1:1/") };

        public static IEnumerable<object[]> Calls()
        {
            yield return new object[] { "2", "DELETE", "/api/sp/backend/baseinfos/locations", "[3,4]", (Func<HttpClient, Task>)(c => new BaseInfosApiClient(c).DeleteLocationsAsync(new[] { 3, 4 })) };
            yield return new object[] { "null", "GET", "/api/sp/backend/baseinfos/locations?companyId=1&storageId=2", null, (Func<HttpClient, Task>)(c => new BaseInfosApiClient(c).GetLocationsAsync(1, 2, null)) };
            yield return new object[] { "2", "DELETE", "/api/sp/backend/baseinfos/countries", "[9]", (Func<HttpClient, Task>)(c => new BaseInfosApiClient(c).DeleteCountriesAsync(new[] { 9 })) };
            yield return new object[] { "null", "GET", "/api/sp/backend/stock/stockarticle/plateoffcuts?dateTime=2026-01-02T00%3A00%3A00&profileId=1&materialId=2&storageId=3&locationId=4&length=500&width=200", null, (Func<HttpClient, Task>)(c => new StockManagementApiClient(c).GetPlateOffcutListAsync(new DateTimeOffset(2026, 1, 2, 0, 0, 0, TimeSpan.Zero), 1, 2, 3, 4, 500, 200, null)) };
            yield return new object[] { "[]", "POST", "/api/sp/backend/stock/storagethresholds/save?companyId=1&stockArticleId=2&deleteNotInList=true", "[]", (Func<HttpClient, Task>)(c => new StockManagementApiClient(c).SaveStorageThresholdsAsync(1, 2, true, new ZalneBex.Stock.StorageThresholdSaveDto[0])) };
            yield return new object[] { "null", "POST", "/api/sp/backend/stock/delivery/cancel?companyId=1&transactionToken=t1", "[]", (Func<HttpClient, Task>)(c => new DeliveryApiClient(c).CancelDeliveriesAsync(1, "t1", new ZalneBex.Stock.CancelDeliveriesDto[0])) };
            yield return new object[] { "null", "GET", "/api/sp/backend/analysis/workstation/alarms/timedetails/byperiod?companyId=1&workstationId=5&periodIndex=0", null, (Func<HttpClient, Task>)(c => new WorkstationAnalysisApiClient(c).GetAlarmsAndMessagesDetailsTimeByPeriodAsync(1, 5, null, 0, null)) };
            yield return new object[] { "null", "GET", "/api/sp/backend/analysis/workstation/kpi/list/byperiod?companyId=1&workstationId=2&periodIndex=3", null, (Func<HttpClient, Task>)(c => new WorkstationAnalysisApiClient(c).GetKpiListByPeriodAsync(1, 2, null, 3, null)) };
            yield return new object[] { "null", "PATCH", "/api/sp/backend/stock/pmp", "[]", (Func<HttpClient, Task>)(c => new StockMovementApiClient(c).GetPMPAsync(new ZalneBex.Stock.StockMovementDto[0])) };
            yield return new object[] { "null", "PATCH", "/api/sp/backend/stock/stocktoterm?langNumber=2", null, (Func<HttpClient, Task>)(c => new StockManagementApiClient(c).GetStockDateAndTermDateAndUnitsAsync(2, new ZalneBex.Stock.StockToTermRequestDto())) };
            yield return new object[] { "null", "POST", "/api/sp/backend/stock/priceenquiry/duplicate?id=5&newNumber=PE2&supplierIds=7&supplierIds=8", null, (Func<HttpClient, Task>)(c => new PriceEnquiryApiClient(c).DuplicatePriceEnquiryAsync(5, "PE2", new[] { 7, 8 })) };
            yield return new object[] { "[]", "POST", "/api/sp/backend/stock/priceenquiry/updatestatus?priceEnquiryStatus=1", "[4,5]", (Func<HttpClient, Task>)(c => new PriceEnquiryApiClient(c).GetPriceEnquiryByStatusAndIdsAsync(PriceEnquiryStatusValue.Validated, new[] { 4, 5 })) };
            yield return new object[] { "null", "POST", "/api/sp/backend/stock/purchaserequestdetails/save?purchaseRequestId=6", "[]", (Func<HttpClient, Task>)(c => new PurchaseRequestApiClient(c).SavePurchaseRequestDetailsAsync(6, new ZalneBex.Stock.PurchaseRequestDetailDto[0])) };
        }

        [Theory]
        [MemberData(nameof(Calls))]
        public void A_short_overload_goes_to_its_route(string answer, string method, string pathAndQuery, string body, Func<HttpClient, Task> call)
        {
            var handler = new Handler(answer);
            call(Client(handler)).GetAwaiter().GetResult();
            Assert.Equal(method, handler.Requests[0].Method.Method);
            Assert.Equal(pathAndQuery, handler.Requests[0].RequestUri.PathAndQuery);
            if (body != null)
                Assert.Equal(body, handler.Bodies[0]);
        }

        // The delivery client (another generator version) reads an answer other than 200/204 as an ApiException with its text.
        [Fact]
        public void A_refused_delivery_list_throws_the_status_and_the_answer()
        {
            var handler = new Handler("no order 4") { Status = HttpStatusCode.InternalServerError };
            var ex = Assert.Throws<ApiException>(() => new DeliveryApiClient(Client(handler)).GetDeliveries(4, null, null, null, null, null, null, null, null));
            Assert.Equal("/api/Delivery/GetDeliveries?orderId=4", handler.Requests[0].RequestUri.PathAndQuery);
            Assert.Equal(HttpStatusCode.InternalServerError, ex.StatusCode);
            Assert.Equal("no order 4", ex.Response);
        }

        // The status change of purchase requests is the route's POST: the ids in the body, the status and date in the query;
        // the answer is read as the changed requests.
        [Fact]
        public void A_purchase_request_status_change_posts_the_ids_and_reads_the_changed_requests()
        {
            var handler = new Handler("[{}]");
            var changed = new PurchaseRequestApiClient(Client(handler)).GetPurchaseRequestsAsync(default(PurchaseRequestStatusValue), new DateTimeOffset(2026, 3, 4, 0, 0, 0, TimeSpan.Zero), null, new[] { 11 }).GetAwaiter().GetResult();
            Assert.Single(changed);
            Assert.Equal("/api/sp/backend/stock/purchaserequest/updatestatus", handler.Requests[0].RequestUri.AbsolutePath);
            Assert.Contains("datetime=2026-03-04T00%3A00%3A00", handler.Requests[0].RequestUri.Query);
            Assert.Equal("[11]", handler.Bodies[0]);
        }
    }
}
