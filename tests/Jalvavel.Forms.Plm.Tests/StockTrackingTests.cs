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
using DevComponents.DotNetBar;
using ElnoRa.Data.Alridex.Stock.ViewModels;
using Jalvavel.Forms.Plm.Stock;
using Jalvavel.Forms.Plm.Stock.Contexts;
using Jalvavel.Forms.Plm.Stock.ViewModels;
using Jalvavel.Processes.Base.BackendApi;
using Xunit;
using ZalneBex.Base;
using ZalneBex.Stock;

namespace Jalvavel.Forms.Plm.Tests
{
    public class StockTrackingTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The stock tracking screen saves only the heats: the tracking's id and its heat rows go to the back end's heats
        // route, and the saved tracking the back end answers is the save's result.
        [Fact]
        public void Tracking_screen_saves_the_heats_of_the_tracking()
        {
            var requests = new List<string>();
            using (var server = new BackEnd(path => path.StartsWith("/api/sp/backend/stock/trackings/heats") ? "[{\"Id\":55,\"Number\":\"T-55\",\"Heats\":[{\"Id\":3,\"Number\":\"H1\"}]}]" : path.StartsWith("/api/sp/backend/conf/parameters") ? "[]" : null, requests))
            {
                var tracking = new TrackingDto { Id = 55, Number = "T-55", StockArticle = new StockArticleDto(), Heats = new HeatDtoList() };
                var context = (StockTrackingContext)typeof(StockTrackingContext).GetConstructors(Private).Single().Invoke(new object[] { server.StockContext() });
                context.Tracking = tracking;
                var heats = new HeatViewModelList { new HeatViewModel(new HeatDto { Id = 3, Number = "H1", CheckNumber = "C9" }), new HeatViewModel(new HeatDto { Number = "H2" }) };
                var manager = FormatterServices.GetUninitializedObject(typeof(FormStockTrackingManager));
                typeof(FormStockTrackingManager).GetField("stockTrackingContext", Private).SetValue(manager, context);
                typeof(FormStockTrackingManager).GetField("viewModelObject", Private).SetValue(manager, new TrackingViewModel(false, tracking));
                typeof(FormStockTrackingManager).GetField("heats", Private).SetValue(manager, heats);

                var result = typeof(FormStockTrackingManager).GetMethod("SaveImpl", Private).Invoke(manager, null);

                string sent = requests.Single(r => r.StartsWith("POST /api/sp/backend/stock/trackings/heats "));
                var body = Newtonsoft.Json.Linq.JArray.Parse(sent.Substring(sent.IndexOf('[')));
                var sentTracking = Assert.Single(body);
                Assert.Equal(55, (int)sentTracking["Id"]);
                Assert.Equal(new[] { "H1", "H2" }, sentTracking["Heats"].Select(h => (string)h["Number"]));
                Assert.Equal("C9", (string)sentTracking["Heats"][0]["CheckNumber"]);
                var saved = (ITrackingDto)result.GetType().GetProperty("Dto").GetValue(result);
                Assert.Equal(55, saved.Id);
                Assert.Equal("H1", saved.Heats.Single().Number);
            }
        }

        // A product tracking shows the product row in place of the profile, material and treatment rows, with the weight
        // beside it on the first row; the length and width are hidden.
        [Fact]
        public void Tracking_of_a_product_shows_the_product_row_only()
        {
            var form = (FormStockTracking)FormatterServices.GetUninitializedObject(typeof(FormStockTracking));
            foreach (var field in typeof(FormStockTracking).GetFields(Private | BindingFlags.Public).Where(f => f.DeclaringType == typeof(FormStockTracking)))
            {
                if (field.FieldType == typeof(LabelX)) field.SetValue(form, new LabelX());
                else if (field.FieldType == typeof(ElnoRa.SPTextBox)) field.SetValue(form, new ElnoRa.SPTextBox());
                else if (field.FieldType == typeof(ElnoRa.TexteBoxMesure)) field.SetValue(form, new ElnoRa.TexteBoxMesure());
            }
            var context = (StockTrackingContext)typeof(StockTrackingContext).GetConstructors(Private).Single().Invoke(new object[] { null });
            context.Tracking = new TrackingDto { StockArticle = new StockArticleDto { ProductId = 4 } };
            var manager = FormatterServices.GetUninitializedObject(typeof(FormStockTrackingManager));
            SetForm(manager, form);
            typeof(FormStockTrackingManager).GetField("stockTrackingContext", Private).SetValue(manager, context);

            typeof(FormStockTrackingManager).GetMethod("SetTrackingProfile", Private).Invoke(manager, null);

            Assert.True(form.tbxProduct.Visible);
            Assert.False(form.tbxProfile.Visible);
            Assert.False(form.tbxMaterial.Visible);
            Assert.False(form.tbxTreatment.Visible);
            Assert.False(form.tbmLength.Visible);
            Assert.False(form.tbmWidth.Visible);
            Assert.Equal(50, form.tbxProduct.Top);
            Assert.Equal(50, form.tbmWeight.Top);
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
