using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;
using Jalvavel.Interfaces.SollaVio.API;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    // 034: the SollaVio API plug-in. Its message layer (the XML request and response types), the API
    // helper over 016's client, the stock import, the feedback export and the work-order job export are in; its job
    // imports are out.
    public class SollaVioApiTests
    {
        private static readonly XNamespace Req = "http://www.sollavio.com/xml/sollavio-xml-request-v0108.xsd";

        [Fact]
        public void The_loader_lists_the_stock_import_the_feedback_export_and_the_work_order_export_whose_building_stops_at_the_licence_manager()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(PluginLoader.DllPath("Jalvavel.Interfaces.SollaVio.API"));

            LinkTypeObject stock = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.NestingStockImport, -1));
            Assert.Equal(typeof(Jalvavel.Interfaces.SollaVio.API.Stock.Import.Import).FullName, stock.TypeObject.FullName);
            LinkTypeObject feedback = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.FeedbackDataExport, -1));
            Assert.Equal(typeof(Jalvavel.Interfaces.SollaVio.API.Feedback.Export.Export).FullName, feedback.TypeObject.FullName);
            LinkTypeObject job = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.FabricationJobExport, -1));
            Assert.Equal(typeof(Jalvavel.Interfaces.Job.SollaVio.ExpB.Export).FullName, job.TypeObject.FullName);
            // Both constructors first ask whether the licence manager is initialised, over the native licence library,
            // which is not here.
            var error = Assert.Throws<TargetInvocationException>(() => Activator.CreateInstance(feedback.TypeObject));
            Assert.True(error.InnerException is EntryPointNotFoundException || error.InnerException is TypeInitializationException, error.InnerException.ToString());
        }

        [Fact]
        public void The_helper_logs_in_over_http_with_a_connect_remote_request_and_closes_the_session_it_was_given()
        {
            int port;
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string url = $"http://localhost:{port}/";
            var requests = new XDocument[2];
            using (var server = new HttpListener())
            {
                server.Prefixes.Add(url);
                server.Start();
                Task serving = Task.Run(() =>
                {
                    requests[0] = Answer(server.GetContext(),
                        "<ConnectRemote><Successful>true</Successful><ConnectionGUID>G-42</ConnectionGUID></ConnectRemote>");
                    requests[1] = Answer(server.GetContext(), "<CloseRemote><Successful>true</Successful></CloseRemote>");
                });

                using (var helper = new SollavioAPIHelper())
                {
                    helper.Login(OpMode.HTTP, "fab", "secret", url, null, 0, "PLM");
                }
                Assert.True(serving.Wait(10000));
            }

            XElement connect = requests[0].Root.Element(Req + "ConnectRemote");
            Assert.Equal("fab", connect.Element(Req + "Username").Value);
            Assert.Equal("secret", connect.Element(Req + "Password").Value);
            // The session the server handed back is what the logout closes.
            Assert.Equal("G-42", requests[1].Root.Element(Req + "ConnectionGUID").Value);
            Assert.Equal("G-42", requests[1].Root.Element(Req + "CloseRemote").Attribute("CommandGUID").Value);
        }

        [Fact]
        public void A_helper_can_be_made_again_after_the_server_refused_to_close_the_last_session()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string url = $"http://localhost:{((IPEndPoint)probe.LocalEndpoint).Port}/";
            probe.Stop();
            using (var server = new HttpListener())
            {
                server.Prefixes.Add(url);
                server.Start();
                Task serving = Task.Run(() =>
                {
                    Answer(server.GetContext(),
                        "<ConnectRemote><Successful>true</Successful><ConnectionGUID>G-7</ConnectionGUID></ConnectRemote>");
                    Answer(server.GetContext(),
                        "<CloseRemote><Successful>false</Successful><ErrorMessage>session busy</ErrorMessage></CloseRemote>");
                });

                Assert.ThrowsAny<Exception>(() =>
                {
                    using (var helper = new SollavioAPIHelper())
                    {
                        helper.Login(OpMode.HTTP, "fab", "secret", url, null, 0, "PLM");
                    }
                });
                Assert.True(serving.Wait(10000));
            }

            new SollavioAPIHelper().Dispose();
        }

        // Reads one request framed as 016's client sends it over HTTP (a form field holding Base64 of 64 zero bytes,
        // 10 length digits and the XML) and answers one response in the same framing.
        private static XDocument Answer(HttpListenerContext context, string responseBody)
        {
            string form;
            using (var reader = new StreamReader(context.Request.InputStream))
            {
                form = reader.ReadToEnd();
            }
            byte[] framed = Convert.FromBase64String(form.Substring("formatted-request=".Length));
            XDocument request = XDocument.Parse(Encoding.UTF8.GetString(framed, 74, framed.Length - 74));

            byte[] xml = Encoding.UTF8.GetBytes("<SollaVioXMLResponse xmlns=\"http://www.sollavio.com/xml/sollavio-xml-response-v0108.xsd\">" + responseBody + "</SollaVioXMLResponse>");
            byte[] answer = new byte[74 + xml.Length];
            Encoding.ASCII.GetBytes(xml.Length.ToString("D10")).CopyTo(answer, 64);
            xml.CopyTo(answer, 74);
            context.Response.ContentLength64 = answer.Length;
            context.Response.OutputStream.Write(answer, 0, answer.Length);
            context.Response.Close();
            return request;
        }
    }
}
