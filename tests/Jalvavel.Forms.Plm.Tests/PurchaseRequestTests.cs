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
using DevComponents.DotNetBar;
using ElnoRa;
using Jalvavel.Forms.Plm.Stock;
using Jalvavel.Forms.Plm.Stock.Contexts;
using Jalvavel.Forms.Plm.Stock.ViewModels;
using Jalvavel.Processes.Base.BackendApi;
using Xunit;
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;

namespace Jalvavel.Forms.Plm.Tests
{
    public class PurchaseRequestTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The purchase request screen saves the request with the status the user set as its one new history entry; when the
        // status was left alone, no status entry is sent (the history stays as the back end holds it).
        [Fact]
        public void Purchase_request_save_sends_only_a_changed_status()
        {
            var requests = new List<string>();
            using (var server = new BackEnd(path => path.StartsWith("/api/sp/backend/stock/purchaserequest/save") ? "{\"Id\":3,\"Number\":\"PR-3\"}" : path.StartsWith("/api/sp/backend/conf/parameters") ? "[]" : null, requests))
            {
                var manager = FormatterServices.GetUninitializedObject(typeof(FormStockPurchaseRequestManager));
                typeof(FormStockPurchaseRequestManager).GetField("_stockMgrApiCaller", Private).SetValue(manager, server.StockContext().StockMgrApiCaller);
                typeof(FormStockPurchaseRequestManager).GetField("_pr", Private).SetValue(manager, new PurchaseRequestViewModel(new PurchaseRequestDto { Id = 3, Number = "PR-3", Status = PurchaseRequestStatusValue.Pending }));
                var status = new PurchaseRequestStatusViewModel(new PurchaseRequestStatusDto { PurchaseRequestId = 3, Status = PurchaseRequestStatusValue.Validated }) { IsStatusChanged = true };
                typeof(FormStockPurchaseRequestManager).GetField("_prStatus", Private).SetValue(manager, status);
                MethodInfo save = typeof(FormStockPurchaseRequestManager).GetMethod("_Save", Private);

                var result = (Jalvavel.Processes.Api.Model.ViewModels.SaveResult)save.Invoke(manager, null);
                status.IsStatusChanged = false;
                save.Invoke(manager, null);

                var sent = requests.Where(r => r.StartsWith("POST /api/sp/backend/stock/purchaserequest/save")).Select(r => Newtonsoft.Json.Linq.JObject.Parse(r.Substring(r.IndexOf('{')))).ToList();
                Assert.Equal(2, sent.Count);
                Assert.Equal((int)PurchaseRequestStatusValue.Validated, (int)sent[0]["Status"]);
                Assert.Equal(new[] { (int)PurchaseRequestStatusValue.Validated }, sent[0]["Statuses"].Select(s => (int)s["Status"]));
                Assert.Empty(sent[1]["Statuses"]);
                Assert.Equal(3, result.NewId);
            }
        }

