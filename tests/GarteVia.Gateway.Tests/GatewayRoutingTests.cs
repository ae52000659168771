using System;
using System.Linq;
using Microsoft.AspNetCore.Hosting;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading.Tasks;
using GarteVia.Core;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Xunit;

namespace GarteVia.Gateway.Tests
{
    public class GatewayRoutingTests
    {
        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        [Fact]
        public async Task Gateway_passes_a_request_on_to_the_api_of_its_route_with_the_database_headers_resolved()
        {
            // The API behind the gateway answers with the path and the database headers it received.
            var api = WebApplication.CreateBuilder();
            api.WebHost.UseUrls("http://127.0.0.1:0");
            var apiApp = api.Build();
            apiApp.MapGet("/{**rest}", (HttpRequest request) =>
                $"{request.Path}|{request.Headers["ServerName"]}|{request.Headers["DatabaseName"]}");
            await apiApp.StartAsync();
            var apiUrl = apiApp.Urls.First();

            var gatewayPort = FreePort();
            var gateway = new Gateway(new BackendRunArgs(new[]
            {
                $"--Kestrel:Endpoints:Http:Url=http://127.0.0.1:{gatewayPort}",
                "--ReverseProxy:Routes:echo:ClusterId=echo",
                "--ReverseProxy:Routes:echo:Match:Path=/echo/{**rest}",
                "--ReverseProxy:Routes:echo:Transforms:0:PathRemovePrefix=/echo",
                $"--ReverseProxy:Clusters:echo:Destinations:d1:Address={apiUrl}/",
                "--Databases:Main:Server=sql-main",
            }));

            try
            {
                await gateway.Run(async: true);

                using var client = new HttpClient();
                var request = new HttpRequestMessage(HttpMethod.Get, $"http://127.0.0.1:{gatewayPort}/echo/parts/7");
                // The client names the setting that holds the server; its own ServerName header is dropped.
                request.Headers.Add("X-DB-Server", "Databases:Main:Server");
                request.Headers.Add("ServerName", "from-client");

                HttpResponseMessage response = null;
                for (var i = 0; i < 100 && response == null; i++)
                {
                    try { response = await client.SendAsync(request); }
                    catch (HttpRequestException) { await Task.Delay(100); request = Clone(request); }
                }

                Assert.NotNull(response);
                Assert.Equal(HttpStatusCode.OK, response.StatusCode);
                Assert.Equal("/parts/7|sql-main|", await response.Content.ReadAsStringAsync());
            }
            finally
            {
                await gateway.Stop();
                await apiApp.StopAsync();
            }
        }

        private static HttpRequestMessage Clone(HttpRequestMessage request)
        {
            var copy = new HttpRequestMessage(request.Method, request.RequestUri);
            foreach (var header in request.Headers) copy.Headers.TryAddWithoutValidation(header.Key, header.Value);
            return copy;
        }
    }
}
