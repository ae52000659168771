using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Jalvavel.Interfaces.Garledor.Export;
using Jalvavel.Interfaces.Garledor.ExportSendReservation;
using Jalvavel.Interfaces.Garledor.ImportGetStock;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Plm.Link;
using Jalvavel.Processes.Plm.Pni;
using Newtonsoft.Json;
using NormeLin;
using NormeLin.Plm.Fabjob;
using ValvoNia.Base.Enums;
using ValvoNia.UI;
using Xunit;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    // Jalvavel.Interfaces.Garledor: the stock reservation export is in (it writes its PNI through 082's PniJobExporter), and the web API
    // feedback export (through 082's PniPrjExporter); the stock import has tests of its own (GarledorStockImportTests). Also in: their
    // options and its screen, and the JSON the links exchange with the web service.
    public class GarledorTests
    {
        private const string Plugin = "Jalvavel.Interfaces.Garledor";

        [Fact]
        public void The_loader_finds_the_stock_reservation_export_whose_building_stops_at_the_licence_manager()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(PluginLoader.DllPath(Plugin));

            Assert.NotNull(loader);
            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.NestingStockExport, -1));
            Assert.Equal(typeof(StockExport).FullName, item.TypeObject.FullName);

            // Its constructor asks the licence manager whether it is initialised; the manager's type initializer needs the
            // licence library (lsapiw32), which is not here. GetInstance then searches the loaded assemblies, so the constructor
            // is called as it calls it.
            Assert.NotNull(Record.Exception(() => item.GetInstance()));
            var error = Assert.Throws<TargetInvocationException>(() => Activator.CreateInstance(item.TypeObject));
            var cause = Assert.IsType<TypeInitializationException>(error.InnerException);
            Assert.Equal("VelviLor.Manager", cause.TypeName);
        }

        [Fact]
        public void The_loader_finds_the_web_api_export_whose_building_stops_at_the_licence_manager()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(PluginLoader.DllPath(Plugin));

            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.FeedbackDataExport, -1));
            Assert.Equal(typeof(global::Jalvavel.Interfaces.Garledor.Export.Export).FullName, item.TypeObject.FullName);

            // As the stock export, its constructor asks the licence manager first.
            Assert.NotNull(Record.Exception(() => item.GetInstance()));
            var error = Assert.Throws<TargetInvocationException>(() => Activator.CreateInstance(item.TypeObject));
            Assert.Equal("VelviLor.Manager", Assert.IsType<TypeInitializationException>(error.InnerException).TypeName);
        }

        [Fact]
        public void The_project_export_behind_the_web_api_export_wants_projects_or_a_selection_and_otherwise_stops_at_the_database()
        {
            using (var exporter = new PniPrjExporter())
            {
                Exception aborted = null;
                exporter.Aborted += (s, e) => aborted = e.Exception;

                exporter.Run(new PniPrjExporterArgs());
                Assert.Equal("OrderProjects", Assert.IsType<ArgumentNullException>(aborted).ParamName);

                aborted = null;
                var args = new PniPrjExporterArgs();
                args.BradavanPrjId.Add(12);
                PniPrjExporterResult result = exporter.Run(args);
                // The project's part table is the first query; no database connection is set up here.
                Assert.NotNull(aborted);
                Assert.Contains("Part_Factory.GetByProjectId", aborted.StackTrace);
                Assert.Empty(result.dctResult);
            }
        }

        [Fact]
        public void The_job_export_behind_the_reservation_refuses_a_job_without_mef_and_otherwise_stops_at_the_database()
        {
            // The export asks 082's PniJobExporter for the first job's MEF as GetPni does, and posts nothing when no PNI file comes.
            string folder = Path.GetTempPath();
            string name = Guid.NewGuid().ToString("N") + ".pni";
            var args = new PniJobExporterArgs { ExportFolderPath = folder, ExportFilename = name, PartExportFormat = Jalvavel.Pni.PartExportFormat.PartList };

            Exception aborted = null;
            using (var exporter = new PniJobExporter())
            {
                exporter.Aborted += (s, e) => aborted = e.Exception;

                args.MefId = 0;
                exporter.Run(args);
                Assert.Equal("param.Args.MefId", Assert.IsType<ArgumentNullException>(aborted).ParamName);

                aborted = null;
                args.MefId = 12;
                exporter.Run(args);
                // The MEF's part table is the first query; no database connection is set up here.
                Assert.NotNull(aborted);
                Assert.Contains("Part_Factory.GetByMefId", aborted.StackTrace);
            }
            Assert.False(File.Exists(Path.Combine(folder, name)));
        }

        [Fact]
        public void The_reservation_export_shows_the_error_of_its_job_export()
        {
            // The first job's PNI export stops at the database (no connection here) and the run hands that error to the message
            // box; under Mono the box stops at its GetActiveWindow call into user32, and that is what leaves the run.
            var jobs = new SP_DataTable("MEF");
            jobs.Columns.Add("MEF_ID", typeof(int));
            jobs.Rows.Add(12);
            var export = (StockExport)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(StockExport));
            using (var owner = new Form())
            {
                var parameters = new NestDorrevikExportParameters(new MultiThreading(owner), null, default(NestingType), null, null, null, null, null,
                    new Fabjob_Table(jobs), null, null, null, 0);

                var box = Assert.IsType<EntryPointNotFoundException>(Record.Exception(() => export.Run(null, null, Path.GetTempPath(), parameters)));
                Assert.Contains("ElnoRa.MessageBox.Show", box.StackTrace);
                Assert.False(Application.UseWaitCursor);
            }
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
