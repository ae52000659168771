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
using ElnoRa.Data.Alridex.ProjectManager;
using Jalvavel.Forms.Plm.Stock;
using Jalvavel.Forms.Plm.Stock.Contexts;
using Jalvavel.Processes.Base.BackendApi;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class StockBookingsOptionsTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The stock options screen, with its state selector hidden (drawing statuses off), lists the company's projects
        // of every status (the options grid itself cannot be built here: its column texts are hidden).
        [Fact]
        public void Options_screen_without_state_selector_lists_projects_of_every_status()
        {
            Assert.Contains("projectStatusFilter=255 ", ProjectsRequest(typeof(FormStockOptionsManager), "stockContext", typeof(FormStockOptions), "CreateProjectFilterViewModelList"));
        }

        // The bookings screen, in the same case, lists only the projects in production.
        [Fact]
        public void Bookings_screen_without_state_selector_lists_projects_in_production()
        {
            Assert.Contains("projectStatusFilter=32 ", ProjectsRequest(typeof(FormStockBookingsManager), "_StockContext", typeof(FormStockBookings), "LoadProjectListViewData"));
        }

        // Runs the manager's project-list load on a form whose state selector is hidden, against the back end; the
        // one project answered becomes the list's row. Returns the project request.
        private static string ProjectsRequest(Type managerType, string contextField, Type formType, string load)
        {
            var requests = new List<string>();
            using (var server = new BackEnd(path => path.Contains("/projectmanager/projects") ? "[{\"Id\":5}]" : "[]", requests))
            {
                object manager = FormatterServices.GetUninitializedObject(managerType);
                managerType.GetField(contextField, Private).SetValue(manager, server.StockContext());
                object form = FormatterServices.GetUninitializedObject(formType);
                // The selector's constructor reads hidden texts; one never shown stands hidden.
                formType.GetField("projectMgrStateFilterSelector", Private).SetValue(form, FormatterServices.GetUninitializedObject(typeof(ProjectManagerStateFilterSelector)));
                Type type = managerType;
                while (type.GetField("form", Private) == null)
                    type = type.BaseType;
                type.GetField("form", Private).SetValue(manager, form);
                var rows = (System.Collections.IEnumerable)managerType.GetMethod(load, Private).Invoke(manager, null);
                Assert.Single(rows.Cast<object>());
            }
            return requests.Single(r => r.StartsWith("GET /api/sp/backend/projectmanager/projects?companyId=7&"));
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
