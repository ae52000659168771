using System;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Jalvavel.Forms.Plm.Webview;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class WebviewTests
    {
        // The web view navigates to an https page only when its server's certificate passes a TLS handshake
        // (the WebView2 runtime itself is Windows-only and comes after this check).
        [Fact]
        public void An_https_page_whose_server_fails_the_handshake_is_refused()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                int port = ((IPEndPoint)listener.LocalEndpoint).Port;
                Task<int> firstByte = Task.Run(() =>
                {
                    using (TcpClient client = listener.AcceptTcpClient())
                    {
                        return client.GetStream().ReadByte();
                    }
                });

                Assert.False(WebviewHelper.IsServerCertificateValid(new Uri("https://127.0.0.1:" + port + "/index.html")));
                Assert.True(firstByte.Wait(10000));
                Assert.Equal(0x16, firstByte.Result); // a TLS handshake record was sent to the page's port
            }
            finally
            {
                listener.Stop();
            }
        }
    }
}