        // The lines list saves the request's lines and gives each new line (no id yet) the id the back end saved it under,
        // matched by its line number; the saved count becomes the list's stored count.
        [Fact]
        public void Purchase_request_lines_save_gives_the_new_lines_their_saved_ids()
        {
            var requests = new List<string>();
            using (var server = new BackEnd(path => path.StartsWith("/api/sp/backend/stock/purchaserequestdetails/save") ? "[{\"Id\":5,\"PurchaseRequestDetailNumber\":1},{\"Id\":9,\"PurchaseRequestDetailNumber\":2}]" : path.StartsWith("/api/sp/backend/conf/parameters") ? "[]" : null, requests))
            {
                var lines = PurchaseRequestDetailViewModelList.ToViewModelObjectList(3, new IPurchaseRequestDetailDto[]
                {
                    new PurchaseRequestDetailDto { Id = 5, PurchaseRequestId = 3, PurchaseRequestDetailNumber = 1, Quantity = 2 },
                    new PurchaseRequestDetailDto { Id = 0, PurchaseRequestId = 3, PurchaseRequestDetailNumber = 2, Quantity = 4 },
                }, new ValvoNia.Base.Function(), ValvoNia.Base.Enums.Unite.Mm);
                var manager = FormatterServices.GetUninitializedObject(typeof(FormStockPurchaseRequestDetailsManager));
                Type baseType = typeof(FormStockPurchaseRequestDetailsBaseManager);
                baseType.GetField("_stockPurchaseRequestContext", Private).SetValue(manager, new StockPurchaseRequestContext(server.StockContext()));
                baseType.GetField("_purchaseRequestId", Private).SetValue(manager, 3);
                baseType.GetField("_bradavan", Private).SetValue(manager, lines);

                bool saved = (bool)baseType.GetMethod("DoSave", Private).Invoke(manager, null);

                Assert.True(saved);
                Assert.Equal(new[] { 5, 9 }, lines.Select(l => l.Id));
                Assert.Equal(2, lines.InitialItemCount);
                string sent = requests.Single(r => r.StartsWith("POST /api/sp/backend/stock/purchaserequestdetails/save?purchaseRequestId=3"));
                Assert.Equal(2, Newtonsoft.Json.Linq.JArray.Parse(sent.Substring(sent.IndexOf('['))).Count);
            }
        }

        // The line edit dialog: ignoring a production change that deleted the line gives the line back the quantity it had
        // before the change and puts the quantity's minimum back to one (a deleted line may go down to zero).
        [Fact]
        public void Ignoring_a_deleted_line_change_restores_its_quantity_and_minimum()
        {
            var line = new PurchaseRequestDetailViewModel(new PurchaseRequestDetailDto { Quantity = 0, PreviousQuantity = 8, ProductionChange = PurchaseRequestDetailProductionChange.Deleted }, ValvoNia.Base.Enums.Unite.Mm);
            var form = (FormStockPurchaseRequestDetailEdit)FormatterServices.GetUninitializedObject(typeof(FormStockPurchaseRequestDetailEdit));
            form.pnlProductionChange = new PanelEx();
            form.iiQuantity = new SpIntegerInput { MinValue = 0 };
            var manager = FormatterServices.GetUninitializedObject(typeof(FormStockPurchaseRequestDetailEditManager));
            typeof(FormStockPurchaseRequestDetailEditManager).GetField("_current", Private).SetValue(manager, line);
            SetInherited(manager, "form", form);

            typeof(FormStockPurchaseRequestDetailEditManager).GetMethod("BtnIgnoreProductionChange_Click", Private).Invoke(manager, new object[] { null, EventArgs.Empty });

            Assert.False(line.HasProductionChange);
            Assert.Equal(8, line.Quantity);
            Assert.Null(line.PreviousQuantity);
            Assert.Equal(1, form.iiQuantity.MinValue);
        }

        // The purchase-request lines of a stock article (opened from the stock levels) are read for the article and its
        // length and width; when the back end finds none (404) the list is empty, with no error shown.
        [Fact]
        public void Article_purchase_request_lines_are_read_for_the_article_and_its_dimensions()
        {
            var requests = new List<string>();
            bool found = true;
            using (var server = new BackEnd(path => path.StartsWith("/api/sp/backend/stock/purchaserequestdetails/stockarticle") ? (found ? "[{\"Id\":1,\"PurchaseRequestId\":4},{\"Id\":2,\"PurchaseRequestId\":4}]" : null) : path.StartsWith("/api/sp/backend/conf/parameters") ? "[]" : null, requests))
            {
                var context = new StockArticleContext(server.StockContext()) { StockArticle = new StockArticleDto { Id = 12 }, Length = 6000, Width = 250 };
                var manager = FormatterServices.GetUninitializedObject(typeof(FormStockArticlePurchaseRequestDetailsManager));
                typeof(FormStockArticlePurchaseRequestDetailsManager).GetField("_stockArticleContext", Private).SetValue(manager, context);
                typeof(FormStockArticlePurchaseRequestDetailsManager).GetField("_currentPurchaseRequestId", Private).SetValue(manager, 7);
                MethodInfo getList = typeof(FormStockArticlePurchaseRequestDetailsManager).GetMethod("GetList", Private);

                var lines = ((IEnumerable)getList.Invoke(manager, null)).Cast<PurchaseRequestDetailViewModel>().ToList();
                found = false;
                var none = ((IEnumerable)getList.Invoke(manager, null)).Cast<object>().ToList();

                Assert.Equal(new[] { 1, 2 }, lines.Select(l => l.Id));
                Assert.Empty(none);
                string sent = requests.First(r => r.StartsWith("GET /api/sp/backend/stock/purchaserequestdetails/stockarticle"));
                Assert.Contains("stockArticleId=12", sent);
                Assert.Contains("length=6000", sent);
                Assert.Contains("width=250", sent);
            }
        }

