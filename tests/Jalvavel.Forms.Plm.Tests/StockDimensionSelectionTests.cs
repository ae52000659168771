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
using ZalneBex.Feedback;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class StockDimensionSelectionTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The available-stock dialog, as the automatic outputs screen opens it on a feedback bar (its form's designer
        // stops at the form's own resources, which did not come: the grid's load is run on the manager alone): it asks the
        // back end for the stock of the bar's dimensions with the company's tolerance, a percentage (5 gives 0.05), when
        // the tolerance box is ticked.
        [Fact]
        public void Available_stock_is_asked_for_the_bar_dimensions_with_the_company_tolerance()
        {
            var requests = new List<string>();
            using (var server = new BackEnd(path =>
                path.Contains("/conf/parameters") ? "[{\"Name\":\"DimensionTolerance\",\"Value\":\"5\"}]" :
                path.Contains("/stocklevels/autooutputfix") ? "[{\"TrackingId\":11,\"StockQuantity\":2,\"Length\":6000}]" : "[]", requests))
            {
                var rows = Load(server, true);

                Assert.Equal(11, rows.Cast<StockLevelViewModel>().Single().ModelObject.TrackingId);
            }
            string request = requests.Single(r => r.StartsWith("PATCH /api/sp/backend/stock/stocklevels/autooutputfix "));
            Assert.Contains("\"Tolerance\":0.05", request);
            Assert.Contains("\"Length\":6000", request);
            Assert.Contains("\"MaterialId\":3", request);
        }

        // The back end answers 404 when no stock fits: the dialog shows an empty list and no message.
        [Fact]
        public void No_stock_found_gives_an_empty_list()
        {
            var requests = new List<string>();
            using (var server = new BackEnd(path => path.Contains("/stocklevels/autooutputfix") ? null : "[]", requests))
            {
                Assert.Empty(Load(server, false).Cast<object>());
            }
            string request = requests.Single(r => r.StartsWith("PATCH /api/sp/backend/stock/stocklevels/autooutputfix "));
            Assert.Contains("\"Tolerance\":null", request);
        }

        // The manager on a feedback bar of material 3, profile 4, 6 m long, with its form's filter boxes (none chosen).
        private static System.Collections.IEnumerable Load(BackEnd server, bool tolerance)
        {
            var context = new FeedbackBarStockContext(server.StockContext())
            {
                FeedbackBarStockViewModel = new FeedbackBarStockViewModel(false, new FeedbackBarStockDto { MaterialId = 3, ProfileId = 4, Length = 6000 }),
            };
            var manager = (FormStockDimensionSelectionManager)FormatterServices.GetUninitializedObject(typeof(FormStockDimensionSelectionManager));
            typeof(FormStockDimensionSelectionManager).GetField("_stockContext", Private).SetValue(manager, context);
            typeof(FormStockDimensionSelectionManager).GetField("_feedbackBarStockViewModel", Private).SetValue(manager, context.FeedbackBarStockViewModel);
            var form = (FormStockDimensionSelection)FormatterServices.GetUninitializedObject(typeof(FormStockDimensionSelection));
            form.stbcLocation = new ElnoRa.SelectTextBox.SelectTextBoxControl();
            form.stbcContract = new ElnoRa.SelectTextBox.SelectTextBoxControl();
            form.stbcProject = new ElnoRa.SelectTextBox.SelectTextBoxControl();
            form.chkTolerance = new DevComponents.DotNetBar.CheckBoxItem { Checked = tolerance };
            typeof(FormStockDimensionSelectionManager).BaseType.BaseType.GetField("form", Private).SetValue(manager, form);
            return (System.Collections.IEnumerable)typeof(FormStockDimensionSelectionManager).GetMethod("FillStockByFilter", Private).Invoke(manager, null);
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
