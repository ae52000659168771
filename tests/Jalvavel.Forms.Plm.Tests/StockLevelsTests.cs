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
using ZalneBex.Base;

namespace Jalvavel.Forms.Plm.Tests
{
    public class StockLevelsTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The stock levels screen asks the back end for the company's levels of the filter's criteria (without product
        // management: profiles only, no product; -1 where a criterion is empty). Without dimension detail (no thresholds
        // asked) the levels of the same article, place and tracking are shown summed on one line.
        [Fact]
        public void Levels_are_loaded_for_the_filter_criteria_and_summed_without_dimension_detail()
        {
            const string levels = "[{\"StockQuantity\":2,\"AvailableQuantity\":1,\"StockArticle\":{\"Id\":3},\"Location\":{\"Id\":2}},"
                + "{\"StockQuantity\":3,\"AvailableQuantity\":2,\"StockArticle\":{\"Id\":3},\"Location\":{\"Id\":2}},"
                + "{\"StockQuantity\":4,\"AvailableQuantity\":4,\"StockArticle\":{\"Id\":3},\"Location\":{\"Id\":8}}]";
            var requests = new List<string>();
            using (var server = new BackEnd(path => path.StartsWith("/api/StockManagement/GetStockLevels") ? levels : path.StartsWith("/api/sp/backend/conf/parameters") ? "[]" : null, requests))
            {
                var manager = Manager(server.StockContext());
                Set(manager, "_critStorage", Picked(new StorageViewModel(new StorageDto { Id = 5 })));
                Set(manager, "_critTrackingNumber", new CriteriaSpTextBoxType { Text = "T12" });
                Set(manager, "_critTrackingDetail", CheckCriterion(false));
                Set(manager, "_critStorageDetail", CheckCriterion(true));
                Set(manager, "_critDimensionDetail", CheckCriterion(false));

                var lines = ((StockLevelViewModelList)typeof(FormStockLevelsManager).GetMethod("LoadStockLevels", Private).Invoke(manager, null)).ToList();

                Assert.Equal(2, lines.Count);
                Assert.Equal(5.0, lines[0].StockQuantity);
                Assert.Equal(3.0, lines[0].AvailableQuantity);
                Assert.Equal(4.0, lines[1].StockQuantity);
                string sent = requests.Single(r => r.Contains(" /api/StockManagement/GetStockLevels "));
                var filter = Newtonsoft.Json.Linq.JObject.Parse(sent.Substring(sent.IndexOf('{')));
                Assert.Equal(7, (int)filter["CompanyId"]);
                Assert.True((bool)filter["WithProfiles"]);
                Assert.False((bool)filter["WithProducts"]);
                Assert.Equal(-1, (int)filter["ProductId"]);
                Assert.Equal(-1, (int)filter["MaterialId"]);
                Assert.Equal(5, (int)filter["StorageId"]);
                Assert.Equal(-1, (int)filter["LocationId"]);
                Assert.Equal("T12", (string)filter["TrackingNumber"]);
                Assert.False((bool)filter["WithThresholds"]);
                Assert.True((bool)filter["StorageDetail"]);
                // A typed tracking number counts as tracking detail for the bookings and moves the rows are sent to.
                Assert.True((bool)typeof(FormStockLevelsManager).GetField("_isTrkDetSstResultForSendScan", Private).GetValue(manager));
                Assert.False((bool)typeof(FormStockLevelsManager).GetField("_isDimDetSsResultForSendScan", Private).GetValue(manager));
            }
        }

        // A location can be picked only once a storage is: a storage pick enables the location criterion (its list is
        // asked for that storage); with no storage it is disabled again.
        [Fact]
        public void The_location_criterion_follows_the_storage()
        {
            var manager = (FormStockLevelsManager)FormatterServices.GetUninitializedObject(typeof(FormStockLevelsManager));
            var storage = Picked(new StorageViewModel(new StorageDto { Id = 5 }));
            var location = new CriteriaSelectTextBoxType();
            location.CriteriaControl.Enabled = false;
            Set(manager, "_critStorage", storage);
            Set(manager, "_critLocation", location);
            MethodInfo storageChanged = typeof(FormStockLevelsManager).GetMethod("_critStorage_PropertyChanged", Private);

            storageChanged.Invoke(manager, new object[] { storage, EventArgs.Empty });

            Assert.True(location.CriteriaControl.Enabled);

            Pick(storage, null);
            storageChanged.Invoke(manager, new object[] { storage, EventArgs.Empty });

            Assert.False(location.CriteriaControl.Enabled);
        }

        // Tracking labels can be printed from the levels only when the company has a label report and the levels were
        // asked with both their tracking and their storage detail.
        [Fact]
        public void Labels_are_refused_without_a_label_report_or_the_tracking_and_storage_detail()
        {
            var manager = (FormStockLevelsManager)FormatterServices.GetUninitializedObject(typeof(FormStockLevelsManager));
            var context = (StockContext)FormatterServices.GetUninitializedObject(typeof(StockContext));
            Set(manager, "_stockContext", context);
            var trackingDetail = CheckCriterion(true);
            var storageDetail = CheckCriterion(true);
            Set(manager, "_critTrackingDetail", trackingDetail);
            Set(manager, "_critStorageDetail", storageDetail);
            Func<bool> canPrint = () => (bool)typeof(FormStockLevelsManager).GetMethod("PrintLabel_IsTrkToPrk", Private).Invoke(manager, null);
            FieldInfo reportId = typeof(StockContext).GetField("stockReportLabelsIds", Private);

            reportId.SetValue(context, (int?)12);
            storageDetail.Checked = false;
            Assert.False(canPrint());
            storageDetail.Checked = true;
            trackingDetail.Checked = false;
            Assert.False(canPrint());
            trackingDetail.Checked = true;
            reportId.SetValue(context, (int?)0);
            Assert.False(canPrint());
        }

        // The manager on its stock context, its company's stock caller and its empty criteria, and on its form
        // (created without its constructor: the form's base window cannot be created here).
        private static FormStockLevelsManager Manager(StockContext context)
        {
            var manager = (FormStockLevelsManager)FormatterServices.GetUninitializedObject(typeof(FormStockLevelsManager));
            Set(manager, "_stockContext", context);
            Set(manager, "_bkdApiCaller", typeof(StockContext).GetProperty("StockMgrApiCaller", Private).GetValue(context));
            Set(manager, "_companyId", 7);
            Set(manager, "_critProfile", CheckCriterion(true));
            Set(manager, "_critProduct", CheckCriterion(true));
            Set(manager, "_critFamilyProfile", FormatterServices.GetUninitializedObject(typeof(CriteriaProfileCatComboType)));
            foreach (var name in new[] { "_critProfileSelect", "_critMaterial", "_critTreatment", "_critProductSelect", "_critStorage", "_critLocation" })
                Set(manager, name, new CriteriaSelectTextBoxType());
            var grid = (SP_DataGridView)FormatterServices.GetUninitializedObject(typeof(SP_DataGridView));
            grid.btnApplyFilter = (ElnoRa.NormeLinGridView.Filters.BarFilterItem)FormatterServices.GetUninitializedObject(typeof(ElnoRa.NormeLinGridView.Filters.BarFilterItem));
            var form = (FormStockLevels)FormatterServices.GetUninitializedObject(typeof(FormStockLevels));
            form.dgvStockLevels = grid;
            Type type = typeof(FormStockLevelsManager);
            while (type.GetField("form", Private) == null)
                type = type.BaseType;
            type.GetField("form", Private).SetValue(manager, form);
            return manager;
        }

        private static void Set(object manager, string field, object value)
        {
            typeof(FormStockLevelsManager).GetField(field, Private).SetValue(manager, value);
        }

        // A criterion holding a picked entity (the control's own setter names its change by a hidden string).
        private static CriteriaSelectTextBoxType Picked(Jalvavel.Processes.Api.Model.ViewModels.IViewModelObjectBase entity)
        {
            var criterion = new CriteriaSelectTextBoxType();
            Pick(criterion, entity);
            return criterion;
        }

        private static void Pick(CriteriaSelectTextBoxType criterion, Jalvavel.Processes.Api.Model.ViewModels.IViewModelObjectBase entity)
        {
            typeof(ElnoRa.SelectTextBox.SelectTextBoxControl).GetField("_selectEntity", Private).SetValue(criterion.CriteriaControl, entity);
        }

        private static CriteriaCheckBoxXType CheckCriterion(bool value)
        {
            return new CriteriaCheckBoxXType("c") { Checked = value };
        }

        // The back end: a listener on 127.0.0.1 at a free port answering the login and the given routes (null: 404);
        // it keeps each request's method, path and body (as StockMovementsTests).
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
