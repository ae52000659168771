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
    public class PriceResponseAndInternalMovementTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The price response screen's automatic selection in the lowest-price mode (the combo's entry) sends the enquiry with
        // only the ticked lines whose detail is published (the lines the back-end service selects on).
        [Fact]
        public void Price_response_auto_selection_sends_the_ticked_published_lines()
        {
            var requests = new List<string>();
            using (var server = new BackEnd(path => path.StartsWith("/api/sp/backend/stock/priceresponses/autoselect") ? "\"SelectedPriceResponses updated\"" : path.StartsWith("/api/sp/backend/conf/parameters") ? "[]" : null, requests))
            {
                var context = (StockPriceEnquiryContext)typeof(StockPriceEnquiryContext).GetConstructors(Private).Single().Invoke(new object[] { server.StockContext() });
                context.PriceEnquiry = new PriceEnquiryDto { Id = 9 };
                var lines = new PriceResponseViewModelList();
                lines.Add(new PriceResponseViewModel(new PriceResponseDto { PriceEnquiryDetailId = 21, SupplierId = 5 }, new PriceEnquiryDetailDto { Id = 21, Status = PriceEnquiryDetailStatus.Published, StockArticle = new StockArticleDto() }, "S5") { Selected = true });
                lines.Add(new PriceResponseViewModel(new PriceResponseDto { PriceEnquiryDetailId = 22, SupplierId = 5 }, new PriceEnquiryDetailDto { Id = 22, Status = PriceEnquiryDetailStatus.InProgress, StockArticle = new StockArticleDto() }, "S5") { Selected = true });
                lines.Add(new PriceResponseViewModel(new PriceResponseDto { PriceEnquiryDetailId = 23, SupplierId = 5 }, new PriceEnquiryDetailDto { Id = 23, Status = PriceEnquiryDetailStatus.Published, StockArticle = new StockArticleDto() }, "S5"));

                var form = (FormStockPriceResponse)FormatterServices.GetUninitializedObject(typeof(FormStockPriceResponse));
                form.tsBtnSave = new DevComponents.DotNetBar.ButtonItem { Enabled = false };
                form.cbAutoSelect = new ValvoNia.UI.SpComboBox();
                // 038's SP_DataGridView is built, but bound in a form it stops at its filter menu (GenerateFilterMenu) and in
                // edit mode at its context-menu entries (created by no piece): an unbuilt one around a plain inner grid, as
                // AnalysisEmployeeHistoTests, keeps the test off those bodiless routines.
                form.dgvDetails = (ElnoRa.SP_DataGridView)FormatterServices.GetUninitializedObject(typeof(ElnoRa.SP_DataGridView));
                typeof(ElnoRa.SP_DataGridView).GetField("dataGridView", Private).SetValue(form.dgvDetails, new ElnoRa.SP_DataGridViewX());
                typeof(ElnoRa.SP_DataGridView).GetField("editMode", Private).SetValue(form.dgvDetails, true);
                var mode = Stock.TradCombos.PriceResponsesAutoSelectModeCollection.GetAll().Single(i => i.Value == (int)PriceResponsesAutoSelectMode.SelectLowestPrice);
                form.cbAutoSelect.Items.Add(mode);
                form.cbAutoSelect.SelectedItem = mode;
                var manager = FormatterServices.GetUninitializedObject(typeof(FormStockPriceResponseManager));
                SetForm(manager, form);
                typeof(FormStockPriceResponseManager).GetField("_backgroundWorker", Private).SetValue(manager, new BackgroundWorker());
                typeof(FormStockPriceResponseManager).GetField("_priceEnquiryContext", Private).SetValue(manager, context);
                typeof(FormStockPriceResponseManager).GetField("_priceResponseListBindingList", Private).SetValue(manager, lines);

                // After the selection the screen reloads its lines through the grid, which stops on the unbuilt grid's filter button.
                var reload = Assert.Throws<TargetInvocationException>(() => typeof(FormStockPriceResponseManager).GetMethod("TsBtnAutoSelect_Click", Private).Invoke(manager, new object[] { null, EventArgs.Empty }));
                Assert.IsType<NullReferenceException>(reload.InnerException);

                string sent = requests.Single(r => r.StartsWith("POST /api/sp/backend/stock/priceresponses/autoselect "));
                var body = Newtonsoft.Json.Linq.JObject.Parse(sent.Substring(sent.IndexOf('{')));
                Assert.Equal((int)PriceResponsesAutoSelectMode.SelectLowestPrice, (int)body["AutoSelectMode"]);
                Assert.Equal(new[] { 9 }, body["PriceEnquiryIdList"].Select(t => (int)t));
                Assert.Equal(new[] { 21 }, body["PriceEnquiryDetailIdList"].Select(t => (int)t));
            }
        }

        // The internal movement screen: a new moved quantity of a row whose whole stock is one booking carries that booking
        // with the moved quantity, read from the back end without asking the user, and clears the move-only-unbooked flag.
        [Fact]
        public void Internal_movement_quantity_carries_the_single_booking()
        {
            var requests = new List<string>();
            using (var server = new BackEnd(path => path.Contains("/booking?bookingId=31") ? "{\"Id\":31,\"Quantity\":10,\"NestingNumber\":12}" : path.StartsWith("/api/sp/backend/conf/parameters") ? "[]" : null, requests))
            {
                var context = (StockInternalMovementContext)typeof(StockInternalMovementContext).GetConstructors(Private).Single().Invoke(new object[] { server.StockContext() });
                var movement = new StockInternalMovementViewModel(new StockInternalMovementDto { OnlyMoveNonbooked = true }, new StockArticleDto(), new TrackingDto(), new LocationDto(), null)
                {
                    CurrentQuantity = 10,
                    BookedQuantity = 10,
                    UniqueBookingId = 31
                };
                movement.DestinationQuantity = 4;
                var movements = new StockInternalMovementViewModelList(false) { movement };
                var manager = FormatterServices.GetUninitializedObject(typeof(FormStockInternalMovementManager));
                typeof(FormStockInternalMovementManager).GetField("_context", Private).SetValue(manager, context);
                typeof(FormStockInternalMovementManager).GetField("_movements", Private).SetValue(manager, movements);

                var quantity = TypeDescriptor.GetProperties(typeof(StockInternalMovementViewModel))[nameof(StockInternalMovementViewModel.DestinationQuantity)];
                typeof(FormStockInternalMovementManager).GetMethod("OnMovementsListChanged", Private).Invoke(manager, new object[] { movements, new ListChangedEventArgs(ListChangedType.ItemChanged, 0, quantity) });

                Assert.Contains(requests, r => r.StartsWith("GET ") && r.Contains("/booking?bookingId=31"));
                Assert.False(movement.OnlyMoveNonbooked);
                var booking = Assert.Single(movement.BookingViewModelList);
                Assert.Equal(4, booking.ModelObject.DestinationQuantity);
                Assert.Equal(12, booking.NestingNumber);
                Assert.Equal(10, booking.CurrentQuantity);
            }
        }

        // Moving the whole stock carries no booking choice: the row's bookings are dropped and no booking is read.
        [Fact]
        public void Internal_movement_of_the_whole_stock_drops_the_bookings()
        {
            var requests = new List<string>();
            using (var server = new BackEnd(path => path.StartsWith("/api/sp/backend/conf/parameters") ? "[]" : null, requests))
            {
                var context = (StockInternalMovementContext)typeof(StockInternalMovementContext).GetConstructors(Private).Single().Invoke(new object[] { server.StockContext() });
                var movement = new StockInternalMovementViewModel(new StockInternalMovementDto(), new StockArticleDto(), new TrackingDto(), new LocationDto(), null)
                {
                    CurrentQuantity = 10,
                    BookedQuantity = 10,
                    UniqueBookingId = 31,
                    BookingViewModelList = new StockInternalMovementBookingViewModelList(false)
                };
                movement.DestinationQuantity = 10;
                var movements = new StockInternalMovementViewModelList(false) { movement };
                var manager = FormatterServices.GetUninitializedObject(typeof(FormStockInternalMovementManager));
                typeof(FormStockInternalMovementManager).GetField("_context", Private).SetValue(manager, context);
                typeof(FormStockInternalMovementManager).GetField("_movements", Private).SetValue(manager, movements);

                var quantity = TypeDescriptor.GetProperties(typeof(StockInternalMovementViewModel))[nameof(StockInternalMovementViewModel.DestinationQuantity)];
                typeof(FormStockInternalMovementManager).GetMethod("OnMovementsListChanged", Private).Invoke(manager, new object[] { movements, new ListChangedEventArgs(ListChangedType.ItemChanged, 0, quantity) });

                Assert.Null(movement.BookingViewModelList);
                Assert.DoesNotContain(requests, r => r.Contains("/booking?"));
            }
        }

        private static void SetForm(object manager, object form)
        {
            Type type = manager.GetType();
            while (type.GetField("form", Private) == null)
                type = type.BaseType;
            type.GetField("form", Private).SetValue(manager, form);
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
