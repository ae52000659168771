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
using System.Windows.Forms;
using ElnoRa;
using Jalvavel.Forms.Plm.Stock;
using Jalvavel.Forms.Plm.Stock.Contexts;
using Jalvavel.Forms.Plm.Stock.ViewModels;
using Jalvavel.Processes.Base.BackendApi;
using ZalneBex.Ship;
using ZalneBex.Stock;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class DestockAndDeliveryLineTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The shipping destock control, as the destock screen starts it (Initialize on a ShippingProductDestockContext; its
        // designer stops where its grid, an SP_DataGridView, shows its tool bar: 038's SP_DataGridView.auy, no body, so
        // the grid's load and completion handlers are run on the control alone): it asks the back end for the lines to
        // destock, sets aside a whole shipment with a line that has no stock article, and hands back for destocking only
        // the lines whose proposed bookings add up to their quantity to ship.
        [Fact]
        public void Destock_control_keeps_complete_lines_and_sets_aside_shipments_without_stock_article()
        {
            const string lines = "[" +
                "{\"ShipmentId\":5,\"ShipmentDetailId\":50,\"ProductId\":1,\"StockArticleId\":9,\"QuantityToShip\":3," +
                "\"StockLevelBookingToDestockList\":[{\"TrackingId\":11,\"LocationId\":2,\"StockQuantity\":3}]}," +
                "{\"ShipmentId\":6,\"ShipmentDetailId\":60,\"ProductId\":1,\"StockArticleId\":9,\"QuantityToShip\":4," +
                "\"StockLevelBookingToDestockList\":[{\"TrackingId\":12,\"LocationId\":2,\"StockQuantity\":1}]}," +
                "{\"ShipmentId\":7,\"ShipmentDetailId\":70,\"ProductId\":2,\"StockArticleId\":9,\"QuantityToShip\":1}," +
                "{\"ShipmentId\":7,\"ShipmentDetailId\":71,\"ProductId\":3,\"QuantityToShip\":1}]";
            var requests = new List<string>();
            using (var server = new BackEnd(path => path.Contains("/ship/shippingproducttodestock") ? lines : "[]", requests))
            {
                var context = new ShippingProductDestockContext(server.StockContext()) { ShipmentToDestockList = new HashSet<int> { 5, 6, 7 } };
                var control = (ShippingProductDestockControl)FormatterServices.GetUninitializedObject(typeof(ShippingProductDestockControl));
                typeof(ShippingProductDestockControl).GetField("stockShippingProductContext", Private).SetValue(control, context);
                control.bsShippingProducts = new BindingSource();
                var loading = new LoadingDataAutoEventArgs(null, null);
                Run(control, "dgvShippingProducts_LoadingDataAuto", loading);
                Run(control, "dgvShippingProducts_LoadDataAutoCompleted", new LoadDataAutoCompletedEventArgs(null, null, loading.DataSource, null));

                Assert.Equal(2, control.GetShippingProductCount());
                IShippingProductToDestockDto destock = Assert.Single(control.GetValidShippingProductToDestock());
                Assert.Equal(5, destock.ShipmentId);
                Assert.Equal(50, destock.ShipmentDetailId);
                Assert.Equal(11, destock.StockLevelBookingList.Single().TrackingId);
                Assert.Equal(3, destock.StockLevelBookingList.Single().Quantity);
            }
            Assert.Contains("PATCH /api/sp/backend/ship/shippingproducttodestock", requests);
        }

        // The destock selection dialog, as the destock control opens it for a line (its form's designer stops where its
        // SP_DataGridView shows its tool bar, 038's auy, no body: the grid's load is run on the manager alone): the stock
        // of the line's article comes from the back end, less what the other lines of the same product already take from
        // the same tracking and location; a stock they take entirely is not offered.
        [Fact]
        public void Destock_selection_offers_the_stock_left_after_the_other_lines_selections()
        {
            const string stock = "[{\"TrackingId\":11,\"LocationId\":2,\"StockQuantity\":5},{\"TrackingId\":12,\"LocationId\":2,\"StockQuantity\":2}]";
            var requests = new List<string>();
            using (var server = new BackEnd(path => path.Contains("/stock/shippingproductstock") ? stock : "[]", requests))
            {
                var context = new ShippingProductDestockContext(server.StockContext())
                {
                    ShippingProductViewModel = new ShippingProductDestockViewModel(new ShippingProductDto { ShipmentId = 5, StockArticleId = 9, QuantityToShip = 3, PreparedDateTime = new DateTime(2026, 12, 1) }),
                    OtherSelectedStockLevelBookingViewModelList = new List<ShippingProductStockLevelBookingViewModel>
                    {
                        new ShippingProductStockLevelBookingViewModel(new StockLevelDto { TrackingId = 11, LocationId = 2 }) { SelectedQuantity = 2 },
                        new ShippingProductStockLevelBookingViewModel(new StockLevelDto { TrackingId = 12, LocationId = 2 }) { SelectedQuantity = 2 },
                    },
                };
                var manager = (FormShippingProductDestockSelectionManager)FormatterServices.GetUninitializedObject(typeof(FormShippingProductDestockSelectionManager));
                typeof(FormShippingProductDestockSelectionManager).GetField("_shippingProductDestockContext", Private).SetValue(manager, context);
                // Its form with the three filter boxes the load reads (none chosen).
                var form = (FormShippingProductDestockSelection)FormatterServices.GetUninitializedObject(typeof(FormShippingProductDestockSelection));
                form.stbcFilterLocation = new ElnoRa.SelectTextBox.SelectTextBoxControl();
                form.stbcFilterContract = new ElnoRa.SelectTextBox.SelectTextBoxControl();
                form.stbcFilterProject = new ElnoRa.SelectTextBox.SelectTextBoxControl();
                typeof(FormShippingProductDestockSelectionManager).BaseType.BaseType.GetField("form", Private).SetValue(manager, form);
                var offered = ((System.Collections.IEnumerable)typeof(FormShippingProductDestockSelectionManager).GetMethod("GetStockData", Private).Invoke(manager, null))
                    .Cast<ShippingProductStockLevelBookingViewModel>().ToList();

                Assert.Equal(new[] { 11 }, offered.Select(o => o.ModelObject.TrackingId));
                Assert.Equal(3, offered[0].AvailableQuantity);
            }
            Assert.Contains("PATCH /api/sp/backend/stock/shippingproductstock", requests);
        }

        // The delivery line edit (FormStockDeliveryDetailEditManager, which the delivery screen opens; its form holds
        // DotNetBar inputs built by 038's controls, so the manager is run alone): with valuation on, a line with a
        // product and neither price nor unit asks the back end what the order's supplier charges and takes the price it
        // suggests (the price and the unit are taken apart: a suggestion without a unit leaves the unit unset).
        [Fact]
        public void Delivery_line_takes_the_price_and_unit_the_supplier_suggests()
        {
            var requests = new List<string>();
            using (var server = new BackEnd(path =>
                path.Contains("/conf/parameters") ? "[{\"Name\":\"ValuationEnabled\",\"Value\":\"1\"}]" :
                path.Contains("/orderdetails/suggestpriceunit") ? "{\"Price\":12.5}" : "[]", requests))
            {
                var context = (StockDeliveryContext)typeof(StockDeliveryContext).GetConstructors(Private).Single()
                    .Invoke(new object[] { server.StockContext() });
                context.Order = new OrderDto { SupplierId = 4 };
                var line = new DeliveryDetailViewModel(true, new DeliveryDetailDto { StockArticle = new StockArticleDto() }, ValvoNia.Base.Enums.Unite.Mm)
                {
                    Product = new ProductViewModel(new ZalneBex.Base.ProductDto { Id = 8 }),
                };
                var manager = (FormStockDeliveryDetailEditManager)FormatterServices.GetUninitializedObject(typeof(FormStockDeliveryDetailEditManager));
                typeof(FormStockDeliveryDetailEditManager).GetField("_stockDeliveryContext", Private).SetValue(manager, context);
                typeof(FormStockDeliveryDetailEditManager).GetField("_deliveryDetailViewModel", Private).SetValue(manager, line);
                typeof(FormStockDeliveryDetailEditManager).GetMethod("mPriceUnit_Compute", Private).Invoke(manager, null);

                Assert.Equal(12.5, line.DeliveredPrice);
                Assert.Null(line.UnitId);
            }
            Assert.Contains("GET /api/sp/backend/stock/orderdetails/suggestpriceunit?supplierId=4&profileId=-1&materialId=-1&treatmentId=-1&productId=8", requests);
        }

        private static void Run(object target, string handler, EventArgs e)
        {
            target.GetType().GetMethod(handler, Private).Invoke(target, new object[] { null, e });
        }

        // The back end: a listener on 127.0.0.1 at a free port answering the login and the given routes.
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
                        using (var reader = new StreamReader(context.Request.InputStream))
                            reader.ReadToEnd();
                        lock (requests)
                            requests.Add(context.Request.HttpMethod + " " + path);
                        var bytes = Encoding.UTF8.GetBytes(path.StartsWith("/api/Login") ? "{\"access_token\":\"t\",\"expires_in\":3600}" : answer(path));
                        context.Response.StatusCode = 200;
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
