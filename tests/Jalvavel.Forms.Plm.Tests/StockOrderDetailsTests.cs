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
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;

namespace Jalvavel.Forms.Plm.Tests
{
    public class StockOrderDetailsTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The order lines list as the order screen holds it (new FormStockOrderDetailsManager(context, this)): saving sends
        // the lines to the back end (177's orderdetails/save route); a new line takes the id the back end gives it, and the
        // order's totals are the weights and amounts the back end returns, not those typed.
        [Fact]
        public void Saved_order_lines_take_the_back_end_ids_and_give_the_order_its_totals()
        {
            var requests = new List<string>();
            string saved = "[{\"Id\":101,\"OrderDetailNumber\":1,\"Weight\":12.5,\"Amount\":40},{\"Id\":5,\"OrderDetailNumber\":-2,\"Weight\":7.5,\"Amount\":60}]";
            using (var server = new BackEnd(path => path.StartsWith("/api/sp/backend/stock/orderdetails/save") ? saved : Common(path), requests))
            {
                var totals = new Totals();
                var manager = Open(server, totals);
                var lines = new OrderDetailViewModelList(false, ValvoNia.Base.Enums.Unite.Mm, false)
                {
                    new OrderDetailViewModel(false, new OrderDetailDto { Id = 0, OrderId = 31, OrderDetailNumber = 1, Weight = 1, Amount = 1 }, ValvoNia.Base.Enums.Unite.Mm),
                    new OrderDetailViewModel(false, new OrderDetailDto { Id = 5, OrderId = 31, OrderDetailNumber = 2, Weight = 1, Amount = 1 }, ValvoNia.Base.Enums.Unite.Mm),
                };
                SetField(manager, "_orderDetailViewModelList", lines);

                Save(manager);

                Assert.Contains(requests, r => r.StartsWith("POST /api/sp/backend/stock/orderdetails/save") && r.Contains("companyId=7") && r.Contains("orderId=31"));
                Assert.Equal(101, lines[0].Id);
                Assert.Equal(5, lines[1].Id);
                Assert.Equal(20.0, totals.Weight);
                Assert.Equal(100.0, totals.Amount);
                Assert.Equal(2, lines.InitialItemCount);
            }
        }

        // A line that the back end's answer does not hold (here line 2) does not stop the save: the other lines take
        // their ids and the line keeps its own weight and amount in the order's totals.
        [Fact]
        public void Order_line_missing_from_the_back_end_answer_keeps_its_own_totals()
        {
            var requests = new List<string>();
            string saved = "[{\"Id\":101,\"OrderDetailNumber\":1,\"Weight\":12.5,\"Amount\":40}]";
            using (var server = new BackEnd(path => path.StartsWith("/api/sp/backend/stock/orderdetails/save") ? saved : Common(path), requests))
            {
                var totals = new Totals();
                var manager = Open(server, totals);
                var lines = new OrderDetailViewModelList(false, ValvoNia.Base.Enums.Unite.Mm, false)
                {
                    new OrderDetailViewModel(false, new OrderDetailDto { Id = 0, OrderId = 31, OrderDetailNumber = 1, Weight = 1, Amount = 1 }, ValvoNia.Base.Enums.Unite.Mm),
                    new OrderDetailViewModel(false, new OrderDetailDto { Id = 5, OrderId = 31, OrderDetailNumber = 2, Weight = 3, Amount = 4 }, ValvoNia.Base.Enums.Unite.Mm),
                };
                SetField(manager, "_orderDetailViewModelList", lines);

                Save(manager);

                Assert.Equal(101, lines[0].Id);
                Assert.Equal(15.5, totals.Weight);
                Assert.Equal(44.0, totals.Amount);
            }
        }

