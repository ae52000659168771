using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Threading.Tasks;
using Jalvavel.Forms.Plm.Nesting;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.OptimizeCuttingView;
using ValvoNia.Base.Enums;
using Jalvavel.Processes.Base.BackendApi;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class NestingStockUpdateTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The stock update of a saved nesting (its worker's job, as Start runs it): with no changed stock row it still
        // sends, in one call, the stock rows removed from the plan (id, stock type, origin) and the nesting's deletion.
        [Fact]
        public void Stock_update_sends_removed_stock_rows_of_a_saved_nesting()
        {
            var bodies = new List<string>();
            using (var server = new BackEnd(bodies))
            {
                var nestings = new DataTable();
                foreach (string column in new[] { "NES_ID", "NES_BON", "NES_STA" })
                    nestings.Columns.Add(column, typeof(object));
                var nesting = new Nesting_Row(nestings) { NES_ID = 9, NES_BON = 12 };
                var plan = (OptimizeCuttingViewTable)FormatterServices.GetUninitializedObject(typeof(OptimizeCuttingViewTable));
                plan.NestingRow = nesting;
                // The stock table is left empty without its constructor (its column names are hidden strings).
                var stock = (Neststk_Table)FormatterServices.GetUninitializedObject(typeof(Neststk_Table));
                typeof(Collection<Neststk_Row>).GetField("items", Private).SetValue(stock, new List<Neststk_Row>());
                plan.NestDorrevikTable = stock;
                typeof(OptimizeCuttingViewTable).GetField("_optimizeCuttingList", Private).SetValue(plan, new BindingList<OptimizeCutting>());

                var update = new UpdateStockPlmNesting(server.NestingContext(), null)
                {
                    OptimizeCuttingViewTable = plan,
                    DeleteNesting = true,
                    DeletedNestDorrevikInfos = new[] { Tuple.Create(31, StockType.Chute_stock, 4), null }
                };
                var work = new DoWorkEventArgs(null);
                typeof(UpdateStockPlmNesting).GetMethod("Bw_DoWork", Private).Invoke(update, new object[] { null, work });

                Assert.NotNull(work.Result);
            }
            string body = Assert.Single(bodies);
            Assert.Contains("\"DeleteNesting\":true", body);
            Assert.Contains("\"Id\":31", body);
            Assert.Contains("\"OriginId\":4", body);
        }

        // The back end: a listener on 127.0.0.1 at a free port answering the login and recording the stock saves.
        private sealed class BackEnd : IDisposable
        {
            private readonly HttpListener listener = new HttpListener();
            private readonly int port;

            public BackEnd(List<string> bodies)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
                listener.Start();
                Task.Run(() =>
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
                        if (path.StartsWith("/api/sp/backend/nesting/nestingstocks"))
                            lock (bodies)
                                bodies.Add(body);
                        var bytes = Encoding.UTF8.GetBytes(path.StartsWith("/api/Login") ? "{\"access_token\":\"t\",\"expires_in\":3600}" : "[]");
                        context.Response.StatusCode = 200;
                        context.Response.ContentType = "application/json";
                        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                        context.Response.Close();
                    }
                });
            }

            // A nesting context of company 7 on back-end callers of 156 (internal there) set to this listener.
            public NestingContext NestingContext()
            {
                return (NestingContext)typeof(NestingContext)
                    .GetConstructors(Private)
                    .Single(c => c.GetParameters().Length == 3)
                    .Invoke(new[] { Caller("BackendApiCallerBaseInfo"), Caller("BackendApiCallerNesting"), 7 });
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
                listener.Close();
            }
        }
    }
}
