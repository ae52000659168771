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
using Jalvavel.Forms.Plm.Stock;
using Jalvavel.Forms.Plm.Stock.Contexts;
using Jalvavel.Forms.Plm.Stock.ViewModels;
using Jalvavel.Processes.Base.BackendApi;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class StockMovementsTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The stock movements screen asks the back end for the company's movements of the filter's period, kinds and
        // tracking number (without product management: profiles only, no product), and lists what it answers.
        [Fact]
        public void Movements_are_loaded_for_the_filter_criteria()
        {
            var requests = new List<string>();
            using (var server = new BackEnd(path => path.StartsWith("/api/sp/backend/stock/stockmovements") ? "[{\"Id\":4},{\"Id\":9}]" : path.StartsWith("/api/sp/backend/conf/parameters") ? "[]" : null, requests))
            {
                var manager = Manager(server.StockContext());
                Set(manager, "_companyId", 7);
                Set(manager, "_dateDebut", DateCriterion(new DateTime(2026, 2, 1)));
                Set(manager, "_dateFin", DateCriterion(new DateTime(2026, 3, 1)));
                Set(manager, "_enterpriseProducts", CheckCriterion(false));
                Set(manager, "_withProducts", CheckCriterion(true));
                Set(manager, "_withInputMove", CheckCriterion(true));
                Set(manager, "_withOutputMove", CheckCriterion(false));
                Set(manager, "_withInventoryMove", CheckCriterion(true));
                Set(manager, "_matCateg", FormatterServices.GetUninitializedObject(typeof(CriteriaProfileCatComboType)));
                foreach (var name in new[] { "_material", "_mvtmaterial", "_mvtlocation", "_product", "_treatmof", "_treatment" })
                    Set(manager, name, new CriteriaSelectTextBoxType());
                Set(manager, "_trackingName", new CriteriaSpTextBoxType { Text = "T12" });

                var movements = (StockMovementViewModelList)typeof(FormStockMovementsManager).GetMethod("GetData", Private).Invoke(manager, null);

                Assert.Equal(new[] { 4, 9 }, movements.Select(m => m.Id));
                string sent = requests.Single(r => r.StartsWith("PATCH /api/sp/backend/stock/stockmovements "));
                var filter = Newtonsoft.Json.Linq.JObject.Parse(sent.Substring(sent.IndexOf('{')));
                Assert.Equal(7, (int)filter["CompanyId"]);
                Assert.Equal(new DateTime(2026, 2, 1), (DateTime)filter["StartDate"]);
                Assert.Equal(new DateTime(2026, 3, 1), (DateTime)filter["EndDate"]);
                Assert.True((bool)filter["WithProfiles"]);
                Assert.False((bool)filter["WithProducts"]);
                Assert.Equal(Newtonsoft.Json.Linq.JTokenType.Null, filter["ProductId"].Type);
                Assert.Equal(Newtonsoft.Json.Linq.JTokenType.Null, filter["StorageId"].Type);
                Assert.Equal("T12", (string)filter["TrackingName"]);
                Assert.True((bool)filter["WithInputMovements"]);
                Assert.False((bool)filter["WithOutputMovements"]);
                Assert.True((bool)filter["WithInventoryMovements"]);
            }
        }

        // Saving the screen deletes, in one request for the company, the movements removed from the list, and forgets them.
        [Fact]
        public void Removed_movements_are_deleted_on_save()
        {
            var requests = new List<string>();
            using (var server = new BackEnd(path => path.StartsWith("/api/sp/backend/stock/stockmovement?") ? "true" : null, requests))
            {
                var manager = Manager(server.StockContext());
                Set(manager, "_deletedStockMvtIds", new HashSet<int> { 4, 9 });

                var saved = (bool)typeof(FormStockMovementsManager).GetMethod("DoSave", Private).Invoke(manager, null);

                Assert.True(saved);
                string sent = requests.Single(r => r.StartsWith("DELETE /api/sp/backend/stock/stockmovement?companyId=7 "));
                Assert.Equal(new[] { 4, 9 }, Newtonsoft.Json.Linq.JArray.Parse(sent.Substring(sent.IndexOf('['))).Select(t => (int)t));
                Assert.Empty((HashSet<int>)typeof(FormStockMovementsManager).GetField("_deletedStockMvtIds", Private).GetValue(manager));
            }
        }

        // The manager on its stock context and on its form (created without its constructor: the form's base window
        // cannot be created here); the grid holds no loader, so a reload does nothing.
        private static FormStockMovementsManager Manager(StockContext context)
        {
            var manager = (FormStockMovementsManager)FormatterServices.GetUninitializedObject(typeof(FormStockMovementsManager));
            Set(manager, "_campaignContext", context);
            var grid = (SP_DataGridView)FormatterServices.GetUninitializedObject(typeof(SP_DataGridView));
            grid.btnApplyFilter = (ElnoRa.NormeLinGridView.Filters.BarFilterItem)FormatterServices.GetUninitializedObject(typeof(ElnoRa.NormeLinGridView.Filters.BarFilterItem));
            var form = (FormStockMovements)FormatterServices.GetUninitializedObject(typeof(FormStockMovements));
            form.dgvStockMovements = grid;
            Type type = typeof(FormStockMovementsManager);
            while (type.GetField("form", Private) == null)
                type = type.BaseType;
            type.GetField("form", Private).SetValue(manager, form);
            return manager;
        }

        private static void Set(object manager, string field, object value)
        {
            typeof(FormStockMovementsManager).GetField(field, Private).SetValue(manager, value);
        }

        // The date criterion holding a date (its control reads hidden texts when created).
        private static CriteriaSpDateTimeInputType DateCriterion(DateTime date)
        {
            var criterion = (CriteriaSpDateTimeInputType)FormatterServices.GetUninitializedObject(typeof(CriteriaSpDateTimeInputType));
            typeof(CriteriaSpDateTimeInputType).GetField("_value", Private).SetValue(criterion, (DateTime?)date);
            return criterion;
        }

        private static CriteriaCheckBoxXType CheckCriterion(bool value)
        {
            return new CriteriaCheckBoxXType("c") { Checked = value };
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