        // The purchase requests list, filtered on projects, reads the requests of the project picked on the left (its id
        // as the project, no contract) under the status filter chosen.
        [Fact]
        public void Purchase_requests_list_reads_the_requests_of_the_picked_project()
        {
            var requests = new List<string>();
            using (var server = new BackEnd(path => path.StartsWith("/api/sp/backend/stock/purchaserequests") ? "[{\"Id\":3,\"Number\":\"PR-3\"}]" : path.StartsWith("/api/sp/backend/conf/parameters") ? "[]" : null, requests))
            {
                var form = (FormStockPurchaseRequests)FormatterServices.GetUninitializedObject(typeof(FormStockPurchaseRequests));
                foreach (string name in new[] { "stockPurchaseRequestsSelector", "stockPurchaseRequestsStatusSelector", "stockPurchaseRequestsProductionChangeSelector" })
                {
                    FieldInfo field = typeof(FormStockPurchaseRequests).GetField(name, Private);
                    field.SetValue(form, Activator.CreateInstance(field.FieldType, true));
                }
                Pick(form, "stockPurchaseRequestsSelector", PurchaseRequestFilter.Project);
                Pick(form, "stockPurchaseRequestsStatusSelector", PurchaseRequestStatusFilter.Validated);
                var manager = FormatterServices.GetUninitializedObject(typeof(FormStockPurchaseRequestsManager));
                SetInherited(manager, "form", form);
                typeof(FormStockPurchaseRequestsManager).GetField("_stockContext", Private).SetValue(manager, server.StockContext());
                typeof(FormStockPurchaseRequestsManager).GetField("_selectedProjectId", Private).SetValue(manager, 7);
                typeof(FormStockPurchaseRequestsManager).GetField("selectedProject", Private).SetValue(manager, new ProjectViewModel(new ZalneBex.ProjectManager.ProjectDto { Id = 4 }));

                var list = ((IEnumerable)typeof(FormStockPurchaseRequestsManager).GetMethod("CreateDataSourcePurchaseRequests", Private).Invoke(manager, null)).Cast<PurchaseRequestViewModel>().ToList();

                Assert.Equal(new[] { "PR-3" }, list.Select(p => p.Number));
                string sent = requests.Single(r => r.StartsWith("GET /api/sp/backend/stock/purchaserequests"));
                Assert.Contains("projectId=4", sent);
                Assert.Contains("contractId=-1", sent);
                Assert.Contains("purchaseRequestStatusFilter=" + (int)PurchaseRequestStatusFilter.Validated + "&", sent);
            }
        }

        private static void Pick(FormStockPurchaseRequests form, string selector, object value)
        {
            object control = typeof(FormStockPurchaseRequests).GetField(selector, Private).GetValue(form);
            control.GetType().GetProperty("Value").SetValue(control, value);
        }

        private static void SetInherited(object target, string name, object value)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, Private | BindingFlags.DeclaredOnly);
                if (field != null)
                {
                    field.SetValue(target, value);
                    return;
                }
            }
            throw new MissingFieldException(name);
        }

        // The back end: a listener on 127.0.0.1 at a free port answering the login and the given routes (null: 404);
        // it keeps each request's method, path and body (as StockLevelsBookingsTests).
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
