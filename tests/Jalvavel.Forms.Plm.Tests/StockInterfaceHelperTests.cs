using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using Jalvavel.Forms.Plm.Stock;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Base.BackendApi;
using NormeLin.Plm.Feedback.View_Feedback_Man;
using Xunit;
using ZalneBex.Enums.Stock;

namespace Jalvavel.Forms.Plm.Tests
{
    // The stock-interface helper that the workshop assistant's heat-number question and feedback screen check a
    // number with: without the PLM stock, a tracking number is checked by the stock traceability service against the
    // nested bar it is entered for; a blank number is nothing to check, and no stock link is looked for without a
    // stock link set in the parameters.
    public class StockInterfaceHelperTests
    {
        private static View_Feedback_Man_Row Bar()
        {
            var table = new DataTable();
            table.Columns.Add("PCS_ID", typeof(int));
            table.Columns.Add("INPUT_QTY", typeof(int));
            table.Columns.Add("MEF_NAM", typeof(string));
            table.Columns.Add("NESTING_BAR_LEN", typeof(double));
            table.Columns.Add("NESTING_BAR_CHU", typeof(double));
            table.Columns.Add("NESTING_PRF_NAM", typeof(string));
            table.Columns.Add("NESTING_MAT_NAM", typeof(string));
            table.Columns.Add("NESTING_BAR_ID", typeof(int));
            table.Columns.Add("NESTING_BAR_IDT", typeof(int));
            table.Columns.Add("NESTING_NES_BON", typeof(string));
            table.Rows.Add(5, 2, "MEF-9", 6000d, 210d, "HEA200", "S355", 31, 3, "104");
            return new View_Feedback_Man_Row(table.Rows[0]);
        }

        [Fact]
        public void A_tracking_number_is_checked_by_the_traceability_service_against_its_bar()
        {
            var requests = new List<string>();
            // The service finds the number but for another profile.
            using (var server = new BackEnd(path => path.StartsWith("/api/sp/backend/stock/trackingid/validate") ? "{\"ValidationError\":1}" : null, requests))
            {
                var result = (TrackingIdValidationResult)typeof(StockInterfaceHelper).GetMethod("ValidateTrackingId", BindingFlags.Static | BindingFlags.NonPublic)
                    .Invoke(null, new object[] { server.StockCaller(), new Session(), "H-77", Bar(), false });

                Assert.Equal(ValidationError.WrongProfile, result.ValidationError);
                string asked = requests.Single(r => r.StartsWith("PATCH /api/sp/backend/stock/trackingid/validate"));
                Assert.Contains("companyId=7", asked);
                Assert.Contains("trackingId=H-77", asked);
                // The bar it is entered for: its piece, quantity, bar, remnant and cutting sheet.
                Assert.Contains("\"PcsId\":5,\"InputQuantity\":2,\"FabjobName\":\"MEF-9\",\"NestingBarLength\":6000.0,\"NestingBarRemnant\":210.0", asked);
                Assert.Contains("\"NestingBarId\":31,\"NestingBarIdt\":3,\"NestingCuttingSheet\":104", asked);
            }
        }

        [Fact]
        public void A_blank_number_is_nothing_to_check_and_no_stock_link_is_sought_without_one_set()
        {
            var context = new Session();
            var args = new object[] { context, "  ", new[] { Bar() }, null };
            var error = (ValidationError)typeof(StockInterfaceHelper).GetMethod("ValidateFromStockInterface", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, args);

            Assert.Equal(ValidationError.None, error);
            Assert.Null(args[3]);
            Assert.False(StockInterfaceHelper.HasStockInfoInterface(7));
        }

        // The session the callers log in with (an employee badge of company 7).
        private sealed class Session : Jalvavel.Processes.Api.Model.Interfaces.IContext
        {
            public string Login => "42";
            public string Password => null;
            public int CpyId => 7;
            public string Domain => null;
            public void UpdateContext(string login, string password, int cpyId, string domain) { }
        }

        // The back end: a listener on 127.0.0.1 at a free port answering the login and the given routes (null: 404);
        // it keeps each request's method, path and body.
        private sealed class BackEnd : IDisposable
        {
            private readonly HttpListener listener = new HttpListener();
            private readonly Task serving;
            private readonly int port;

            public BackEnd(Func<string, string> answer, List<string> requests)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
                listener.Start();
                serving = Task.Run(() =>
                {
                    while (listener.IsListening)
                    {
                        HttpListenerContext context;
                        try { context = listener.GetContext(); }
                        catch (HttpListenerException) { return; }
                        catch (ObjectDisposedException) { return; }
                        string path = context.Request.Url.PathAndQuery;
                        string body;
                        using (var reader = new StreamReader(context.Request.InputStream))
                            body = reader.ReadToEnd();
                        lock (requests)
                            requests.Add(context.Request.HttpMethod + " " + path + " " + body);
                        string text = path.StartsWith("/api/Login") ? "{\"access_token\":\"t\",\"expires_in\":3600}" : answer(path);
                        context.Response.StatusCode = text == null ? 404 : 200;
                        var bytes = Encoding.UTF8.GetBytes(text ?? "\"NotFound\"");
                        context.Response.ContentType = "application/json";
                        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                        context.Response.Close();
                    }
                });
            }

            // 156's stock caller (internal there) set to this listener.
            public object StockCaller()
            {
                Type type = typeof(ContributorRole).Assembly.GetType("Jalvavel.Processes.Base.BackendApi.BackendApiCallerStockMgr", true);
                object caller = Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { new Session(), ContributorRole.Employee }, null);
                type.GetMethod("SetServer").Invoke(caller, new object[] { "127.0.0.1" });
                type.GetMethod("SetPort").Invoke(caller, new object[] { port });
                return caller;
            }

            public void Dispose()
            {
                listener.Stop();
                serving.Wait(5000);
                listener.Close();
            }
        }
    }
}
