using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Threading.Tasks;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Stock;
using Jalvavel.Forms.Plm.Stock.Contexts;
using Jalvavel.Forms.Plm.Stock.ViewModels;
using Jalvavel.Processes.Base.BackendApi;
using Xunit;
using ZalneBex.Stock;

namespace Jalvavel.Forms.Plm.Tests
{
    public class StockDeliveryTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The delivery screen as the orders list opens it (new FormStockDeliveryManager(new StockDeliveryContext(...))):
        // its save sends the delivery with each line's trackings (the lots typed in its trackings dialog) to the back end
        // (DeliveryApiClient.SaveDelivery) and gives the saved delivery as the result; an answer that does not report the
        // order fully delivered leaves the screen's action as it was.
        [Fact]
        public void Delivery_save_sends_each_line_with_its_lots()
        {
            var requests = new List<string>();
            string saved = "{\"Id\":12,\"Number\":\"BL-12\",\"OrderId\":31,\"CompanyId\":7,\"Details\":[]}";
            using (var server = new BackEnd(path => path.Contains("Delivery/SaveDelivery") ? saved : path.StartsWith("/api/sp/backend/conf/parameters") ? "[]" : null, requests))
            {
                var context = (StockDeliveryContext)typeof(StockDeliveryContext).GetConstructors(Private).Single().Invoke(new object[] { server.StockContext() });
                var line = new DeliveryDetailViewModel(false, new DeliveryDetailDto { OrderDetailId = 5, Quantity = 5 }, ValvoNia.Base.Enums.Unite.Mm);
                var lots = new TrackingViewModelList(ValvoNia.Base.Enums.Unite.Mm, false, true);
                lots.AddMultipleTrackings(false, 2);
                lots[0].Quantity = 2;
                lots[1].Quantity = 3;
                line.MultipleTrackings = lots;
                var lines = new DeliveryDetailViewModelList(31, new ValvoNia.Base.Function(), ValvoNia.Base.Enums.Unite.Mm) { line };
                var form = (FormStockDelivery)FormatterServices.GetUninitializedObject(typeof(FormStockDelivery));
                form.dlcDocuments = (ElnoRa.Data.Documents.DocumentListControl)FormatterServices.GetUninitializedObject(typeof(ElnoRa.Data.Documents.DocumentListControl));
                var manager = (FormStockDeliveryManager)FormatterServices.GetUninitializedObject(typeof(FormStockDeliveryManager));
                SetField(manager, "form", form);
                SetField(manager, "context", context);
                SetField(manager, "dto", new DeliveryViewModel(new DeliveryDto { Number = "BL-12", OrderId = 31, CompanyId = 7 }));
                SetField(manager, "detailVmList", lines);

                var save = (Func<Jalvavel.Processes.Api.Model.ViewModels.SaveResult>)typeof(FormStockDeliveryManager).GetMethod("GetSaveFunction", Private).Invoke(manager, null);
                var result = save();

                string body = requests.Single(r => r.StartsWith("POST") && r.Contains("Delivery/SaveDelivery"));
                var sent = Newtonsoft.Json.Linq.JObject.Parse(body.Substring(body.IndexOf('{')));
                Assert.Equal("BL-12", (string)sent["Number"]);
                Assert.Equal(new[] { 2, 3 }, sent["Details"][0]["Trackings"].Select(t => (int)t["Quantity"]));
                Assert.Equal(12, ((DeliveryDto)result.Dto).Id);
                Assert.Equal(FormStandardAction.Undefined, manager.LastAction);
            }
        }

        // The delivery screen refuses a delivery dated after today, on its date box, and asks nothing more.
        [Fact]
        public void Delivery_dated_in_the_future_is_refused()
        {
            var form = (FormStockDelivery)FormatterServices.GetUninitializedObject(typeof(FormStockDelivery));
            form.Title = "Delivery";
            form.dtiDate = new ValvoNia.UI.SpDateTimeInput();
            SetField(form, "errorProviderForm", new ElnoRa.ErrorProvider());
            form.tsGeneral = new DevComponents.DotNetBar.TabStrip();
            form.tiGeneral = new DevComponents.DotNetBar.TabItem();
            form.tsGeneral.Tabs.Add(form.tiGeneral);
            var manager = (FormStockDeliveryManager)FormatterServices.GetUninitializedObject(typeof(FormStockDeliveryManager));
            SetField(manager, "form", form);
            SetField(manager, "dto", new DeliveryViewModel(new DeliveryDto { Number = "BL-12", OrderId = 31, DeliveryDateTime = DateTime.Now.AddDays(2) }));
            var e = new CancelEventArgs();

            typeof(FormStockDeliveryManager).GetMethod("BeforeSave", Private).Invoke(manager, new object[] { e });

            Assert.True(e.Cancel);
            Assert.False(string.IsNullOrEmpty(Errors(form).GetError(form.dtiDate)));
            Assert.Null(typeof(FormStockDeliveryManager).GetField("transactionScope", Private).GetValue(manager));
        }

