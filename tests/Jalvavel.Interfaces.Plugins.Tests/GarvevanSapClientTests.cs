using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Jalvavel.Interfaces.Garvevan.Sap;
using Jalvavel.Interfaces.Garvevan.Sap.Controls;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    // The SAP client of 057 (SapHelper over the WCF Data Services context and the OData client) against this test's own
    // OData v2 gateway on 127.0.0.1: SAP transactions read production orders (Atom), write them back and call the
    // gateway's nesting entry, carrying the CSRF token the gateway handed out.
    public class GarvevanSapClientTests
    {
        private const string D = "http://schemas.microsoft.com/ado/2007/08/dataservices";

        [Fact]
        public void Decreasing_an_order_reads_it_and_puts_it_back_with_the_lowered_quantity_and_the_fetched_token()
        {
            using (var sap = new FakeGateway((method, url, body) => method == "GET" ? Feed(Order("1000123", "APER REL", "")) : null))
            using (var helper = new SapHelper(sap.Options))
            {
                var decrease = new SapDecQty { Parameters = new SapDecQtyParams("1000123", 3) };

                Assert.Equal("1000123", decrease.Run(helper));

                // the check read, the read before the update, the update
                Assert.Equal(new[] { "GET", "GET", "PUT" }, sap.Requests.Select(r => r.Method));
                Assert.Contains("$filter=Aufnr eq '1000123'", sap.Requests[0].Url);
                Assert.Equal("fetch", sap.Requests[0].Token);
                Assert.EndsWith("/ZPLM_PRODUCTION_GW_SRV/OdpSet('1000123')", sap.Requests[2].Url);
                Assert.Equal("token-1", sap.Requests[2].Token);
                XElement gamng = XElement.Parse(sap.Requests[2].Body).Descendants(XName.Get("Gamng", D)).Single();
                Assert.Equal(7m, decimal.Parse(gamng.Value, CultureInfo.InvariantCulture));
            }
        }

        [Fact]
        public void An_order_that_is_not_open_is_refused_and_nothing_is_written()
        {
            using (var sap = new FakeGateway((method, url, body) => method == "GET" ? Feed(Order("1000123", "TECO", "")) : null))
            using (var helper = new SapHelper(sap.Options))
            {
                var decrease = new SapDecQty { Parameters = new SapDecQtyParams("1000123", 3) };

                Assert.Throws<OdPLogicException>(() => decrease.Run(helper));
                Assert.DoesNotContain(sap.Requests, r => r.Method == "PUT");
            }
        }

        [Fact]
        public void Nesting_orders_moves_their_cut_operation_to_the_saw_and_groups_them_under_the_nest_sap_returns()
        {
            const string Metadata =
                "<edmx:Edmx xmlns:edmx=\"http://schemas.microsoft.com/ado/2007/06/edmx\"><edmx:DataServices><Schema Namespace=\"ZIP_SRV\">" +
                "<EntityType Name=\"Ope\"><Key><PropertyRef Name=\"Aufnr\"/><PropertyRef Name=\"Vornr\"/></Key></EntityType>" +
                "<EntityContainer Name=\"ZIP_SRV_Entities\"><EntitySet Name=\"OpeSet\" EntityType=\"ZIP_SRV.Ope\"/></EntityContainer>" +
                "</Schema></edmx:DataServices></edmx:Edmx>";
            using (var sap = new FakeGateway((method, url, body) =>
                url.EndsWith("$metadata") ? Metadata
                : method == "GET" && url.Contains("'1000001'") ? Feed(Order("1000001", "APER", "SAW"))
                : method == "GET" ? Feed(Order("1000002", "APER", "PRESS"))
                : method == "POST" ? "{\"d\":{\"Werks\":\"P1\",\"ZzNestingId\":\"NEST-77\"}}" : null))
            using (var helper = new SapHelper(sap.Options))
            {
                var nest = new SapNestOdPs { Parameters = new SapNestOdPsParams("BAR-1", "P1", "SAW", new List<string> { "1000001", "1000002" }) };

                Assert.Equal("NEST-77", nest.Run(helper));

                // only the order whose cut operation is elsewhere is moved
                var moves = sap.Requests.Where(r => r.Method == "PUT").ToList();
                Assert.Single(moves);
                Assert.Contains("OpeSet(Aufnr='1000002',Vornr='0050')", moves[0].Url);
                Assert.Equal("SAW", (string)JObject.Parse(moves[0].Body)["Arbpl"]);

                var group = sap.Requests.Single(r => r.Method == "POST");
                Assert.EndsWith("/GroupODPs", group.Url);
                JObject parameters = (JObject)JObject.Parse(group.Body)["parameters"];
                Assert.Equal("BAR-1", (string)parameters["ZzNestingId"]);
                Assert.Equal(new[] { "1000001/0050", "1000002/0050" }, parameters["OdpsToBeNested"].Select(o => (string)o["Aufnr"] + "/" + (string)o["Vornr"]));
            }
        }

        [Fact]
        public void An_order_read_through_the_json_client_comes_with_its_operations()
        {
            const string Json =
                "{\"d\":{\"Aufnr\":\"1000001\",\"Werks\":\"P1\",\"OdpToOpeNav\":{\"results\":[" +
                "{\"Aufnr\":\"1000001\",\"Vornr\":\"0010\",\"Arbpl\":\"PREP\"}," +
                "{\"Aufnr\":\"1000001\",\"Vornr\":\"0050\",\"Arbpl\":\"SAW\"}]}}}";
            using (var sap = new FakeGateway((method, url, body) => Json))
            using (var helper = new SapHelper(sap.Options))
            {
                Odp order = helper.GetOdpWithOperationsViaSimpleClient("1000001");

                Assert.Equal("P1", order.Werks);
                Assert.Equal(new[] { "0010/PREP", "0050/SAW" }, order.OdpToOpeNav.Select(o => o.Vornr + "/" + o.Arbpl));
                Assert.Contains("OdpSet('1000001')?$expand=OdpToOpeNav", Assert.Single(sap.Requests).Url);
            }
        }

        [Fact]
        public void The_connection_test_of_warehouse_options_fetches_a_token_from_the_warehouse_service()
        {
            using (var sap = new FakeGateway((method, url, body) => url.EndsWith("$metadata") ? "<edmx:Edmx xmlns:edmx=\"http://schemas.microsoft.com/ado/2007/06/edmx\"/>" : null))
            {
                var options = new SapHUConnectionOptions { SapMachine = "127.0.0.1", SapODataPort = sap.Options.SapODataPort, SapUserName = "u", SapPassword = "p" };

                // the helper the connection control's test button takes for these options
                MethodInfo getHelper = typeof(SapConnectionOptionsControl).GetMethod("GetSapHelper", BindingFlags.NonPublic | BindingFlags.Static);
                using (var helper = (ISapHelper)getHelper.Invoke(null, new object[] { options }))
                {
                    Assert.True(helper.GetToken());
                }

                var request = Assert.Single(sap.Requests);
                Assert.EndsWith("/ZPLM_WAREHOUSEMGMT_GW_SRV/$metadata", request.Url);
                Assert.Equal("fetch", request.Token);
            }
        }

        private static string Feed(string entry) =>
            $"<feed xmlns=\"http://www.w3.org/2005/Atom\" xmlns:m=\"{D}/metadata\" xmlns:d=\"{D}\">{entry}</feed>";

        // An order with quantity 10 and, when a cut workstation is given, its operations 0010 and the cut 0050 inline.
        private static string Order(string aufnr, string status, string cutWorkstation)
        {
            string operations = cutWorkstation.Length == 0 ? string.Empty :
                $"<link rel=\"{D}/related/OdpToOpeNav\" href=\"OdpSet('{aufnr}')/OdpToOpeNav\"><m:inline><feed>" +
                $"<entry><id>Ope-{aufnr}-0010</id><content><m:properties><d:Aufnr>{aufnr}</d:Aufnr><d:Vornr>0010</d:Vornr><d:Arbpl>PREP</d:Arbpl></m:properties></content></entry>" +
                $"<entry><id>Ope-{aufnr}-0050</id><content><m:properties><d:Aufnr>{aufnr}</d:Aufnr><d:Vornr>0050</d:Vornr><d:Arbpl>{cutWorkstation}</d:Arbpl></m:properties></content></entry>" +
                "</feed></m:inline></link>";
            return $"<entry><id>OdpSet('{aufnr}')</id><link href=\"OdpSet('{aufnr}')\" rel=\"edit\"/>{operations}<content type=\"application/xml\"><m:properties>" +
                   $"<d:Aufnr>{aufnr}</d:Aufnr><d:Sttxt>{status}</d:Sttxt><d:Gamng>10.000</d:Gamng><d:Kwmeng>10.000</d:Kwmeng><d:ZzNestingId m:null=\"true\"/>" +
                   "</m:properties></content></entry>";
        }

        // An OData v2 gateway on this machine: answers each request through the test's function (null: 204 No Content).
        private sealed class FakeGateway : IDisposable
        {
            private readonly HttpListener listener = new HttpListener();
            private readonly Func<string, string, string, string> answer;

            public FakeGateway(Func<string, string, string, string> answer)
            {
                this.answer = answer;
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                this.Options = new SapConnectionOptions { SapMachine = "127.0.0.1", SapODataPort = port, SapUserName = "u", SapPassword = "p" };
                this.listener.Prefixes.Add($"http://127.0.0.1:{port}/");
                this.listener.Start();
                new Thread(this.Serve) { IsBackground = true }.Start();
            }

            public SapConnectionOptions Options { get; }

            public List<(string Method, string Url, string Token, string Body)> Requests { get; } = new List<(string, string, string, string)>();

            public void Dispose() => this.listener.Close();

            private void Serve()
            {
                while (this.listener.IsListening)
                {
                    HttpListenerContext c;
                    try { c = this.listener.GetContext(); } catch { return; }
                    string body = new StreamReader(c.Request.InputStream).ReadToEnd();
                    string url = Uri.UnescapeDataString(c.Request.Url.AbsoluteUri);
                    lock (this.Requests)
                    {
                        this.Requests.Add((c.Request.HttpMethod, url, c.Request.Headers["x-csrf-token"], body));
                    }

                    string text = this.answer(c.Request.HttpMethod, url, body);
                    c.Response.Headers["x-csrf-token"] = "token-1";
                    if (text == null)
                    {
                        c.Response.StatusCode = 204;
                    }
                    else
                    {
                        byte[] bytes = Encoding.UTF8.GetBytes(text);
                        c.Response.StatusCode = c.Request.HttpMethod == "POST" ? 201 : 200;
                        c.Response.ContentType = text.StartsWith("{") ? "application/json" : "application/atom+xml";
                        c.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    }

                    c.Response.Close();
                }
            }
        }
    }
}
