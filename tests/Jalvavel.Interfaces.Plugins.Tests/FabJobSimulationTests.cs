using System;
using System.IO;
using Jalvavel.Interfaces.Plm.FabJobSimulation.Xml;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Plm.ProductionTree.Serialization;
using ValvoNia.Base.Enums;
using System.Reflection;
using Xunit;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    // The simulation export (link type 11) builds the production trees with 082's NewProductionTreeHelper and PathHelper
    // on its run screen (FormExport, written: the form is in no part); building the link stops at the licence manager. The
    // import link (type 10) loads and runs nothing of its own. The tests run what the export's run does after the
    // simulator: ImportHelper reads the simulator's response file into the exported tree; and the options as the link stores them.
    public class FabJobSimulationTests : IDisposable
    {
        private const string Plugin = "Jalvavel.Interfaces.Plm.FabJobSimulation.Xml";
        private readonly string file = Path.Combine(Path.GetTempPath(), "simul-" + Guid.NewGuid().ToString("N") + ".xml");

        public void Dispose()
        {
            File.Delete(this.file);
        }

        [Fact]
        public void The_loader_finds_the_simulation_import()
        {
            var import = Assert.IsAssignableFrom<IFabJobSimulationImport>(PluginLoader.Load(Plugin, LinkType.FabJobSimulationImport));
            Assert.Equal("STRING_SIMULATION_INTERFACE", import.Name);
            Assert.False(import.HasOptions);
            Assert.False(import.SingleFile);
        }

        [Fact]
        public void The_loader_finds_the_simulation_export_whose_building_stops_at_the_licence_manager()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(PluginLoader.DllPath(Plugin));
            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.FabJobSimulationExport, -1));
            Assert.Equal(typeof(Export).FullName, item.TypeObject.FullName);

            // its constructor reads the licence manager first (VelviLor.Manager, over the missing native Sentinel library),
            // so the run screen is never reached here; GetInstance then searches the loaded assemblies, whose error depends
            // on their order under Mono, so the constructor is called as it calls it
            Assert.NotNull(Record.Exception(() => item.GetInstance()));
            Assert.IsType<TypeInitializationException>(Assert.Throws<TargetInvocationException>(() => Activator.CreateInstance(item.TypeObject)).InnerException);
        }

        private static Project ExportedTree()
        {
            var job = new FabricationJob();
            foreach (int id in new[] { 1, 2 })
            {
                var batch = new Batch { BatchId = id };
                batch.Transforms.Add(new Transform { TrfId = "T" + id + "a" });
                batch.Transforms.Add(new Transform { TrfId = "T" + id + "b" });
                job.Batches.Add(batch);
            }
            var project = new Project();
            project.FabricationJobs.Add(job);
            return project;
        }

        private void WriteResponse(string version, string batches, string ns = "")
        {
            File.WriteAllText(this.file, "<?xml version=\"1.0\"?><SimulationRun" + ns + " version=\"" + version + "\"><ProjectID>P</ProjectID>" +
                "<FabricationJOBs><FabricationJOB><Batches>" + batches + "</Batches></FabricationJOB></FabricationJOBs></SimulationRun>");
        }

        [Fact]
        public void The_response_orders_the_batches_and_times_the_chosen_transforms()
        {
            WriteResponse("2024-03-01", "<Batch ID=\"2\"><Transforms><Transform ID=\"T2b\" StartTime=\"10\" EndTime=\"70\" /></Transforms></Batch>" +
                "<Batch ID=\"1\"><Transforms><Transform ID=\"T1a\" StartTime=\"70\" EndTime=\"100.5\" /></Transforms></Batch>");
            Project tree = ExportedTree();

            Assert.True(ImportHelper.UpdateTree(new ExportOptions { MinSimulVersion = "2024-03-01" }, tree, this.file, out var run));

            Assert.Equal("P", run.ProjectID);
            Batches batches = tree.FabricationJobs[0].Batches;
            Assert.Equal(2, batches.GetById("1").SelectedOrder);
            Assert.Equal(1, batches.GetById("2").SelectedOrder);
            Transform t2b = batches.GetById("2").Transforms.GetById("T2b");
            Assert.True(t2b.Chosen);
            Assert.Equal(TimeSpan.FromSeconds(60), t2b.Duration);
            Assert.Equal(10, t2b.StartTime);
            Assert.Equal(30.5, batches.GetById("1").Transforms.GetById("T1a").Duration.TotalSeconds);
            // steps the response leaves out are not chosen
            Assert.False(batches.GetById("2").Transforms.GetById("T2a").Chosen);
        }

        [Fact]
        public void A_response_in_the_simulator_namespace_is_read_too()
        {
            WriteResponse("2024-03-01", "<Batch ID=\"1\"><Transforms><Transform ID=\"T1b\" StartTime=\"0\" EndTime=\"5\" /></Transforms></Batch>",
                " xmlns=\"com.telveren.simulation\"");
            Project tree = ExportedTree();

            ImportHelper.UpdateTree(new ExportOptions { MinSimulVersion = "2024-03-01" }, tree, this.file, out _);

            Assert.Equal(TimeSpan.FromSeconds(5), tree.FabricationJobs[0].Batches.GetById("1").Transforms.GetById("T1b").Duration);
        }

        [Fact]
        public void A_response_older_than_the_minimum_version_is_refused()
        {
            WriteResponse("2023-12-31", "<Batch ID=\"1\"><Transforms><Transform ID=\"T1a\" StartTime=\"0\" EndTime=\"5\" /></Transforms></Batch>");
            Project tree = ExportedTree();

            Assert.ThrowsAny<Exception>(() => ImportHelper.UpdateTree(new ExportOptions { MinSimulVersion = "2024-01-01" }, tree, this.file, out _));
            Assert.False(tree.FabricationJobs[0].Batches.GetById("1").Transforms.GetById("T1a").Chosen);
        }

        [Fact]
        public void A_batch_the_export_does_not_hold_stops_the_import()
        {
            WriteResponse("2024-03-01", "<Batch ID=\"1\"><Transforms><Transform ID=\"T1a\" StartTime=\"0\" EndTime=\"5\" /></Transforms></Batch>" +
                "<Batch ID=\"9\"><Transforms /></Batch>");
            Project tree = ExportedTree();

            var error = Assert.ThrowsAny<Exception>(() => ImportHelper.UpdateTree(new ExportOptions { MinSimulVersion = "2024-03-01" }, tree, this.file, out _));
            Assert.Equal("Export Batch == null", error.Message);
            // the batch before it keeps its update
            Assert.True(tree.FabricationJobs[0].Batches.GetById("1").Transforms.GetById("T1a").Chosen);
        }

        [Fact]
        public void The_indicator_names_of_nine_and_fourteen_letters_get_their_kind()
        {
            MethodInfo kind = typeof(ImportHelper).Assembly.GetType("Jalvavel.Interfaces.Plm.FabJobSimulation.Xml.PIHelper")
                .GetMethod("StringToFabJobPiType", BindingFlags.Static | BindingFlags.NonPublic);

            Assert.Equal(FabJobPiType.wippeakls, kind.Invoke(null, new object[] { " WipPeakLS " }));
            Assert.Equal(FabJobPiType.avg_processing, kind.Invoke(null, new object[] { "avg_processing" }));
            Assert.Equal(FabJobPiType.avg_loss_value, kind.Invoke(null, new object[] { "avg_loss_value" }));
        }

        [Fact]
        public void The_options_come_back_from_their_xml_as_the_export_stores_them()
        {
            var options = new ExportOptions { ExePath = "/opt/sim/guisim", ShowsPreview = true, DeleteFiles = false, MinSimulVersion = "2024-03-01" };
            options.SimulationModels.Add(new SimulationModel { WsId = 4, ProjectPath = "/p/line.prj", WsList = { 7, 8 }, WsTryCutOnlyList = { 8 } });

            string xml = LinkDllLoader.Serialize(options);
            Assert.Contains("<ShowsPreview>true</ShowsPreview>", xml);
            Assert.Contains("<Worksataion>7</Worksataion>", xml);
            var back = Assert.IsType<ExportOptions>(LinkDllLoader.Deserialize(xml.Replace("<ShowsPreview>true<", "<ShowsPreview> TRUE <"), typeof(ExportOptions)));

            Assert.True(back.ShowsPreview);
            Assert.False(back.DeleteFiles);
            Assert.True(back.CheckLengths);
            Assert.Equal("/opt/sim/guisim", back.ExePath);
            SimulationModel model = Assert.Single(back.SimulationModels);
            Assert.Equal(4, model.WsId);
            Assert.Equal(new[] { 7, 8 }, model.WsList);
            Assert.Equal(new[] { 8 }, model.WsTryCutOnlyList);
        }
    }
}
