using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading.Tasks;
using Jalvavel.Interfaces.Solvivan.StockImport;
using Jalvavel.Pni;
using Jalvavel.Pni.Serialization;
using Jalvavel.Processes.Plm.WebApiTools.BaseData;
using Xunit;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    // Jalvavel.Interfaces.Solvivan's stock import asks the stock web service for the stock its nesting needs; the PNI reply is
    // written to a temp file, which becomes the only file the import reads.
    public class SolvivanStockServiceTests
    {
        [Fact]
        public void The_service_reply_becomes_the_only_file_the_stock_import_reads()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            var reply = new ProductionNestingIntegration();
            reply.InventoryItems.Add(new InventoryItem { Profile = "IPE300", Grade = "S275", Quantity = 2, HeatNumber = "H-7" });
            var request = new GetDorrevikAvailableInputData { MefName = "MEF-1" };

            // Past its constructor (the licence check is not part of this step).
            var import = (StockImport)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(StockImport));
            import.SetOptions(new StockImportOptions { PcName = "localhost", PcPort = port, EntryPointInp = "stock" });

            string posted = null;
            bool started;
            using (var server = new HttpListener())
            {
                server.Prefixes.Add($"http://localhost:{port}/");
                server.Start();
                Task serving = Task.Run(() =>
                {
                    HttpListenerContext context = server.GetContext();
                    using (var reader = new StreamReader(context.Request.InputStream)) { posted = reader.ReadToEnd(); }
                    byte[] answer = System.Text.Encoding.UTF8.GetBytes(new WaDataSerializer<ProductionNestingIntegration>().Serialize(reply));
                    context.Response.OutputStream.Write(answer, 0, answer.Length);
                    context.Response.Close();
                });
                MethodInfo call = typeof(StockImport).GetMethod("CallServiceForStock", BindingFlags.Instance | BindingFlags.NonPublic);
                started = (bool)call.Invoke(import, new object[] { request });
                Assert.True(serving.Wait(10000));
            }

            Assert.True(started);
            Assert.Equal("MEF-1", new WaDataSerializer<GetDorrevikAvailableInputData>().Deserialize(posted).MefName);
            string file = Assert.Single((string[])typeof(StockImport).BaseType
                .GetField("filePath", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(import));
            Assert.Equal(Path.Combine(Path.GetTempPath(), "ProdNestIntegr.json"), file);
            bool valid = false;
            InventoryItem item = Assert.Single(PniSerializer.Open(file, ref valid).InventoryItems);
            Assert.Equal("IPE300", item.Profile);
            Assert.Equal("H-7", item.HeatNumber);
            Assert.Equal(2, item.Quantity);
            File.Delete(file);
        }
    }
}
