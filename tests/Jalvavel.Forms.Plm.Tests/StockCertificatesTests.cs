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
using Jalvavel.Forms.Plm.Stock;
using Jalvavel.Forms.Plm.Stock.Contexts;
using Jalvavel.Forms.Plm.Stock.ViewModels;
using Jalvavel.Processes.Base.BackendApi;
using Xunit;
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;

namespace Jalvavel.Forms.Plm.Tests
{
    public class StockCertificatesTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The certificates screen, filtered on trackings, lists the company's trackings; under the "missing certificate"
        // state it keeps only those that have no certificate yet.
        [Fact]
        public void Certificates_screen_lists_only_the_uncertified_trackings_under_the_missing_certificate_state()
        {
            const string trackings = "[{\"Id\":1,\"Number\":\"A\",\"CertificateFlag\":true},{\"Id\":2,\"Number\":\"B\",\"CertificateFlag\":false}]";
            var requests = new List<string>();
            using (var server = new BackEnd(path => path.StartsWith("/api/sp/backend/stock/trackings") ? trackings : path.StartsWith("/api/sp/backend/conf/parameters") ? "[]" : null, requests))
            {
                var form = Form();
                object manager = Manager(typeof(FormStockCertificatesManager), form);
                typeof(FormStockCertificatesManager).GetField("_stockContext", Private).SetValue(manager, server.StockContext());
                Pick(form, "stockCertificatesSelector", CertificateFilter.TrackingID);
                MethodInfo retrieve = typeof(FormStockCertificatesManager).GetMethod("RetrieveFilterBindingList", Private);

                Pick(form, "stockCertificatesStatesSelector", CertificateStateFilter.MissingCertificate);
                var uncertified = ((IEnumerable)retrieve.Invoke(manager, null)).Cast<TrackingViewModel>().ToList();
                Pick(form, "stockCertificatesStatesSelector", CertificateStateFilter.All);
                var all = ((IEnumerable)retrieve.Invoke(manager, null)).Cast<TrackingViewModel>().ToList();

                Assert.Equal(new[] { "B" }, uncertified.Select(t => t.Number));
                Assert.Equal(new[] { "A", "B" }, all.Select(t => t.Number));
                Assert.Contains(requests, r => r.StartsWith("PATCH /api/sp/backend/stock/trackings ") && r.Contains("\"CompanyId\":7"));
            }
        }

        // Filtered on orders, the screen asks the back end for the company's orders, only those missing a certificate
        // under that state.
        [Fact]
        public void Certificates_screen_asks_for_the_orders_missing_a_certificate()
        {
            var requests = new List<string>();
            using (var server = new BackEnd(path => path.StartsWith("/api/sp/backend/stock/certificate/orders") ? "[{\"Id\":4,\"Number\":\"O4\"}]" : path.StartsWith("/api/sp/backend/conf/parameters") ? "[]" : null, requests))
            {
                var form = Form();
                object manager = Manager(typeof(FormStockCertificatesManager), form);
                typeof(FormStockCertificatesManager).GetField("_stockContext", Private).SetValue(manager, server.StockContext());
                Pick(form, "stockCertificatesSelector", CertificateFilter.Order);
                Pick(form, "stockCertificatesStatesSelector", CertificateStateFilter.MissingCertificate);

                var orders = (IEnumerable)typeof(FormStockCertificatesManager).GetMethod("RetrieveFilterBindingList", Private).Invoke(manager, null);

                Assert.Single(orders.Cast<object>());
                string sent = requests.Single(r => r.StartsWith("GET /api/sp/backend/stock/certificate/orders"));
                Assert.Contains("companyId=7", sent);
                Assert.Contains("onlyMissingCertificate=true", sent);
            }
        }

        // The certificate screen shows the trackings of the certificate the back end gives for its id.
        [Fact]
        public void Certificate_screen_loads_the_trackings_of_its_certificate()
        {
            const string certificate = "{\"Id\":5,\"Number\":\"C5\",\"Trackings\":[{\"Id\":1,\"Number\":\"T1\"},{\"Id\":2,\"Number\":\"T2\"}]}";
            var requests = new List<string>();
            using (var server = new BackEnd(path => path.StartsWith("/api/sp/backend/stock/certificate?") ? certificate : path.StartsWith("/api/sp/backend/conf/parameters") ? "[]" : null, requests))
            {
                var manager = FormatterServices.GetUninitializedObject(typeof(FormStockCertificateManager));
                typeof(FormStockCertificateManager).GetField("certificateContext", Private).SetValue(manager, new StockCertificateContext(server.StockContext()));
                typeof(FormStockCertificateManager).GetField("currentCertificate", Private).SetValue(manager, new CertificateViewModel(false, new CertificateDto { Id = 5 }));

                var list = ((IEnumerable)typeof(FormStockCertificateManager).GetMethod("GetTrackings", Private).Invoke(manager, null)).Cast<TrackingViewModel>();

                Assert.Equal(new[] { "T1", "T2" }, list.Select(t => t.Number));
                Assert.Contains(requests, r => r.StartsWith("GET /api/sp/backend/stock/certificate?certificateId=5"));
            }
        }

