using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using SollaVio.WelbeTro;
using Xunit;

namespace WelbeTroTests
{
    public class WelbeTroHttpTests
    {
        /// <summary>
        /// Serves one POST on 127.0.0.1: hands the decoded request to the callback and sends back what it returns.
        /// </summary>
        private static string Serve(Func<string, byte[]> answer, out Task<string> received)
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string url = $"http://127.0.0.1:{port}/";
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(url);
            listener.Start();
            received = Task.Run(() =>
            {
                HttpListenerContext context = listener.GetContext();
                string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                byte[] formatted = Convert.FromBase64String(HttpUtility.UrlDecode(body.Substring("formatted-request=".Length)));
                string request = Encoding.UTF8.GetString(formatted, 74, int.Parse(Encoding.UTF8.GetString(formatted, 64, 10)));
                byte[] reply = answer(request);
                context.Response.OutputStream.Write(reply, 0, reply.Length);
                context.Response.Close();
                listener.Stop();
                return request;
            });
            return url;
        }

        private static byte[] Framed(string text)
        {
            byte[] data = Encoding.UTF8.GetBytes(text);
            byte[] reply = new byte[74 + data.Length];
            Encoding.ASCII.GetBytes(data.Length.ToString("D10")).CopyTo(reply, 64);
            data.CopyTo(reply, 74);
            return reply;
        }

        [Fact]
        public void HttpRequestIsFramedWithItsLength_AndTheFramedAnswerComesBack()
        {
            IWelbeTro client = new WelbeTro();
            string url = Serve(request => Framed("<Answer>" + request.Length + "</Answer>"), out Task<string> received);

            string response = client.SollaVioXML_HTTP(url, "<Request>é</Request>");

            Assert.Equal("<Request>é</Request>", received.Result);
            Assert.Equal("<Answer>20</Answer>", response);
        }
    }
}