        // In clearing mode only the selected lines are sent to the back end (orderdetails/clear); when it reports the order
        // cleared, the order takes the closed status and the order screen is asked to refresh from its lines (the lines
        // are then reloaded).
        [Fact]
        public void Clearing_the_selected_lines_closes_the_order_the_back_end_reports_cleared()
        {
            var requests = new List<string>();
            using (var server = new BackEnd(path => path.StartsWith("/api/sp/backend/stock/orderdetails/clear") ? "{\"OrderCleared\":true,\"OrderDetailsCleared\":[5]}" : Common(path), requests))
            {
                var totals = new Totals();
                var manager = Open(server, totals);
                var lines = new OrderDetailViewModelList(false, ValvoNia.Base.Enums.Unite.Mm, false)
                {
                    new OrderDetailViewModel(false, new OrderDetailDto { Id = 5, OrderId = 31, OrderDetailNumber = 1 }, ValvoNia.Base.Enums.Unite.Mm) { Selected = true },
                    new OrderDetailViewModel(false, new OrderDetailDto { Id = 6, OrderId = 31, OrderDetailNumber = 2 }, ValvoNia.Base.Enums.Unite.Mm),
                };
                SetField(manager, "_orderDetailViewModelList", lines);
                SetField(manager, "_isClearable", true);
                var context = (StockOrderContext)typeof(FormStockOrderDetailsBaseManager).GetField("_stockOrderContext", Private).GetValue(manager);

                Save(manager);

                string clear = requests.Single(r => r.StartsWith("PATCH /api/sp/backend/stock/orderdetails/clear"));
                Assert.Contains("orderId=31", clear);
                Assert.EndsWith("[5]", clear);
                Assert.Equal(OrderStatusValue.Closed, context.Order.Status);
                Assert.True(totals.Refreshed);
            }
        }

        // The routes every opening reads: the company parameters (none set) and the order's lines (none).
        private static string Common(string path)
        {
            if (path.StartsWith("/api/sp/backend/conf/parameters")) return "[]";
            if (path.StartsWith("/api/sp/backend/stock/order?")) return "{\"Id\":31,\"Number\":\"CO-31\",\"CompanyId\":7,\"Details\":[]}";
            return null;
        }

        // The manager as the order screen holds it, on an open order 31 of company 7 (its form derives from 143's FormStandard,
        // which cannot be created here: the manager and its form are built uninitialized, the form holding the controls
        // the save touches and an unbuilt 038 grid around its inner grid, as BuildViewColumnsTests, with an unbuilt filter button).
        private static FormStockOrderDetailsManager Open(BackEnd server, Totals totals)
        {
            var context = (StockOrderContext)typeof(StockOrderContext).GetConstructors(Private).Single().Invoke(new object[] { server.StockContext() });
            context.Order = new OrderDto { Id = 31, Number = "CO-31", CompanyId = 7, Status = OrderStatusValue.Pending };
            var form = (FormStockOrderDetails)FormatterServices.GetUninitializedObject(typeof(FormStockOrderDetails));
            var grid = (ElnoRa.SP_DataGridView)FormatterServices.GetUninitializedObject(typeof(ElnoRa.SP_DataGridView));
            typeof(ElnoRa.SP_DataGridView).GetField("dataGridView", Private).SetValue(grid, new ElnoRa.SP_DataGridViewX());
            typeof(ElnoRa.SP_DataGridView).GetField("editMode", Private).SetValue(grid, true);
            grid.btnApplyFilter = (ElnoRa.NormeLinGridView.Filters.BarFilterItem)FormatterServices.GetUninitializedObject(typeof(ElnoRa.NormeLinGridView.Filters.BarFilterItem));
            form.dgvDetails = grid;
            form.lblEmployee = new DevComponents.DotNetBar.LabelX();
            form.stbcEmployee = new ElnoRa.SelectTextBox.SelectTextBoxControl();
            form.ilCheckBoxImages = new System.Windows.Forms.ImageList();
            var manager = (FormStockOrderDetailsManager)FormatterServices.GetUninitializedObject(typeof(FormStockOrderDetailsManager));
            SetField(manager, "form", form);
            SetField(manager, "_stockOrderContext", context);
            SetField(manager, "_orderId", 31);
            SetField(manager, "_ordertotalsUpdate", totals);
            SetField(manager, "_backendApiCaller", context.StockMgrApiCaller);
            return manager;
        }

        // The save; once done it puts the grid back in its standard mode (new lines and deletions allowed, lines movable).
        private static void Save(FormStockOrderDetailsManager manager)
        {
            typeof(FormStockOrderDetailsBaseManager).GetMethod("DoSave", Private).Invoke(manager, null);
        }

        private static void SetField(object target, string name, object value)
        {
            Type type = target.GetType();
            while (type.GetField(name, Private) == null)
                type = type.BaseType;
            type.GetField(name, Private).SetValue(target, value);
        }

        // The order screen's side: what the lines list pushes to the order.
        private sealed class Totals : IOrderTotalsUpdate
        {
            public double Weight;
            public double Amount;
            public bool Refreshed;
            public void UpdateTotalWeight(double totalWeight) => Weight = totalWeight;
            public void UpdateTotalAmount(double totalAmount) => Amount = totalAmount;
            public void RefreshOrderFromDetails() => Refreshed = true;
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