        // The certify-trackings screen saves one certificate carrying only the tracking lines that were given a
        // certificate number; the others stay out of what is sent.
        [Fact]
        public void Certify_trackings_save_sends_only_the_numbered_trackings()
        {
            var requests = new List<string>();
            using (var server = new BackEnd(path => path.StartsWith("/api/sp/backend/stock/certificate/save") ? "{\"Id\":9,\"Number\":\"C1\"}" : path.StartsWith("/api/sp/backend/conf/parameters") ? "[]" : null, requests))
            {
                var certificate = new CertificateDto
                {
                    Number = "C1",
                    Trackings = new List<TrackingDto>
                    {
                        new TrackingDto { Id = 1, Number = "T1", CertificateNumber = "C1", Certificate = new CertificateDto() },
                        new TrackingDto { Id = 2, Number = "T2", Certificate = new CertificateDto() },
                    },
                };
                var manager = FormatterServices.GetUninitializedObject(typeof(FormStockCertifyTrackingsManager));
                typeof(FormStockCertifyTrackingsManager).GetField("context", Private).SetValue(manager, new StockCertificateContext(server.StockContext()));
                typeof(FormStockCertifyTrackingsManager).GetField("certificate", Private).SetValue(manager, new CertificateViewModel(false, certificate));

                typeof(FormStockCertifyTrackingsManager).GetMethod("SaveCertificate", Private).Invoke(manager, null);

                string sent = requests.Single(r => r.StartsWith("POST /api/sp/backend/stock/certificate/save"));
                var trackings = Newtonsoft.Json.Linq.JObject.Parse(sent.Substring(sent.IndexOf('{')))["Trackings"];
                Assert.Equal(new[] { "T1" }, trackings.Select(t => (string)t["Number"]));
                Assert.True((bool)trackings[0]["Certificate"]["OnlyAddDocuments"]);
            }
        }

        // The stock input screen sends the movement with the certificate attached only when a certificate number was
        // entered, and keeps the first input movement the back end gives back.
        [Fact]
        public void Stock_input_save_attaches_the_certificate_only_with_a_number()
        {
            var requests = new List<string>();
            using (var server = new BackEnd(path => path.StartsWith("/api/sp/backend/stock/input") ? "[{\"Id\":30,\"MvtType\":1},{\"Id\":31,\"MvtType\":0}]" : path.StartsWith("/api/sp/backend/conf/parameters") ? "[]" : null, requests))
            {
                var manager = FormatterServices.GetUninitializedObject(typeof(FormStockInputManager));
                typeof(FormStockInputManager).GetField("stockContext", Private).SetValue(manager, new StockLevelContext(server.StockContext()));
                MethodInfo save = typeof(FormStockInputManager).GetMethod("SaveFn", Private);

                typeof(FormStockInputManager).GetField("stockInputViewModel", Private).SetValue(manager, new StockInputViewModel(false, new StockMovementDto { Quantity = 2 }));
                typeof(FormStockInputManager).GetField("certificateViewModel", Private).SetValue(manager, new CertificateViewModel(false, new CertificateDto { Number = "C7" }));
                var result = (Jalvavel.Processes.Api.Model.ViewModels.SaveResult)save.Invoke(manager, null);

                typeof(FormStockInputManager).GetField("stockInputViewModel", Private).SetValue(manager, new StockInputViewModel(false, new StockMovementDto { Quantity = 3 }));
                typeof(FormStockInputManager).GetField("certificateViewModel", Private).SetValue(manager, new CertificateViewModel(false, new CertificateDto { Number = " " }));
                save.Invoke(manager, null);

                var sent = requests.Where(r => r.StartsWith("POST /api/sp/backend/stock/input")).Select(r => Newtonsoft.Json.Linq.JObject.Parse(r.Substring(r.IndexOf('{')))).ToList();
                Assert.Equal(2, sent.Count);
                Assert.Equal("C7", (string)sent[0]["Tracking"]["Certificate"]["Number"]);
                Assert.Equal(Newtonsoft.Json.Linq.JTokenType.Null, sent[1]["Tracking"]["Certificate"].Type);
                Assert.Equal(31, result.NewId);
            }
        }

        // The certificates window as far as the lists read it: its list and state selectors (the window itself, a
        // FormStandardForApi, asks user32 for the active window when created, which Mono does not serve).
        private static FormStockCertificates Form()
        {
            var form = (FormStockCertificates)FormatterServices.GetUninitializedObject(typeof(FormStockCertificates));
            foreach (string name in new[] { "stockCertificatesSelector", "stockCertificatesStatesSelector" })
            {
                FieldInfo field = typeof(FormStockCertificates).GetField(name, Private);
                field.SetValue(form, Activator.CreateInstance(field.FieldType, true));
            }
            return form;
        }

        // Picks a value in one of the window's selectors (141's, internal there), as the user does.
        private static void Pick(FormStockCertificates form, string selector, object value)
        {
            object control = typeof(FormStockCertificates).GetField(selector, Private).GetValue(form);
            control.GetType().GetProperty("Value").SetValue(control, value);
        }

        // A manager not opened (no window shown), holding the given form.
        private static object Manager(Type managerType, object form)
        {
            object manager = FormatterServices.GetUninitializedObject(managerType);
            Type type = managerType;
            while (type.GetField("form", Private) == null)
                type = type.BaseType;
            type.GetField("form", Private).SetValue(manager, form);
            return manager;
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
