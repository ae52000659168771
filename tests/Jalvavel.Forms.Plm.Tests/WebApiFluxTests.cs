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
using ElnoRa;
using Jalvavel.Forms.Plm.Stock.Contexts;
using Jalvavel.Forms.Plm.Stock.ViewModels;
using Jalvavel.Forms.Plm.WebApiFlux;
using Jalvavel.Processes.Base.BackendApi;
using Xunit;
using ZalneBex.Base;
using ZalneBex.Enums.EntryPointCaller;
using ZalneBex.Enums.LinkWebData;

namespace Jalvavel.Forms.Plm.Tests
{
    public class WebApiFluxTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The web-API flows screen on the stock back end (its window, a FormStandardForApi, asks user32 for the active
        // window when made, which Mono does not serve, so its grid's load handler runs on the manager alone): it asks the
        // back end for the flows of the filter's dates, type, view and text, and lists them, each flow dated by its send
        // time when it was sent and named after the user who sent it (else who made it; an unknown user by its id).
        [Fact]
        public void Flows_screen_lists_the_back_end_flows_of_its_filter()
        {
            const string flows = "[" +
                "{\"Id\":5,\"Action\":2,\"UsrId\":3,\"ActionDate\":\"2026-12-01T10:00:00\",\"ResponseStatus\":500}," +
                "{\"Id\":6,\"Action\":2,\"UsrId\":3,\"UsrIdSend\":9,\"ActionDate\":\"2026-12-01T11:00:00\",\"DateSend\":\"2026-12-02T08:00:00\",\"ResponseStatus\":200,\"Status\":1}]";
            var requests = new List<string>();
            using (var server = new BackEnd(path => path.StartsWith("/api/sp/backend/linkwebapi/getwebdatalist") ? flows : null, requests))
            {
                var manager = Manager(server);
                Set(manager, "usersDtoList", new List<IUserDto> { new UserDto { Id = 3, Name = "Ann" } });
                Set(manager, "fluxDateFrom", new DateTime(2026, 12, 1));
                Set(manager, "fluxDateTo", new DateTime(2026, 12, 3));
                Set(manager, "fluxType", LinkWDataAction.Order);
                Set(manager, "fluxView", LinkWDataFluxShow.Error);
                Set(manager, "fluxTextFilter", "PO-1");

                var loading = new LoadingDataAutoEventArgs(null, null);
                Run(manager, "dgvFluxList_LoadingDataAuto", loading);

                var list = Assert.IsType<LinkWebApiViewDataList>(loading.DataSource).ToList();
                Assert.Equal(new[] { 5, 6 }, list.Select(f => f.Id));
                Assert.Equal(new[] { "Ann", "9" }, list.Select(f => f.FluxOperator));
                Assert.Equal(new[] { new DateTime(2026, 12, 1, 10, 0, 0), new DateTime(2026, 12, 2, 8, 0, 0) }, list.Select(f => f.FluxDate));
                Assert.Equal(new[] { "InternalServerError", "OK" }, list.Select(f => f.FluxResponseStatus));
                string sent = requests.Single(r => r.StartsWith("GET /api/sp/backend/linkwebapi/getwebdatalist"));
                Assert.Contains("startDate=2026-12-01T00%3A00%3A00", sent);
                Assert.Contains("endDate=2026-12-03T00%3A00%3A00", sent);
                Assert.Contains("linkWDataAction=" + (int)LinkWDataAction.Order, sent);
                Assert.Contains("linkWDataFluxShow=" + (int)LinkWDataFluxShow.Error, sent);
                Assert.Contains("inTextFilter=PO-1", sent);
            }
        }

        // A filter that no flow matches (the back end answers 404) gives the grid an empty list, with no message.
        [Fact]
        public void Flows_screen_shows_an_empty_list_when_no_flow_matches()
        {
            using (var server = new BackEnd(path => null, new List<string>()))
            {
                var manager = Manager(server);
                var loading = new LoadingDataAutoEventArgs(null, null);

                Run(manager, "dgvFluxList_LoadingDataAuto", loading);

                Assert.Empty(Assert.IsType<LinkWebApiViewDataList>(loading.DataSource));
            }
        }

        // An edited flow is sent to the back end to be saved; when the back end refuses it, the flow keeps its edits
        // (its undo information), so the screen stays in its changed state.
        [Fact]
        public void Flows_screen_keeps_the_edits_of_a_flow_the_back_end_refuses_to_save()
        {
            var requests = new List<string>();
            using (var server = new BackEnd(path => null, requests))
            {
                var manager = Manager(server);
                var flow = new LinkWebApiViewModel(new LinkWebDataDto { Id = 5, Response = "old" }, null);
                flow.Response = "fixed";
                Set(manager, "linkWebViewModelCanceled", flow);

                var result = (Jalvavel.Processes.Api.Model.ViewModels.SaveResult)typeof(FormWebApiFluxManager).GetMethod("DoSave", Private).Invoke(manager, null);

                Assert.Equal(5, result.NewId);
                Assert.True(flow.HasUndoInfoStored());
                string sent = requests.Single(r => r.StartsWith("POST /api/sp/backend/linkwebapi/savewebdata"));
                Assert.Contains("\"Response\":\"fixed\"", sent);
            }
        }

        // A resent call goes through the stock back end's entry point when the screen runs on it, and comes back with
        // the back end's answer.
        [Fact]
        public void Resent_call_goes_through_the_back_end_entry_point()
        {
            var requests = new List<string>();
            using (var server = new BackEnd(path => path.StartsWith("/api/sp/backend/EntryPointCaller/execwebapicall") ? "{\"PcName\":\"erp\",\"ResponseStatus\":200,\"Response\":{\"RawData\":\"done\",\"MediaType\":1}}" : null, requests))
            {
                var manager = Manager(server);
                var call = new EntryPointCallerResultDataDto { PcName = "erp", UrlName = "api/orders", AuthMethod = AuthMethod.Basic, CallType = CallType.Post };

                var answer = (IEntryPointCallerResultDataDto)typeof(FormWebApiFluxManager).GetMethod("ExecWebApiCall", Private).Invoke(manager, new object[] { call });

                Assert.Equal(200, answer.ResponseStatus);
                Assert.Equal("done", answer.Response.RawData);
                string sent = requests.Single(r => r.StartsWith("POST /api/sp/backend/EntryPointCaller/execwebapicall"));
                Assert.Contains("\"UrlName\":\"api/orders\"", sent);
            }
        }

        // Without the back end, a call with no authentication is not made: the screen gets back a copy of the call as it was.
        [Fact]
        public void Call_without_authentication_is_not_made()
        {
            var manager = FormatterServices.GetUninitializedObject(typeof(FormWebApiFluxManager));
            var call = new EntryPointCallerResultDataDto { PcName = "erp", AuthMethod = AuthMethod.None, ResponseStatus = 0 };

            var answer = (EntryPointCallerResultDataDto)typeof(FormWebApiFluxManager).GetMethod("ExecWebApiCall", Private).Invoke(manager, new object[] { call });

            Assert.NotSame(call, answer);
            Assert.Equal("erp", answer.PcName);
            Assert.Equal(0, answer.ResponseStatus);
            Assert.Null(answer.Exception);
        }

        // A manager not opened (no window), on the back end's stock context, as its constructor sets it when the
        // supplies management feature is on.
        private static FormWebApiFluxManager Manager(BackEnd server)
        {
            var manager = (FormWebApiFluxManager)FormatterServices.GetUninitializedObject(typeof(FormWebApiFluxManager));
            Set(manager, "_context", new StockArticleContext(server.StockContext()));
            return manager;
        }

        private static void Set(object manager, string field, object value)
        {
            typeof(FormWebApiFluxManager).GetField(field, Private).SetValue(manager, value);
        }

        private static void Run(object manager, string method, EventArgs e)
        {
            typeof(FormWebApiFluxManager).GetMethod(method, Private).Invoke(manager, new object[] { null, e });
        }

        // The back end: a listener on 127.0.0.1 at a free port answering the login, the parameters (none) and the given routes (null: 404);
        // it keeps each request's method, path and body (as StockCertificatesTests).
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
                        string text = path.StartsWith("/api/Login") ? "{\"access_token\":\"t\",\"expires_in\":3600}" : path.StartsWith("/api/sp/backend/conf/parameters") ? "[]" : answer(path);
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
