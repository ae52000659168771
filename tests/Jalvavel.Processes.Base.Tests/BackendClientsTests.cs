using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Jalvavel.Processes.Base.BackendApi;
using Jalvavel.Processes.Base.BackendService.Clients.Authorization;
using ZalneBex.Authorization;
using Xunit;

namespace Jalvavel.Processes.Base.Tests
{
    public class BackendClientsTests
    {
        // Answers every request with one status and body, and keeps what was asked.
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

        private static HttpClient Client(Handler handler) => new HttpClient(handler) { BaseAddress = new Uri("http://127.0.0.1:1/") };

        [Fact]
        public void A_booking_is_read_from_the_booking_route_and_a_missing_one_throws_the_answer()
        {
            var found = new Handler(HttpStatusCode.OK, "{}");
            Assert.NotNull(new BookingApiClient(Client(found)).GetBooking(7, null, null, null));
            Assert.Equal("http://127.0.0.1:1/booking?bookingId=7", found.Requests[0].RequestUri.ToString());

            var missing = new Handler(HttpStatusCode.NotFound, "\"no booking 7\"");
            var ex = Assert.Throws<ApiException<string>>(() => new BookingApiClient(Client(missing)).GetBooking(7, null, null, null));
            Assert.Equal("no booking 7", ex.Result);
        }

        [Fact]
        public void A_booked_quantity_is_asked_with_its_values_in_the_query_and_a_refusal_throws()
        {
            var handler = new Handler(HttpStatusCode.OK, "3");
            var quantity = new BookingApiClient(Client(handler)).GetBookedQuantity(new DateTimeOffset(2026, 1, 2, 3, 4, 5, TimeSpan.Zero), 1, 2, 3, 4, 5, 6, 12.5, null, null, null, null, null, null);
            Assert.Equal(3, quantity);
            Assert.Equal("/api/sp/backend/stock/bookedqty?dateTime=2026-01-02T03%3A04%3A05&profileId=1&materialId=2&trackingId=3&nestingId=4&storageId=5&locationId=6&length=12.5", handler.Requests[0].RequestUri.PathAndQuery);

            var refused = new Handler(HttpStatusCode.Unauthorized, "");
            var ex = Assert.Throws<ApiException>(() => new BookingApiClient(Client(refused)).GetBookedQuantity(DateTimeOffset.Now, 1, 2, 3, 4, 5, 6, 1, null, null, null, null, null, null));
            Assert.Equal(HttpStatusCode.Unauthorized, ex.StatusCode);
        }

        [Fact]
        public void A_token_is_asked_with_the_production_key_and_a_server_error_comes_back_as_the_response()
        {
            var handler = new Handler(HttpStatusCode.OK, "{\"AccessToken\":\"a1\",\"RefreshToken\":\"r1\",\"ExpiresIn\":\"2026-01-02T03:04:05Z\"}");
            var response = new TokenClient(Client(handler)).GetToken(new GetTokenQueryDto { UserName = "anna", UserPassword = "pw" });
            Assert.True(response.IsSuccess);
            Assert.Equal("a1", response.Content.AccessToken);
            Assert.Equal("http://localhost:7100/sp/backend/api/authorization/token/get/", handler.Requests[0].RequestUri.ToString());
            Assert.Equal(HttpMethod.Post, handler.Requests[0].Method);
            Assert.Contains("\"UserName\":\"anna\"", handler.Bodies[0]);
            Assert.True(handler.Requests[0].Headers.Contains("ApiKey"));

            var failed = new TokenClient(Client(new Handler(HttpStatusCode.InternalServerError, "boom"))).GetToken(new GetTokenQueryDto { UserName = "anna" });
            Assert.True(failed.IsError);
            Assert.Null(failed.Content);
        }
        [Fact]
        public void A_login_posts_the_form_and_reads_the_token_and_a_refused_login_throws()
        {
            var handler = new Handler(HttpStatusCode.OK, "{\"access_token\":\"t1\",\"token_type\":\"bearer\",\"expires_in\":3600}");
            var login = new BackendApiClientBase.ApiClient(Client(handler)).Login(new BackendApiClientBase.LoginParams { Username = "anna", Password = "pw", GrantType = "password" });
            Assert.Equal("t1", login.AccessToken);
            Assert.Equal(3600, login.ExpiresIn);
            Assert.Equal("/api/Login", handler.Requests[0].RequestUri.AbsolutePath);
            Assert.Equal("username=anna&password=pw&grant_type=password", handler.Bodies[0]);

            var refused = new Handler(HttpStatusCode.BadRequest, "{\"error\":\"invalid_grant\"}");
            var ex = Assert.Throws<ApiException>(() => new BackendApiClientBase.ApiClient(Client(refused)).Login(new BackendApiClientBase.LoginParams { Username = "anna", GrantType = "password" }));
            Assert.Equal(HttpStatusCode.BadRequest, ex.StatusCode);
        }

        [Fact]
        public void The_automatic_stock_output_is_run_on_its_route_and_a_server_error_throws()
        {
            var handler = new Handler(HttpStatusCode.OK, "{}");
            Assert.NotNull(new StockMovementApiClient(Client(handler)).RunAutoStockOutput(4));
            Assert.Equal(HttpMethod.Post, handler.Requests[0].Method);
            Assert.Equal("/api/sp/backend/stock/autooutput?companyId=4", handler.Requests[0].RequestUri.PathAndQuery);

            var failed = new Handler(HttpStatusCode.InternalServerError, "{\"ErrorCode\":1}");
            var ex = Assert.Throws<ApiException>(() => new StockMovementApiClient(Client(failed)).RunAutoStockOutput(null));
            Assert.Equal("/api/sp/backend/stock/autooutput", failed.Requests[0].RequestUri.PathAndQuery);
            Assert.Equal("{\"ErrorCode\":1}", ex.Response);
        }
    }
}
