using System;
using System.Reflection;
using Jalvavel.Interfaces.Garledor.Export;
using Jalvavel.Interfaces.Garledor.ExportSendReservation;
using Jalvavel.Interfaces.Garledor.ImportGetStock;
using Jalvavel.Processes.Api.Link;
using Newtonsoft.Json;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    // Jalvavel.Interfaces.Garledor: its three links stay out of the build. The web API feedback export runs 082's PniPrjExporter,
    // the stock reservation export 082's PniJobExporter (both in 082's Pni folder, out), the stock import 082 Met's
    // RecalcPlateNesting (out). What is in: their options and its screen, and the JSON the links exchange with the web service.
    public class GarledorTests
    {
        private const string Plugin = "Jalvavel.Interfaces.Garledor";

        [Fact]
        public void The_loader_reads_the_dll_and_finds_none_of_its_three_links()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(PluginLoader.DllPath(Plugin));

            Assert.NotNull(loader);
            Assert.Empty(loader.LinkObjectCollection.GetItems(LinkType.NestingStockImport, -1) ?? new LinkTypeObject[0]);
            Assert.Empty(loader.LinkObjectCollection.GetItems(LinkType.NestingStockExport, -1) ?? new LinkTypeObject[0]);
            Assert.Empty(loader.LinkObjectCollection.GetItems(LinkType.FeedbackDataExport, -1) ?? new LinkTypeObject[0]);
        }

        [Fact]
        public void The_options_screen_stops_at_the_hidden_string_of_its_port_input()
        {
            // The designer's port input (038's SpIntegerInput) reads its lock text through the hidden-string runtime, whose
            // encrypted resource did not come.
            var error = Assert.IsType<TargetInvocationException>(Record.Exception(() => new FormExportOptionsManager(new ExportOptions(), false)));
            var inner = Assert.IsType<TypeInitializationException>(error.InnerException);
            Assert.Contains("ResourceStrings.Get", inner.StackTrace);
            Assert.Contains("FormExportOptions.InitializeComponent", inner.StackTrace);
        }

        [Fact]
        public void The_options_come_back_from_their_xml()
        {
            var options = new ExportOptions { PcName = "srv", PcPort = 9001, EntryPointInp = "ep", UserPwd = "pw" };

            string xml = LinkDllLoader.Serialize(options);
            var back = Assert.IsType<ExportOptions>(LinkDllLoader.Deserialize(xml, typeof(ExportOptions)));

            Assert.DoesNotContain("CommTypeInt", xml);
            Assert.Equal(9001, back.PcPort);
            Assert.Equal("ep", back.EntryPointInp);
            Assert.Equal("pw", back.UserPwd);
            Assert.Equal(8001, new ExportOptions().PcPort);
        }

        [Fact]
        public void The_stock_service_reply_is_read_by_header_and_item_and_the_request_names_its_ranges()
        {
            var request = new StockImportInputData();
            request.Headers.Add(new StockImportInputDataElement { Profile = "IPE 200", Grade = "S355", LengthMin = 3000, LengthMax = 4500 });
            string sent = JsonConvert.SerializeObject(request);
            Assert.Contains("\"Headers\":[{\"IDExterne\":\"\",\"Profile\":\"IPE 200\",\"Grade\":\"S355\"", sent);
            Assert.Contains("\"LengthMin\":3000.0,\"LengthMax\":4500.0", sent);

            var reply = JsonConvert.DeserializeObject<StockImportOutputData>(
                "{\"Headers\":[{\"Profile\":\"PLT 10\",\"DSTVProgarlaVel\":\"PLT\",\"Items\":[{\"MaterialNumber\":\"M1\",\"Batch\":\"L7\",\"Quantity\":2,\"Length\":6000,\"Width\":1500.5}]}]}");

            StockImportOuputDataElement header = Assert.Single(reply.Headers);
            Assert.Equal("PLT", header.DSTVProgarlaVel);
            Assert.Equal("", header.Grade);
            StockImportOuputDataElementItem item = Assert.Single(header.Items);
            Assert.Equal("L7", item.Batch);
            Assert.Equal(2, item.Quantity);
            Assert.Equal(1500.5, item.Width);
            Assert.Equal("", item.Plant);
        }

        [Fact]
        public void The_reservation_payload_leaves_out_the_marks_and_a_status_is_ok_in_any_case()
        {
            string json = JsonConvert.SerializeObject(new { MarkC = "C1", Part = "P1", MarkS = "S1" }, new JsonSerializerSettings { ContractResolver = new ConverterContractResolver() });
            Assert.Equal("{\"Part\":\"P1\"}", json);

            Assert.True(JsonConvert.DeserializeObject<ExportDataStatus>("{\"Status\":\"ok\"}").GetResult());
            Assert.False(JsonConvert.DeserializeObject<ExportDataStatus>("{\"Status\":\"KO\",\"Text\":\"refused\"}").GetResult());
            Assert.False(new ExportDataStatus().GetResult());
        }
    }
}
