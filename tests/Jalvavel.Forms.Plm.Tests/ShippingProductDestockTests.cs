using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Jalvavel.Forms.Plm.Ship;
using Jalvavel.Forms.Plm.Stock;
using Jalvavel.Forms.Plm.Stock.Contexts;
using Jalvavel.Processes.Base.BackendApi;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class ShippingProductDestockTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The package and shipment screens open the product-destock screen (FormShippingProductDestockManager) on a
        // ShippingProductDestockContext of their stock context. Its OK button sends the lines the destock control hands
        // back (none here) to the back end's destock route, for the context's company and without partial destock, and
        // closes the dialog as OK when the back end says it is done. The back end is a listener on this machine.
        [Fact]
        public void Destock_ok_sends_the_lines_to_the_destock_route_and_closes_as_ok()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
                listener.Start();
                var requests = new List<string>();
                string destockBody = null;
                var serving = Task.Run(() =>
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
                        string answer = "[]";
                        if (path.StartsWith("/api/Login"))
                            answer = "{\"access_token\":\"t\",\"expires_in\":3600}";
                        else if (path.Contains("/ship/destockshippingproduct"))
                        {
                            answer = "true";
                            destockBody = body;
                        }
                        lock (requests)
                            requests.Add(context.Request.HttpMethod + " " + path);
                        var bytes = Encoding.UTF8.GetBytes(answer);
                        context.Response.StatusCode = 200;
                        context.Response.ContentType = "application/json";
                        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                        context.Response.Close();
                    }
                });

                object stockCaller = Caller("BackendApiCallerStockMgr", port);
                object baseInfoCaller = Caller("BackendApiCallerBaseInfo", port);
                var stockContext = (StockContext)typeof(StockContext)
                    .GetConstructors(BindingFlags.Instance | BindingFlags.NonPublic)
                    .Single(c => c.GetParameters().Length == 4)
                    .Invoke(new[] { baseInfoCaller, stockCaller, 7, 3 });

                var destockContext = new ShippingProductDestockContext(stockContext) { PackageToDestockList = new HashSet<int> { 12 } };
                // The form's destock control holds an SP_DataGridView, and the control's designer stops where the grid shows
                // its tool bar (038's SP_DataGridView.auy, no body): the form is built by its base dialog's constructor alone,
                // with the control not yet loaded.
                var form = (FormShippingProductDestock)FormatterServices.GetUninitializedObject(typeof(FormShippingProductDestock));
                typeof(FormShippingProductDestock).BaseType.GetConstructor(Type.EmptyTypes).Invoke(form, null);
                form.shippingProductDestockControl = (ShippingProductDestockControl)FormatterServices.GetUninitializedObject(typeof(ShippingProductDestockControl));
                var manager = (FormShippingProductDestockManager)FormatterServices.GetUninitializedObject(typeof(FormShippingProductDestockManager));
                typeof(FormShippingProductDestockManager).GetField("shippingProductDestockContext", Private).SetValue(manager, destockContext);
                typeof(FormShippingProductDestockManager).BaseType.BaseType.GetField("form", Private).SetValue(manager, form);

                typeof(FormShippingProductDestockManager).GetMethod("BtnOk_Click", Private).Invoke(manager, new object[] { null, EventArgs.Empty });

                Assert.Equal(DialogResult.OK, form.DialogResult);
                listener.Stop();
                serving.Wait(5000);

                lock (requests)
                    Assert.Contains("PATCH /api/sp/backend/ship/destockshippingproduct?companyId=7&allowPartialDestock=false", requests);
                Assert.Equal("[]", destockBody);
            }
        }

        // A back-end caller of 156 (internal there) on the listener's port at 127.0.0.1, logged in as an employee badge of company 7.
        private static object Caller(string name, int port)
        {
            Type type = typeof(ContributorRole).Assembly.GetType("Jalvavel.Processes.Base.BackendApi." + name, true);
            object caller = Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { new Jalvavel.Processes.Api.Model.ContextBase { Login = "42", CpyId = 7 }, ContributorRole.Employee }, null);
            type.GetMethod("SetServer").Invoke(caller, new object[] { "127.0.0.1" });
            type.GetMethod("SetPort").Invoke(caller, new object[] { port });
            return caller;
        }
    }
}
