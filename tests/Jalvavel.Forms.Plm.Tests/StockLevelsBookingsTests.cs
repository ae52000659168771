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
using Jalvavel.Processes.Base.BackendApi;
using Xunit;
using ZalneBex.Base;
using ZalneBex.ProjectManager;
using ZalneBex.Stock;

namespace Jalvavel.Forms.Plm.Tests
{
    public class StockLevelsBookingsTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The stock levels' bookings screen books, at the screen's date, only the lines that have a quantity and a project;
        // each booking is made from its stock level (article, place, length).
        [Fact]
        public void Level_bookings_are_saved_for_the_lines_with_a_quantity_and_a_project()
        {
            var requests = new List<string>();
            using (var server = new BackEnd(path => path.StartsWith("/api/sp/backend/stock/booking/savelist") || path.StartsWith("/api/sp/backend/conf/parameters") ? "[]" : null, requests))
            {
                var context = new StockLevelsBookingsContext(server.StockContext());
                var lines = StockLevelsBookingViewModelList.ToViewModelObjectList(new IStockLevelDto[]
                {
                    Level(5, 6000), Level(3, 4000), Level(2, 8000),
                });
                lines[0].QuantityToBook = 4;
                lines[0].Project = new ProjectDto { Id = 11 };
                lines[1].QuantityToBook = 3;
                lines[2].Project = new ProjectDto { Id = 12 };
                var manager = FormatterServices.GetUninitializedObject(typeof(FormStockLevelsBookingsManager));
                typeof(FormStockLevelsBookingsManager).GetField("_stockLevelsBookingsContext", Private).SetValue(manager, context);
                typeof(FormStockLevelsBookingsManager).GetField("_stockLevelsBookingsViewModel", Private).SetValue(manager, new StockLevelsBookingsViewModel { Datetime = new DateTime(2026, 3, 2) });
                typeof(FormStockLevelsBookingsManager).GetField("_stockLevelsBookingViewModelList", Private).SetValue(manager, lines);

                typeof(FormStockLevelsBookingsManager).GetMethod("Save", Private).Invoke(manager, null);

                string sent = requests.Single(r => r.StartsWith("POST /api/sp/backend/stock/booking/savelist "));
                var booking = Assert.Single(Newtonsoft.Json.Linq.JArray.Parse(sent.Substring(sent.IndexOf('['))));
                Assert.Equal(11, (int)booking["ProjectId"]);
                Assert.Equal(4.0, (double)booking["Quantity"]);
                Assert.Equal(3, (int)booking["StockArticleId"]);
                Assert.Equal(2, (int)booking["LocationId"]);
                Assert.Equal(6000.0, (double)booking["Length"]);
                Assert.Equal(7, (int)booking["CompanyId"]);
                Assert.Equal(new DateTime(2026, 3, 2), (DateTime)booking["BookingDateTime"]);
            }
        }

        // The screen lists the stock levels of the back end that match a picked level (here on its storage place, the
        // storage detail being asked) and have something available; each line starts selected, booking all of it.
        [Fact]
        public void Level_bookings_load_the_matching_available_levels()
        {
            const string levels = "[{\"AvailableQuantity\":4,\"StockArticle\":{\"Id\":3},\"Location\":{\"Id\":2},\"Tracking\":{\"Number\":\"T1\"}},"
                + "{\"AvailableQuantity\":0,\"StockArticle\":{\"Id\":3},\"Location\":{\"Id\":2},\"Tracking\":{\"Number\":\"T2\"}},"
                + "{\"AvailableQuantity\":3,\"StockArticle\":{\"Id\":3},\"Location\":{\"Id\":8},\"Tracking\":{\"Number\":\"T3\"}}]";
            var requests = new List<string>();
            using (var server = new BackEnd(path => path.StartsWith("/api/StockManagement/GetStockLevels") ? levels : path.StartsWith("/api/sp/backend/conf/parameters") ? "[]" : null, requests))
            {
                var picked = new Jalvavel.Forms.Plm.Stock.ViewModels.StockLevelViewModel(false, new StockLevelDto { StockArticle = new StockArticleDto { Id = 3 }, Location = new LocationDto { Id = 2 } });
                var context = new StockLevelsBookingsContext(server.StockContext()) { StockLevels = new List<Jalvavel.Forms.Plm.Stock.ViewModels.StockLevelViewModel> { picked }, HasStorageDetail = true };
                var manager = FormatterServices.GetUninitializedObject(typeof(FormStockLevelsBookingsManager));
                typeof(FormStockLevelsBookingsManager).GetField("_stockLevelsBookingsContext", Private).SetValue(manager, context);

                var lines = (StockLevelsBookingViewModelList)typeof(FormStockLevelsBookingsManager).GetMethod("BuildStockLevelsBookings", Private).Invoke(manager, null);

                var line = Assert.Single(lines);
                Assert.Equal("T1", line.TrackingNumber);
                Assert.Equal(4.0, line.QuantityToBook);
                Assert.True(line.Selected);
            }
        }

        // A line books at most its available quantity and never less than nothing; only the quantity and the selection can be
        // edited, and nothing at all in a read-only list.
        [Fact]
        public void Level_booking_line_keeps_its_quantity_within_the_available_one()
        {
            var lines = StockLevelsBookingViewModelList.ToViewModelObjectList(new IStockLevelDto[] { Level(5, 6000) });
            var line = lines[0];

            line.QuantityToBook = 5;
            line.QuantityToBook = 7;
            Assert.Equal(5.0, line.QuantityToBook);
            line.QuantityToBook = -1;
            Assert.Equal(5.0, line.QuantityToBook);
            Assert.False(line.IsReadOnlyProperty(nameof(StockLevelsBookingViewModel.QuantityToBook)));
            Assert.True(line.IsReadOnlyProperty(nameof(StockLevelsBookingViewModel.Project)));
            Assert.True(StockLevelsBookingViewModelList.ToViewModelObjectList(new IStockLevelDto[] { Level(5, 6000) }, true)[0].IsReadOnlyProperty(nameof(StockLevelsBookingViewModel.QuantityToBook)));
        }

        private static StockLevelDto Level(double available, double length)
        {
            return new StockLevelDto { AvailableQuantity = available, StockArticleId = 3, Length = length, Location = new LocationDto { Id = 2 } };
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
