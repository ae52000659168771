using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Threading.Tasks;
using Jalvavel.Forms.Plm.Stock;
using Jalvavel.Forms.Plm.Stock.Contexts;
using Jalvavel.Forms.Plm.Stock.ViewModels;
using Jalvavel.Processes.Base.BackendApi;
using Xunit;
using ZalneBex.Stock;

namespace Jalvavel.Forms.Plm.Tests
{
    public class PriceResponseOrderCreationTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The order creation dialog asks one order per ticked supplier holding ticked responses: a ticked supplier whose
        // responses are all unticked is left out, and no picked employee is sent as 0.
        [Fact]
        public void Order_creation_sends_the_ticked_suppliers_with_their_ticked_responses()
        {
            var requests = new List<string>();
            using (var server = new BackEnd(path => path.StartsWith("/api/sp/backend/stock/priceresponses/createorder") ? "\"\"" : path.StartsWith("/api/sp/backend/conf/parameters") ? "[]" : null, requests))
            {
                var suppliers = new PriceEnquirySupplierViewModelList();
                suppliers.Add(new PriceEnquirySupplierViewModel(new PriceEnquirySupplierDto { SupplierId = 5, PriceEnquiryId = 9, NewOrderNumber = "A1" }) { Selected = true });
                suppliers.Add(new PriceEnquirySupplierViewModel(new PriceEnquirySupplierDto { SupplierId = 6, PriceEnquiryId = 9 }) { Selected = true });
                var detail = new PriceEnquiryDetailDto { StockArticle = new StockArticleDto() };
                var responses = new PriceResponseViewModelList();
                responses.Add(new PriceResponseViewModel(new PriceResponseDto { Id = 11, SupplierId = 5 }, detail, "S5") { Selected = true });
                responses.Add(new PriceResponseViewModel(new PriceResponseDto { Id = 12, SupplierId = 5 }, detail, "S5"));
                responses.Add(new PriceResponseViewModel(new PriceResponseDto { Id = 13, SupplierId = 6 }, detail, "S6"));

                var form = (FormStockPriceResponseOrderCreation)FormatterServices.GetUninitializedObject(typeof(FormStockPriceResponseOrderCreation));
                form.stbcEmployee = new ElnoRa.SelectTextBox.SelectTextBoxControl();
                var manager = FormatterServices.GetUninitializedObject(typeof(FormStockPriceResponseOrderCreationManager));
                var context = (StockPriceEnquiryContext)typeof(StockPriceEnquiryContext).GetConstructors(Private).Single().Invoke(new object[] { server.StockContext() });
                typeof(FormStockPriceResponseOrderCreationManager).GetField("_context", Private).SetValue(manager, context);
                typeof(FormStockPriceResponseOrderCreationManager).GetField("_suppliers", Private).SetValue(manager, suppliers);
                typeof(FormStockPriceResponseOrderCreationManager).GetField("_responses", Private).SetValue(manager, responses);
                Type type = typeof(FormStockPriceResponseOrderCreationManager);
                while (type.GetField("form", Private) == null)
                    type = type.BaseType;
                type.GetField("form", Private).SetValue(manager, form);

                var saved = (bool)typeof(FormStockPriceResponseOrderCreationManager).GetMethod("DoSave", Private).Invoke(manager, null);

                Assert.True(saved);
                string sent = requests.Single(r => r.StartsWith("POST /api/sp/backend/stock/priceresponses/createorder "));
                var body = Newtonsoft.Json.Linq.JArray.Parse(sent.Substring(sent.IndexOf('[')));
                var order = Assert.Single(body);
                Assert.Equal(5, (int)order["SupplierId"]);
                Assert.Equal("A1", (string)order["NewOrderNumber"]);
                Assert.Equal(0, (int)order["NewOrderEmployeeId"]);
                Assert.Equal(new[] { 11 }, order["ResponseIdForNewOrderList"].Select(t => (int)t));
            }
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
