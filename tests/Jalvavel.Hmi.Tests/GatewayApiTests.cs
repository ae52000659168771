using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Jalvavel.Hmi.Gateway.Api;
using Xunit;

namespace Jalvavel.Hmi.Tests
{
    public class GatewayApiTests
    {
        [Fact]
        public void Tools_are_read_from_the_new_endpoint_once_the_gateway_says_it_is_1_27_0()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            var paths = new List<string>();
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add($"http://localhost:{port}/");
                listener.Start();
                var server = Task.Run(() =>
                {
                    for (int i = 0; i < 2; i++)
                    {
                        var context = listener.GetContext();
                        var path = context.Request.Url.AbsolutePath;
                        paths.Add(path);
                        var body = path == "/versionInfo" ? "{\"BEVersion\":\"1.27.0\"}" : "[{\"Id\":7,\"ToolType\":32,\"Code\":\"T0121\",\"IsInSetup\":true}]";
                        var bytes = Encoding.UTF8.GetBytes(body);
                        context.Response.ContentType = "application/json";
                        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                        context.Response.Close();
                    }
                });

                var api = new GatewayApi($"http://localhost:{port}");
                Assert.Equal("1.27.0", api.GetVersion());
                var tools = api.GetTools();
                server.Wait(5000);

                Assert.Equal(new[] { "/versionInfo", "/tools" }, paths);
                Assert.Equal(7, tools[0].Id);
                Assert.Equal("T0121", tools[0].Code);
                Assert.True(tools[0].IsInSetup);
            }
        }
    }
}
