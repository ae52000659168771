using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Threading.Tasks;
using Jalvavel.Forms.Plm.Stock;
using Jalvavel.Forms.Plm.Stock.Contexts;
using Jalvavel.Forms.Plm.Stock.ViewModels;
using Jalvavel.Processes.Base.BackendApi;
using Xunit;
using ZalneBex.Base;
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;

namespace Jalvavel.Forms.Plm.Tests
{
    public class PriceEnquiryTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The price enquiry screen as the stock screen opens it for a new enquiry numbered by hand: the key box looks the typed
        // number up in the company (177's priceenquirynumber route) and offers the enquiry found.
        [Fact]
        public void New_price_enquiry_key_looks_the_typed_number_up()
        {
            var requests = new List<string>();
            using (var server = new BackEnd(path => path.StartsWith("/api/sp/backend/stock/priceenquirynumber") ? "{\"Id\":12,\"Number\":\"PE-12\",\"CompanyId\":7}" : path.StartsWith("/api/sp/backend/conf/parameters") ? "[]" : null, requests))
            {
                var context = (StockPriceEnquiryContext)typeof(StockPriceEnquiryContext).GetConstructors(Private).Single().Invoke(new object[] { server.StockContext() });
                var form = (FormStockPriceEnquiry)FormatterServices.GetUninitializedObject(typeof(FormStockPriceEnquiry));
                form.ecCle1 = (ElnoRa.SelectTextBox.SelectTextBoxControl)FormatterServices.GetUninitializedObject(typeof(ElnoRa.SelectTextBox.SelectTextBoxControl));
                typeof(ElnoRa.SelectTextBox.SelectTextBoxControl).GetField("_textBox", Private).SetValue(form.ecCle1, new ElnoRa.TabTextBox { Text = "PE-12" });
                var manager = FormatterServices.GetUninitializedObject(typeof(FormStockPriceEnquiryManager));
                Type baseType = typeof(FormStockPriceEnquiryManager).BaseType;
                SetField(manager, "form", form);
                baseType.GetField("creationMode", Private).SetValue(manager, true);
                baseType.GetField("companyId", Private).SetValue(manager, 7);
                typeof(FormStockPriceEnquiryManager).GetField("_stockPriceEnquiryContext", Private).SetValue(manager, context);

                var found = ((IEnumerable<Jalvavel.Processes.Api.Model.ViewModels.IViewModelObjectBase>)typeof(FormStockPriceEnquiryManager)
                    .GetMethod("OnEcCle1EntitiesListRequired", Private).Invoke(manager, null)).ToList();

                Assert.Equal(12, Assert.Single(found).Id);
                string sent = requests.Single(r => r.StartsWith("GET /api/sp/backend/stock/priceenquirynumber"));
                Assert.Contains("companyId=7", sent);
                Assert.Contains("number=PE-12", sent);
            }
        }

        // The status list offers the enquiry's own status and those after it: a pending enquiry may be sent or closed, a sent
        // one only closed, a closed one none other.
        [Fact]
        public void Status_list_offers_the_statuses_after_the_current_one()
        {
            Func<PriceEnquiryStatusValue, int[]> offered = status => Stock.TradCombos.PriceEnquiryStatusCollection.GetForPriceEnquiry(status).Select(i => i.Value).ToArray();
            Assert.Equal(new[] { (int)PriceEnquiryStatusValue.Pending, (int)PriceEnquiryStatusValue.Sent, (int)PriceEnquiryStatusValue.Closed }, offered(PriceEnquiryStatusValue.Pending));
            Assert.Equal(new[] { (int)PriceEnquiryStatusValue.Sent, (int)PriceEnquiryStatusValue.Closed }, offered(PriceEnquiryStatusValue.Sent));
            Assert.Equal(new[] { (int)PriceEnquiryStatusValue.Closed }, offered(PriceEnquiryStatusValue.Closed));
        }

        private static void SetField(object target, string name, object value)
        {
            Type type = target.GetType();
            while (type.GetField(name, Private) == null)
                type = type.BaseType;
            type.GetField(name, Private).SetValue(target, value);
        }
        // The back end: a listener on 127.0.0.1 at a free port answering the login and the given routes (null: 404);
        // it keeps each request's method, path and body (as PriceResponseOrderCreationTests).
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
