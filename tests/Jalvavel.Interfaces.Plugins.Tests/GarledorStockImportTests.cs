using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading.Tasks;
using Jalvavel.Interfaces.Garledor.Export;
using Jalvavel.Interfaces.Garledor.ImportGetStock;
using Jalvavel.Pni;
using Jalvavel.Pni.Serialization;
using Jalvavel.Processes.Api.Link;
using Newtonsoft.Json;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    // Jalvavel.Interfaces.Garledor's stock import (SAR stock for the nestings): it asks the stock web service for the stock that
    // fits the nesting's details, writes the reply as a PNI file and imports that file.
    public class GarledorStockImportTests
    {
        [Fact]
        public void The_loader_finds_the_stock_import_whose_building_stops_at_the_licence_manager()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(PluginLoader.DllPath("Jalvavel.Interfaces.Garledor"));

            Assert.NotNull(loader);
            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.NestingStockImport, -1));
            Assert.Equal(typeof(StockImport).FullName, item.TypeObject.FullName);
            // Its constructor asks the licence manager, whose type initializer needs the licence library (not here).
            var error = Assert.Throws<TargetInvocationException>(() => Activator.CreateInstance(item.TypeObject));
            Assert.Equal("VelviLor.Manager", Assert.IsType<TypeInitializationException>(error.InnerException).TypeName);
        }

        [Fact]
        public void The_stock_service_reply_becomes_the_only_input_file_with_its_items_as_remnants()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            var reply = new StockImportOutputData();
            var bars = new StockImportOuputDataElement { Profile = "HEA200", Grade = "S355", DSTVProgarlaVel = "I", ProfileGroup = "H" };
            bars.Items.Add(new StockImportOuputDataElementItem { MaterialNumber = "M-1", Plant = "P1", StorageLoc = "L1", Batch = "B1", Quantity = 3, Length = 6000 });
            var plates = new StockImportOuputDataElement { Profile = "PL10", Grade = "S235", DSTVProgarlaVel = "B", ProfileGroup = "Sheet" };
            plates.Items.Add(new StockImportOuputDataElementItem { Quantity = 1, Length = 3000, Width = 1500, Thickness = 10 });
            reply.Headers.Add(bars);
            reply.Headers.Add(plates);

            var request = new StockImportInputData();
            request.Headers.Add(new StockImportInputDataElement { Profile = "HEA200", Grade = "S355", LengthMin = 2000, LengthMax = 4500 });

            // Past its constructor (the licence check is not part of this step).
            var import = (StockImport)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(StockImport));
            import.SetOptions(new ExportOptions { PcName = "localhost", PcPort = port, EntryPointInp = "stock" });

            string posted = null, contentType = null;
            bool started;
            using (var server = new HttpListener())
            {
                server.Prefixes.Add($"http://localhost:{port}/");
                server.Start();
                Task serving = Task.Run(() =>
                {
                    HttpListenerContext context = server.GetContext();
                    contentType = context.Request.ContentType;
                    using (var reader = new StreamReader(context.Request.InputStream)) { posted = reader.ReadToEnd(); }
                    byte[] answer = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(reply));
                    context.Response.OutputStream.Write(answer, 0, answer.Length);
                    context.Response.Close();
                });
                MethodInfo call = typeof(StockImport).GetMethod("StartWebApiDialog", BindingFlags.Instance | BindingFlags.NonPublic);
                started = (bool)call.Invoke(import, new object[] { request });
                Assert.True(serving.Wait(10000));
            }

            Assert.True(started);
            Assert.StartsWith("application/json", contentType);
            Assert.Equal(4500, JsonConvert.DeserializeObject<StockImportInputData>(posted).Headers.Single().LengthMax);
            string file = Assert.Single((string[])typeof(StockImport).BaseType
                .GetField("filePath", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(import));
            Assert.Equal(Path.Combine(Path.GetTempPath(), "GetStock.pni"), file);

            bool valid = false;
            ProductionNestingIntegration pni = PniSerializer.Open(file, ref valid);
            Assert.Equal(2, pni.InventoryItems.Count);
            InventoryItem bar = pni.InventoryItems[0];
            Assert.Equal(Jalvavel.Pni.StockType.Remnant, bar.StockType);
            Assert.Equal("HEA200", bar.Profile);
            Assert.Equal(UOM.mm, bar.Length.UOM);
            Assert.Equal(6000, bar.Length.Value);
            Assert.Equal(3, bar.Quantity);
            Assert.Equal("B1", bar.HeatNumber);
            Assert.Equal("L1", bar.Location);
            Assert.Equal("H", bar.Comment1);
            Assert.Equal("P1", bar.Comment2);
            Assert.Equal("M-1", bar.ItemCode);
            // Only the plate code's items take width and thickness.
            Assert.Equal(1500, pni.InventoryItems[1].Width.Value);
            Assert.Equal(10, pni.InventoryItems[1].Thickness.Value);
            File.Delete(file);
        }
    }
}
