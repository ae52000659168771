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
using ElnoRa.Data.Alridex.Stock;
using Jalvavel.Forms.Plm.Stock;
using Jalvavel.Forms.Plm.Stock.Contexts;
using Jalvavel.Processes.Base.BackendApi;
using ZalneBex.Enums.Feedback;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class AutoStockOutputsTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The automatic stock outputs screen, bars tab: it asks the back end for the company's feedback bars with the
        // status its (hidden) selector holds, the designer's "to be checked", and shows one row a bar
        // (the screen's base window cannot be created here, as it asks user32 for the active window: the tab's load is
        // run on the manager alone).
        [Fact]
        public void Bars_tab_loads_the_company_bars_with_the_selected_status()
        {
            var requests = new List<string>();
            using (var server = new BackEnd(path => path.Contains("/stock/feedbackbarstocks")
                ? "[{\"FfcId\":21,\"Status\":108},{\"FfcId\":22,\"Status\":2}]" : "[]", requests))
            {
                var rows = Load(server, "GetOutputsDataSource").Cast<FeedbackBarStockViewModel>().ToList();

                Assert.Equal(new[] { 21, 22 }, rows.Select(r => r.ModelObject.FfcId));
            }
            string request = requests.Single(r => r.StartsWith("GET /api/sp/backend/stock/feedbackbarstocks"));
            Assert.Contains("companyId=7", request);
            Assert.Contains("feedbackBarStockStatusFilter=8", request); // ToBeChecked
        }

        // The back end answers 404 when no bar is waiting: the tab shows an empty list and no message.
        [Fact]
        public void No_bar_found_gives_an_empty_list()
        {
            var requests = new List<string>();
            using (var server = new BackEnd(path => path.Contains("/stock/feedbackbarstocks") ? null : "[]", requests))
            {
                Assert.Empty(Load(server, "GetToBeCheckedDataSource").Cast<object>());
            }
            Assert.Single(requests, r => r.StartsWith("GET /api/sp/backend/stock/feedbackbarstocks"));
        }

        // The manager of company 7 with its form's two status selectors as the designer sets them and the manager
        // turns them to multiple choice; runs the given tab's load.
        private static System.Collections.IEnumerable Load(BackEnd server, string load)
        {
            var manager = (FormAutoStockOutputsManager)FormatterServices.GetUninitializedObject(typeof(FormAutoStockOutputsManager));
            typeof(FormAutoStockOutputsManager).GetField("_stockContext", Private).SetValue(manager, server.StockContext());
            var form = (FormAutoStockOutputs)FormatterServices.GetUninitializedObject(typeof(FormAutoStockOutputs));
            form.feedbackBarStockToBeCheckedSelector = new FeedbackBarStockStatusSelector { MultiSelection = false, Value = FeedbackBarStockStatusFilter.NotProcessed };
            form.feedbackBarStockStatusSelector = new FeedbackBarStockStatusSelector { MultiSelection = false, Value = FeedbackBarStockStatusFilter.ToBeChecked };
            form.feedbackBarStockToBeCheckedSelector.MultiSelection = true;
            form.feedbackBarStockStatusSelector.MultiSelection = true;
            Field(manager.GetType(), "form").SetValue(manager, form);
            Field(manager.GetType(), "companyId").SetValue(manager, 7);
            return (System.Collections.IEnumerable)typeof(FormAutoStockOutputsManager).GetMethod(load, Private).Invoke(manager, null);
        }

        private static FieldInfo Field(Type type, string name)
        {
            for (; type != null; type = type.BaseType)
            {
                var field = type.GetField(name, Private | BindingFlags.DeclaredOnly);
                if (field != null)
                    return field;
            }
            throw new MissingFieldException(name);
        }

        // The back end: a listener on 127.0.0.1 at a free port answering the login and the given routes (null: 404);
        // it keeps each request's method and path.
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
                        lock (requests)
                            requests.Add(context.Request.HttpMethod + " " + path);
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
