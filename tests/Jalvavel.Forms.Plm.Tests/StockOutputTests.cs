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
using Xunit;
using ZalneBex.Base;
using ZalneBex.Stock;

namespace Jalvavel.Forms.Plm.Tests
{
    public class StockOutputTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The manual output screen sends the output with only the project lines that have a project and a weight, and the
        // output movement of the back end's answer is the saved record.
        [Fact]
        public void Output_is_saved_with_its_filled_project_lines()
        {
            var requests = new List<string>();
            using (var server = new BackEnd(path => path.StartsWith("/api/sp/backend/stock/output") ? "[{\"Id\":8,\"MvtType\":0},{\"Id\":9,\"MvtType\":1}]" : path.StartsWith("/api/sp/backend/conf/parameters") ? "[]" : null, requests))
            {
                var context = (StockLevelContext)typeof(StockLevelContext).GetConstructors(Private).Single().Invoke(new object[] { server.StockContext() });
                var manager = FormatterServices.GetUninitializedObject(typeof(FormStockOutputManager));
                typeof(FormStockOutputManager).GetField("_stockContext", Private).SetValue(manager, context);
                typeof(FormStockOutputManager).GetField("_stockOutputViewModel", Private).SetValue(manager, new StockOutputViewModel(false) { Quantity = 2 });
                typeof(FormStockOutputManager).GetField("_stockMovementProjectViewModelList", Private).SetValue(manager, Projects(Tuple.Create(4, 70.0), Tuple.Create(0, 10.0), Tuple.Create(5, 0.0)));

                var result = typeof(FormStockOutputManager).GetMethod("StockOutputSave", Private).Invoke(manager, null);

                string sent = requests.Single(r => r.StartsWith("POST /api/sp/backend/stock/output "));
                var body = Newtonsoft.Json.Linq.JObject.Parse(sent.Substring(sent.IndexOf('{')));
                Assert.Equal((int)ZalneBex.Enums.Stock.StockMovementType.Output, (int)body["MvtType"]);
                Assert.Equal((int)ZalneBex.Enums.Stock.StockMovementOrigin.Manual, (int)body["MvtOrigin"]);
                var project = Assert.Single(body["Projects"]);
                Assert.Equal(4, (int)project["ProjectId"]);
                Assert.Equal(70.0, (double)project["Weight"]);
                Assert.Equal(9, (int)result.GetType().GetProperty("NewId").GetValue(result));
            }
        }

        // The weight left to allocate is the output weight less the offcut weight and the weight of the project lines that
        // have both a project and a weight.
        [Fact]
        public void Weight_to_allocate_leaves_out_half_filled_project_lines()
        {
            var output = new StockOutputViewModel(false) { Weight = 120, OffcutWeight = 20 };
            var manager = FormatterServices.GetUninitializedObject(typeof(FormStockOutputManager));
            typeof(FormStockOutputManager).GetField("_stockOutputViewModel", Private).SetValue(manager, output);
            typeof(FormStockOutputManager).GetField("_stockMovementProjectViewModelList", Private).SetValue(manager, Projects(Tuple.Create(4, 50.0), Tuple.Create(6, 20.0), Tuple.Create(0, 15.0)));

            typeof(FormStockOutputManager).GetMethod("ComputeWeightToAllocateValue", Private).Invoke(manager, null);

            Assert.Equal(30.0, output.WeightToAllocate);
        }

        private static StockMovementProjectViewModelList Projects(params Tuple<int, double>[] lines)
        {
            var list = new StockMovementProjectViewModelList(null);
            foreach (var line in lines)
                list.Add(new StockMovementProjectViewModel(new StockMovementProjectDto { ProjectId = line.Item1, Weight = line.Item2 }));
            return list;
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
