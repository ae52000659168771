using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using Jalvavel.Forms.Plm.Stock.Contexts;
using Jalvavel.Processes.Base.BackendApi;
using Xunit;
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;

namespace Jalvavel.Forms.Plm.Tests
{
    public class PriceEnquiriesTests
    {
        // The price enquiries list (its manager stops at run at its hidden texts, read when the type is first used) changes
        // the status of the ticked enquiries in one call, the ids as the body and the status as its number, and copies an
        // enquiry under a new number with the suppliers picked in the copy dialog, one supplierIds pair each.
        [Fact]
        public void Price_enquiries_list_status_change_and_copy_reach_their_routes()
        {
            var requests = new List<string>();
            using (var server = new BackEnd(path => path.StartsWith("/api/sp/backend/stock/priceenquiry/updatestatus") ? "[{\"Id\":3,\"Status\":5},{\"Id\":4,\"Status\":5}]" : path.StartsWith("/api/sp/backend/stock/priceenquiry/duplicate") ? "{\"Id\":9,\"Number\":\"PE-9\"}" : null, requests))
            {
                object caller = server.StockContext().StockMgrApiCaller;

                var updated = (IEnumerable)caller.GetType().GetMethod("UpdatePriceEnquiryStatus").Invoke(caller, new object[] { new HashSet<int> { 3, 4 }, PriceEnquiryStatusValue.Closed });
                var copy = (IPriceEnquiryDto)caller.GetType().GetMethod("DuplicatePriceEnquiry").Invoke(caller, new object[] { 3, "PE-9", new HashSet<int> { 11, 12 } });

                Assert.Equal(new[] { PriceEnquiryStatusValue.Closed, PriceEnquiryStatusValue.Closed }, updated.Cast<IPriceEnquiryDto>().Select(p => p.Status).ToArray());
                Assert.Equal("PE-9", copy.Number);
                string status = requests.Single(r => r.StartsWith("POST /api/sp/backend/stock/priceenquiry/updatestatus"));
                Assert.Contains("priceEnquiryStatus=" + (int)PriceEnquiryStatusValue.Closed + " ", status);
                Assert.Equal(new[] { 3, 4 }, Newtonsoft.Json.Linq.JArray.Parse(status.Substring(status.IndexOf('['))).Select(i => (int)i).ToArray());
                Assert.Contains(requests, r => r.StartsWith("POST /api/sp/backend/stock/priceenquiry/duplicate?id=3&newNumber=PE-9&supplierIds=11&supplierIds=12 "));
            }
        }

        // The back end: a listener on 127.0.0.1 at a free port answering the login and the given routes (null: 404);
        // it keeps each request's method, path and body (as PurchaseRequestTests).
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

            // A stock context of company 7 on back-end callers of 156 (internal there) set to this listener.
            public StockContext StockContext()
            {
                return (StockContext)typeof(StockContext)
                    .GetConstructors(BindingFlags.Instance | BindingFlags.NonPublic)
                    .Single(c => c.GetParameters().Length == 4)
                    .Invoke(new[] { Caller("BackendApiCallerBaseInfo"), Caller("BackendApiCallerStockMgr"), 7, 3 });
            }

            private object Caller(string name)
            {
                Type type = typeof(ContributorRole).Assembly.GetType("Jalvavel.Processes.Base.BackendApi." + name, true);
                object caller = Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { new Session(), ContributorRole.Employee }, null);
                type.GetMethod("SetServer").Invoke(caller, new object[] { "127.0.0.1" });
                type.GetMethod("SetPort").Invoke(caller, new object[] { port });
                return caller;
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

            public void Dispose()
            {
                listener.Stop();
                serving.Wait(5000);
                listener.Close();
            }
        }
    }
}
