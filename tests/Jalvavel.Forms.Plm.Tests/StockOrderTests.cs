using System;
using System.Collections;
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
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;

namespace Jalvavel.Forms.Plm.Tests
{
    public class StockOrderTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The order screen's save (the function GetSaveFunction hands the base manager): a changed status goes with the
        // order as its one new status entry; then the deliveries to cancel go to the back end in the same save: each
        // tracking of a delivery the user deleted cancels its whole delivered quantity, a tracking of a kept delivery
        // only the quantity typed (none when zero), and the order the cancellation hands back is the saved one.
        [Fact]
        public void Order_save_sends_the_new_status_and_cancels_deleted_deliveries_in_full()
        {
            var requests = new List<string>();
            string cancelled = "{\"IsSuccess\":true,\"UpdatedOrders\":[{\"Id\":31,\"Number\":\"CO-31\",\"Status\":2}]}";
            using (var server = new BackEnd(path =>
                path.StartsWith("/api/sp/backend/stock/order/save") ? "{\"Id\":31,\"Number\":\"CO-31\",\"Status\":1}" :
                path.StartsWith("/api/sp/backend/stock/delivery/cancel") ? cancelled :
                path.StartsWith("/api/sp/backend/conf/parameters") ? "[]" : null, requests))
            {
                var manager = OpenOrder(server);
                var status = new OrderStatusViewModel(new OrderStatusDto { OrderId = 31, Status = OrderStatusValue.Validated });
                SetField(status, "_IsStatusChanged", true);
                SetField(manager, "viewModelForStatus", status);
                var deleted = new DeliveryViewModel(new DeliveryDto { Id = 8 });
                ((List<DeliveryViewModel>)GetField(manager, "selectedCanceledDeliveries")).Add(deleted);
                var trackings = new DeliveryDetailTrackingViewModelList(false)
                {
                    Tracking(8, 80, 801, 5, 0),
                    Tracking(9, 90, 901, 6, 2),
                    Tracking(9, 91, 902, 4, 0),
                };
                SetField(manager, "deliveryDetailTrackingViewModelList", trackings);

                var save = (Func<Jalvavel.Processes.Api.Model.ViewModels.SaveResult>)typeof(FormStockOrderManager).GetMethod("GetSaveFunction", Private).Invoke(manager, null);
                var result = save();

                string order = requests.Single(r => r.StartsWith("POST /api/sp/backend/stock/order/save"));
                Assert.Contains("\"Statuses\":[{", order);
                Assert.Contains("\"Status\":1", order.Substring(order.IndexOf("\"Statuses\"")));
                string cancel = requests.Single(r => r.StartsWith("POST /api/sp/backend/stock/delivery/cancel"));
                Assert.Contains("companyId=7", cancel);
                string body = cancel.Substring(cancel.IndexOf('['));
                Assert.Contains("\"DeliveryDetailId\":80,\"DeliveryId\":8,\"QuantityToCancel\":5.0,\"TrackingId\":801", body);
                Assert.Contains("\"DeliveryDetailId\":90,\"DeliveryId\":9,\"QuantityToCancel\":2.0,\"TrackingId\":901", body);
                Assert.DoesNotContain("\"TrackingId\":902", body);
                Assert.Equal(OrderStatusValue.Cleared, ((IOrderDto)result.Dto).Status);
                Assert.Equal(OrderStatusValue.Validated, ((OrderViewModel)GetField(manager, "viewModel")).Status);
            }
        }

        // The orders list, filtered on contracts, reads the orders of the contract picked on the left (its id as the
        // contract, no project nor supplier) under the status filter chosen.
        [Fact]
        public void Orders_list_reads_the_orders_of_the_picked_contract()
        {
            var requests = new List<string>();
            using (var server = new BackEnd(path => path.StartsWith("/api/sp/backend/stock/orders") ? "[{\"Id\":3,\"Number\":\"CO-3\"}]" : path.StartsWith("/api/sp/backend/conf/parameters") ? "[]" : null, requests))
            {
                var form = (FormStockOrders)FormatterServices.GetUninitializedObject(typeof(FormStockOrders));
                foreach (string name in new[] { "stockOrdersSelector", "stockOrdersStatusSelector", "stockOrdersProductionChangeSelector" })
                {
                    FieldInfo field = typeof(FormStockOrders).GetField(name, Private);
                    field.SetValue(form, Activator.CreateInstance(field.FieldType, true));
                }
                Pick(form, "stockOrdersSelector", OrderFilter.Contract);
                Pick(form, "stockOrdersStatusSelector", OrderStatusFilter.Validated);
                var manager = FormatterServices.GetUninitializedObject(typeof(FormStockOrdersManager));
                SetField(manager, "form", form);
                SetField(manager, "_stockContext", server.StockContext());
                SetField(manager, "_key", 7);
                SetField(manager, "_selectedFilterItem", new ContractViewModel(new ZalneBex.ProjectManager.ContractDto { Id = 5 }));

                var list = ((IEnumerable)typeof(FormStockOrdersManager).GetMethod("GetOrdersList", Private).Invoke(manager, null)).Cast<OrderViewModel>().ToList();

                Assert.Equal(new[] { "CO-3" }, list.Select(o => o.Number));
                string sent = requests.Single(r => r.StartsWith("GET /api/sp/backend/stock/orders"));
                Assert.Contains("contractId=5&", sent);
                Assert.Contains("projectId=-1&", sent);
                Assert.Contains("supplierId=-1&", sent);
                Assert.Contains("orderStatusFilter=" + (int)OrderStatusFilter.Validated + "&", sent);
            }
        }

