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
using ZalneBex.Stock;

namespace Jalvavel.Forms.Plm.Tests
{
    public class StockToTermAndArticleOptionsTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The to-term screen asks the company's stock to term from the first day of the selected week to the last day
        // of its fourth week; the weeks answered become the screen's list.
        [Fact]
        public void To_term_screen_asks_the_stock_over_the_selected_weeks()
        {
            var requests = new List<string>();
            using (var server = new BackEnd(path => path.StartsWith("/api/sp/backend/stock/stocktoterm") ? "[{},{}]" : null, requests))
            {
                var form = ToTermForm();
                form.tlvtbDateFilter.NbPeriod = 4;
                form.tlvtbDateFilter.SelectedDate = DateTime.Now.Date;
                var manager = ToTermManager(form, server);

                typeof(FormStockToTermManager).GetMethod("GetDtos", Private).Invoke(manager, null);

                var week = ValvoNia.Base.Tools.WeekNumber.GetWeekNumber(DateTime.Now.Date);
                var sent = (IStockToTermRequestDto)typeof(FormStockToTermManager).GetField("_RequestDto", Private).GetValue(manager);
                Assert.Equal(7, sent.CompanyId);
                Assert.Equal(week.FirstDate, sent.DateStart);
                Assert.Equal(week.LastDate.AddDays(21), sent.DateEnd);
                Assert.Contains(requests, r => r.StartsWith("PATCH /api/sp/backend/stock/stocktoterm?langNumber=") && r.Contains("\"CompanyId\":7"));
                Assert.Equal(2, ((List<IStockToTermDto>)typeof(FormStockToTermManager).GetField("_Dtos", Private).GetValue(manager)).Count);
            }
        }

        // No stock to term (a 404 answer) leaves the list empty, with no message.
        [Fact]
        public void No_stock_to_term_gives_an_empty_list()
        {
            using (var server = new BackEnd(path => null, new List<string>()))
            {
                var form = ToTermForm();
                form.tlvtbDateFilter.NbPeriod = 1;
                form.tlvtbDateFilter.SelectedDate = DateTime.Now.Date;
                var manager = ToTermManager(form, server);

                typeof(FormStockToTermManager).GetMethod("GetDtos", Private).Invoke(manager, null);

                Assert.Empty((List<IStockToTermDto>)typeof(FormStockToTermManager).GetField("_Dtos", Private).GetValue(manager));
            }
        }

        // The article options screen lists the options of its article at the given length (the status its new-option
        // button gives), with their project, nesting and storage but not the article the screen already holds.
        [Fact]
        public void Article_options_screen_asks_the_options_of_its_article()
        {
            var requests = new List<string>();
            using (var server = new BackEnd(path => path.StartsWith("/booking?") ? "[{\"Id\":3}]" : "[]", requests))
            {
                var context = (StockArticleContext)typeof(StockArticleContext).GetConstructors(Private).Single().Invoke(new object[] { server.StockContext() });
                context.StockArticle = new StockArticleDto { Id = 12 };
                context.Length = 6000;
                var manager = FormatterServices.GetUninitializedObject(typeof(FormStockArticleOptionsManager));
                typeof(FormStockArticleOptionsManager).GetField("_StockArticleContext", Private).SetValue(manager, context);
                typeof(FormStockArticleOptionsManager).GetField("_CompanyId", Private).SetValue(manager, 7);

                var rows = (System.Collections.IEnumerable)typeof(FormStockArticleOptionsManager).GetMethod("GetSortableOptions", Private).Invoke(manager, null);

                Assert.Single(rows.Cast<object>());
                string asked = requests.Single(r => r.StartsWith("GET /booking?"));
                Assert.Contains("companyId=7&", asked);
                Assert.Contains("&stockArticleId=12&length=6000&", asked);
                // Option (1); project, nesting and storage (1|2|4)
                Assert.Contains("&bookingStatus=1&bookingExpandMode=7&", asked);
            }
        }

        // The to-term form with only the filter controls the request is read from (the standard form's own
        // constructor calls into user32, which Mono does not hold).
        private static FormStockToTerm ToTermForm()
        {
            var form = (FormStockToTerm)FormatterServices.GetUninitializedObject(typeof(FormStockToTerm));
            // The date bar's own constructor reads hidden resources: only its date and period inputs are set.
            var dateBar = (ElnoRa.Data.Alridex.Plan.TimeLineViewToolBar)FormatterServices.GetUninitializedObject(typeof(ElnoRa.Data.Alridex.Plan.TimeLineViewToolBar));
            typeof(ElnoRa.Data.Alridex.Plan.TimeLineViewToolBar).GetField("mainDateSelector", Private).SetValue(dateBar, new ValvoNia.UI.SpDateTimeInput());
            typeof(ElnoRa.Data.Alridex.Plan.TimeLineViewToolBar).GetField("mainPeriodNumericUpDown", Private).SetValue(dateBar, new DevComponents.Editors.IntegerInput { MaxValue = 100 });
            form.tlvtbDateFilter = dateBar;
            form.stbcProfile = new ElnoRa.SelectTextBox.SelectTextBoxControl();
            form.stbcMaterial = new ElnoRa.SelectTextBox.SelectTextBoxControl();
            form.stbcTreatment = new ElnoRa.SelectTextBox.SelectTextBoxControl();
            form.stbcProduct = new ElnoRa.SelectTextBox.SelectTextBoxControl();
            form.chkOnlyProfiles = new DevComponents.DotNetBar.Controls.CheckBoxX();
            form.chkOnlyProducts = new DevComponents.DotNetBar.Controls.CheckBoxX();
            form.rbWeight = new System.Windows.Forms.RadioButton();
            return form;
        }

        // The to-term manager on the given form and on a stock context of company 7 against the back end.
        private static FormStockToTermManager ToTermManager(FormStockToTerm form, BackEnd server)
        {
            var manager = (FormStockToTermManager)FormatterServices.GetUninitializedObject(typeof(FormStockToTermManager));
            typeof(FormStockToTermManager).GetField("_StockContext", Private).SetValue(manager, server.StockContext());
            Type type = typeof(FormStockToTermManager);
            while (type.GetField("form", Private) == null)
                type = type.BaseType;
            type.GetField("form", Private).SetValue(manager, form);
            return manager;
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
