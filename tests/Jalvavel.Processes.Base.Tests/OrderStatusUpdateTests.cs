using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Jalvavel.Processes.Base.BackendApi;
using Xunit;

namespace Jalvavel.Processes.Base.Tests
{
    // OrderApiClient.UpdateOrderStatusAsync: a status change for the orders chosen in the orders screen, on 177's order/updatestatus route.
    public class OrderStatusUpdateTests
    {
        // Answers every request with an empty list of orders, and keeps what was asked.
        private sealed class Handler : HttpMessageHandler
        {
            public readonly List<HttpRequestMessage> Requests = new List<HttpRequestMessage>();

            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                Requests.Add(request);
                return Task.FromResult(new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent("[]") });
            }
        }

        [Fact]
        public void The_status_of_several_orders_is_changed_in_one_request_naming_each_order()
        {
            var handler = new Handler();
            var client = new OrderApiClient(new HttpClient(handler) { BaseAddress = new Uri("http://127.0.0.1:1/") });

            var orders = client.UpdateOrderStatusAsync(2, null, null, new[] { 7, 8 }).GetAwaiter().GetResult();

            Assert.Empty(orders);
            Assert.Equal("/api/sp/backend/stock/order/updatestatus?orderStatusValue=2&orderIds=7&orderIds=8", handler.Requests.Single().RequestUri.PathAndQuery);
        }
    }
}