        // The order lines of a stock article (opened from the stock levels) are read for the article and its length and
        // width; when the back end finds none (404) the list is empty, with no error shown.
        [Fact]
        public void Article_order_lines_are_read_for_the_article_and_its_dimensions()
        {
            var requests = new List<string>();
            bool found = true;
            using (var server = new BackEnd(path => path.StartsWith("/api/sp/backend/stock/orderdetails") ? (found ? "[{\"Id\":1,\"OrderId\":4},{\"Id\":2,\"OrderId\":4}]" : null) : path.StartsWith("/api/sp/backend/conf/parameters") ? "[]" : null, requests))
            {
                var context = new StockArticleContext(server.StockContext()) { StockArticle = new StockArticleDto { Id = 12 }, Length = 6000, Width = 250 };
                var manager = FormatterServices.GetUninitializedObject(typeof(FormStockArticleOrderDetailsManager));
                SetField(manager, "mybStockArticleContext", context);
                SetField(manager, "mwhOrderId", -1);
                MethodInfo getList = typeof(FormStockArticleOrderDetailsManager).GetMethod("GetDataSourceServices", Private);

                var lines = ((IEnumerable)getList.Invoke(manager, null)).Cast<OrderDetailViewModel>().ToList();
                found = false;
                var none = ((IEnumerable)getList.Invoke(manager, null)).Cast<object>().ToList();

                Assert.Equal(new[] { 1, 2 }, lines.Select(l => l.Id));
                Assert.Empty(none);
                string sent = requests.First(r => r.StartsWith("GET /api/sp/backend/stock/orderdetails"));
                Assert.Contains("stockArticleId=12", sent);
                Assert.Contains("length=6000", sent);
                Assert.Contains("width=250", sent);
            }
        }

        // A tracking line of a delivery: its delivery, detail and tracking ids, the delivered quantity and the quantity to
        // cancel typed (its setter's change notice reads a hidden text, so the value is set on the row's field).
        private static DeliveryDetailTrackingViewModel Tracking(int deliveryId, int detailId, int trackingId, int delivered, double toCancel)
        {
            var detail = new DeliveryDetailDto { Id = detailId, DeliveryId = deliveryId, StockArticle = new StockArticleDto { Name = "A" } };
            var row = new DeliveryDetailTrackingViewModel(detail, new TrackingDto { Id = trackingId, Quantity = delivered }, ValvoNia.Base.Enums.Unite.Undefined);
            SetField(row, "quantityToCancel", toCancel);
            return row;
        }

        // The order screen on the open order 31 of company 7 as the orders list opens it (its form derives from 143's
        // FormStandard, which cannot be created here: the manager and its form are built uninitialized, the form holding
        // the deliveries grid the save touches, an unbuilt 038 grid around its inner grid, as StockOrderDetailsTests).
        private static FormStockOrderManager OpenOrder(BackEnd server)
        {
            var context = (StockOrderContext)typeof(StockOrderContext).GetConstructors(Private).Single().Invoke(new object[] { server.StockContext() });
            context.Order = new OrderDto { Id = 31, Number = "CO-31", CompanyId = 7, Status = OrderStatusValue.Pending };
            var form = (FormStockOrder)FormatterServices.GetUninitializedObject(typeof(FormStockOrder));
            var grid = (ElnoRa.SP_DataGridView)FormatterServices.GetUninitializedObject(typeof(ElnoRa.SP_DataGridView));
            typeof(ElnoRa.SP_DataGridView).GetField("dataGridView", Private).SetValue(grid, new ElnoRa.SP_DataGridViewX());
            typeof(ElnoRa.SP_DataGridView).GetField("editMode", Private).SetValue(grid, true);
            grid.btnApplyFilter = (ElnoRa.NormeLinGridView.Filters.BarFilterItem)FormatterServices.GetUninitializedObject(typeof(ElnoRa.NormeLinGridView.Filters.BarFilterItem));
            form.dgvDeliveryDetails = grid;
            var manager = (FormStockOrderManager)FormatterServices.GetUninitializedObject(typeof(FormStockOrderManager));
            SetField(manager, "form", form);
            SetField(manager, "Context", context);
            SetField(manager, "apiDorrevik", context.StockMgrApiCaller);
            SetField(manager, "viewModel", new OrderViewModel(context.Order));
            SetField(manager, "selectedCanceledDeliveries", new List<DeliveryViewModel>());
            return manager;
        }

        private static void Pick(FormStockOrders form, string selector, object value)
        {
            object control = typeof(FormStockOrders).GetField(selector, Private).GetValue(form);
            control.GetType().GetProperty("Value").SetValue(control, value);
        }

        private static object GetField(object target, string name)
        {
            Type type = target.GetType();
            while (type.GetField(name, Private) == null)
                type = type.BaseType;
            return type.GetField(name, Private).GetValue(target);
        }

        private static void SetField(object target, string name, object value)
        {
            Type type = target.GetType();
            while (type.GetField(name, Private) == null)
                type = type.BaseType;
            type.GetField(name, Private).SetValue(target, value);
        }

        // The back end: a listener on 127.0.0.1 at a free port answering the login and the given routes (null: 404);
        // it keeps each request's method, path and body (as PriceEnquiryTests).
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