        // The trackings dialog as the delivery screen opens it for a line of 5 delivered (new
        // FormStockDeliveryMultipleTrackingsManager(context, line, lots)): it saves only when its lots add up to the delivered
        // quantity, then drops the empty lots and reports the lots changed; lots adding up to less are refused, on both
        // quantity boxes, and kept as typed.
        [Fact]
        public void Trackings_dialog_saves_only_lots_that_add_up_to_the_delivered_quantity()
        {
            var refused = Open(new[] { 2, 0, 2 }, out var lots, out var form);
            var e = new CancelEventArgs();
            typeof(FormStockDeliveryMultipleTrackingsManager).GetMethod("BeforeSave", Private).Invoke(refused, new object[] { e });
            Assert.True(e.Cancel);
            Assert.False(string.IsNullOrEmpty(Errors(form).GetError(form.iiTotalReceivedQuantity)));
            Assert.Equal(3, lots.Count);

            var accepted = Open(new[] { 2, 0, 3 }, out lots, out form);
            e = new CancelEventArgs();
            typeof(FormStockDeliveryMultipleTrackingsManager).GetMethod("BeforeSave", Private).Invoke(accepted, new object[] { e });
            Assert.False(e.Cancel);
            Assert.Equal(new int?[] { 2, 3 }, lots.Select(l => l.Quantity));
            Assert.Equal(FormStandardAction.Update, accepted.LastAction);
            Assert.Same(lots, accepted.TrackingViewModels);
        }

        // The dialog on a line of 5 delivered with the given lots, its total shown as the dialog shows it when its lots
        // change (its form derives from 143's FormStandard, which cannot be created here: built uninitialized with the
        // controls the check reads).
        private static FormStockDeliveryMultipleTrackingsManager Open(int[] quantities, out TrackingViewModelList lots, out FormStockDeliveryMultipleTrackings form)
        {
            lots = new TrackingViewModelList(ValvoNia.Base.Enums.Unite.Mm, false, true);
            lots.AddMultipleTrackings(false, quantities.Length);
            for (int i = 0; i < quantities.Length; i++)
                lots[i].Quantity = quantities[i];
            form = (FormStockDeliveryMultipleTrackings)FormatterServices.GetUninitializedObject(typeof(FormStockDeliveryMultipleTrackings));
            form.iiTotalReceivedQuantity = new ElnoRa.SpIntegerInput();
            form.iiDeliveredQuantity = new ElnoRa.SpIntegerInput();
            SetField(form, "errorProviderForm", new ElnoRa.ErrorProvider());
            var manager = (FormStockDeliveryMultipleTrackingsManager)FormatterServices.GetUninitializedObject(typeof(FormStockDeliveryMultipleTrackingsManager));
            SetField(manager, "form", form);
            SetField(manager, "_deliveryDetailViewModel", new DeliveryDetailViewModel(false, new DeliveryDetailDto { Quantity = 5 }, ValvoNia.Base.Enums.Unite.Mm));
            SetField(manager, "_trackingViewModelList", lots);
            typeof(FormStockDeliveryMultipleTrackingsManager).GetMethod("_updateInterface", Private).Invoke(manager, null);
            return manager;
        }

        private static ElnoRa.ErrorProvider Errors(object form)
        {
            return (ElnoRa.ErrorProvider)typeof(FormStandard).GetField("errorProviderForm", Private).GetValue(form);
        }

        private static void SetField(object target, string name, object value)
        {
            Type type = target.GetType();
            while (type.GetField(name, Private) == null)
                type = type.BaseType;
            type.GetField(name, Private).SetValue(target, value);
        }

        // The back end: a listener on 127.0.0.1 at a free port answering the login and the given routes (null: 404);
        // it keeps each request's method, path and body (as StockOrderDetailsTests).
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
