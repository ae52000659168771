using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using Jalvavel.Interfaces.Cymerel.ElleTraData;
using Jalvavel.Interfaces.Cymerel.Export;
using Jalvavel.Interfaces.Cymerel.ExportData;
using Jalvavel.Interfaces.Cymerel.StockBrowse;
using Jalvavel.Interfaces.Cymerel.Utilities;
using Jalvavel.Processes.Api.Link;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    // The loader finds one link in the part, the stock browse project import; building it stops at its constructor's first
    // line, the licence manager (VelviLor.Manager, over the missing native Sentinel library); past it, its names are
    // CymerelStrings' texts, which did not come, and its run asks the stock web service. The feedback export is listed too; its
    // constructor stops at the same licence manager, its run asks the PLM database and then reads its SQL lines as hidden strings.
    // The project export is listed too; its constructor stops at the same licence manager, its run asks the PLM database and then
    // reads its cache folder name as a hidden resource name. The ElleTra feedback import is listed too; its constructor stops at the same licence manager, and its run stops
    // under Mono at its progress form; past it, its worker takes the record files by name and renames each one it took (the
    // records it reads go to the PLM database). These tests run the feedback file the export writes and its options screen resends from, the codes it
    // computes, the ElleTra record files the import reads, and the stock browse options screen, and stop the export's options screen where it stops.
    public class CymerelTests : IDisposable
    {
        private const string Plugin = "Jalvavel.Interfaces.Cymerel";
        private readonly string folder = Path.Combine(Path.GetTempPath(), "cymerel-" + Guid.NewGuid().ToString("N"));

        public CymerelTests()
        {
            Directory.CreateDirectory(this.folder);
        }

        public void Dispose()
        {
            Directory.Delete(this.folder, true);
        }

        [Fact]
        public void The_loader_lists_the_stock_browse_import_whose_building_stops_at_the_licence_manager()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(PluginLoader.DllPath(Plugin));
            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.ProjectImport, -1));
            Assert.Equal("Jalvavel.Interfaces.Cymerel.StockBrowse.StockBrowseAsImport", item.TypeObject.FullName);

            var error = Assert.IsType<TargetInvocationException>(Record.Exception(() => Activator.CreateInstance(item.TypeObject, true)));
            Assert.IsType<TypeInitializationException>(error.InnerException);
        }

        [Fact]
        public void The_feedback_export_refuses_its_options_screen_without_a_licence_and_reads_back_its_options()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(PluginLoader.DllPath(Plugin));
            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.FeedbackDataExport, -1));
            Assert.Equal("Jalvavel.Interfaces.Cymerel.Export.Export", item.TypeObject.FullName);
            Assert.IsType<TargetInvocationException>(Record.Exception(() => Activator.CreateInstance(item.TypeObject, true)));

            var export = (Jalvavel.Interfaces.Cymerel.Export.Export)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(item.TypeObject);
            Assert.False(export.CheckLicense());
            Assert.Throws<VelviLor.ProtectException>(() => export.ShowDialogOptions());

            export.SetOptions(new ExportOptions { WasteBeams = 900, UrlName = "FEEDBACK", LastProcessedFeedbackId = 41 });
            string xml = export.SerializeOptions();
            export.DeserializeOptions("<not options/>");
            Assert.Equal(1500, ((ExportOptions)export.GetOptions()).WasteBeams);
            export.DeserializeOptions(xml);
            var options = (ExportOptions)export.GetOptions();
            Assert.Equal(900, options.WasteBeams);
            Assert.Equal("FEEDBACK", options.UrlName);
            Assert.Equal(41, options.LastProcessedFeedbackId);
        }

        [Fact]
        public void The_project_export_is_listed_and_refuses_its_options_screen_without_a_licence()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(PluginLoader.DllPath(Plugin));
            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.ProjectExport, -1));
            Assert.Equal("Jalvavel.Interfaces.Cymerel.PrjExport.PrjExport", item.TypeObject.FullName);
            Assert.IsType<TargetInvocationException>(Record.Exception(() => Activator.CreateInstance(item.TypeObject, true)));

            var export = (Jalvavel.Processes.Base.Link.IProjectExport)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(item.TypeObject);
            Assert.False(export.CheckLicense());
            Assert.Throws<VelviLor.ProtectException>(() => export.ShowDialogOptions());
        }

        [Fact]
        public void The_feedback_import_renames_a_supplier_file_it_took_and_leaves_it_on_the_next_run()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(PluginLoader.DllPath(Plugin));
            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.FeedbackDataImport, -1));
            Assert.Equal("Jalvavel.Interfaces.Cymerel.Import.Import", item.TypeObject.FullName);
            Assert.IsType<TargetInvocationException>(Record.Exception(() => Activator.CreateInstance(item.TypeObject, true)));
            var import = (Jalvavel.Processes.Base.Link.IFeedbackDataImport)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(item.TypeObject);

            // a supplier file without a line of ten fields (nothing for the database) and a file of no record type
            string supplier = Path.Combine(this.folder, "FOR0001.fdb");
            string other = Path.Combine(this.folder, "XYZ0001.fdb");
            File.WriteAllText(supplier, "123;ACME\r\n");
            File.WriteAllText(other, "");

            // the run stops under Mono at its progress form (user32 GetActiveWindow) before it touches a file; past it, its
            // worker takes the files
            Assert.IsType<EntryPointNotFoundException>(Record.Exception(() => import.Run(new[] { supplier, other }, null)));
            Assert.True(File.Exists(supplier));
            MethodInfo work = item.TypeObject.GetMethod("BgwImportDoWork", BindingFlags.Instance | BindingFlags.NonPublic);
            work.Invoke(import, new object[] { null, new DoWorkEventArgs(null) });

            Assert.False(File.Exists(supplier));
            Assert.True(File.Exists(other));
            string done = Assert.Single(Directory.GetFiles(this.folder, "FOR0001*"));
            Assert.EndsWith("FOR0001_OK.fdb", done);

            Record.Exception(() => import.Run(new[] { done }, null));
            work.Invoke(import, new object[] { null, new DoWorkEventArgs(null) });
            Assert.Equal(new[] { done, other }, Directory.GetFiles(this.folder).OrderBy(f => f));
        }

        [Fact]
        public void The_feedback_file_is_written_as_indented_json_and_read_back_with_the_offcut_waste_flag_only()
        {
            var data = new FdbExportData();
            var element = new FdbElement();
            element.SpSca.NestingName = "12_3";
            element.SpSca.Length = 6000;
            element.SpCar.Length = 400;
            element.SpCar.Waste = 1;
            element.SpParts.Add(new FdbPart { Project = "P1", Part = "A1", Qty = 2, Length = 2800, Weight = 55 });
            data.Elements.Add(element);

            CymerelHelperClass.SaveFeedbackJson(this.folder, data, "line 1</br>line 2");

            string file = Path.Combine(this.folder, "FeedbackData_" + data.TimeStamp + ".cymerel");
            string json = File.ReadAllText(file);
            Assert.Equal(1, CountOf(json, "\"Waste\""));
            Assert.Equal("line 1\r\nline 2", File.ReadAllText(Path.ChangeExtension(file, ".txt")));

            FdbExportData back = CymerelHelperClass.LoadFeedbackJson(file);
            Assert.True(back.HasValidData());
            FdbElement read = Assert.Single(back.Elements);
            Assert.Equal("12_3", read.SpSca.NestingName);
            Assert.Equal(1, read.SpCar.Waste);
            FdbPart part = Assert.Single(read.SpParts);
            Assert.Equal("A1", part.Part);
            Assert.Equal(2, part.Qty);
            Assert.Equal(2800, part.Length);
        }

        [Fact]
        public void The_stock_code_is_profile_material_T_and_a_length_letter_for_bars_only()
        {
            Assert.Equal("P40ALUTN", CymerelHelperClass.ComputeInfinityCode(" P40 ", "ALU", 4999, false));
            Assert.Equal("P40ALUTH", CymerelHelperClass.ComputeInfinityCode("P40", "ALU", 10000, false));
            Assert.Equal("P40ALUT", CymerelHelperClass.ComputeInfinityCode("P40", "ALU", 10001, false));
            Assert.Equal("R20S355TF", CymerelHelperClass.ComputeInfinityCode("R20", "S355", 2999, true));
            Assert.Equal("R20S355TG", CymerelHelperClass.ComputeInfinityCode("R20", "S355", 3000, true));
            Assert.Equal("R20S355T", CymerelHelperClass.ComputeInfinityCode("R20", "S355", 3000, true, true));
        }

        [Fact]
        public void The_project_code_is_read_by_project_number_and_is_empty_when_the_project_is_missing()
        {
            var projects = new DataTable();
            projects.Columns.Add("prj_num", typeof(string));
            projects.Columns.Add("CO25_COD", typeof(string));
            projects.Rows.Add("O'Hara", " C25 ");
            projects.Rows.Add("P2", DBNull.Value);

            Assert.Equal("C25", CymerelHelperClass.GetProjectCode("O'Hara", projects));
            Assert.Equal("", CymerelHelperClass.GetProjectCode("P2", projects));
            Assert.Equal("", CymerelHelperClass.GetProjectCode("P9", projects));
        }

        [Fact]
        public void A_supplier_file_keeps_the_lines_of_ten_fields_and_skips_the_others()
        {
            string file = Path.Combine(this.folder, "FOR0001.fdb");
            File.WriteAllLines(file, new[]
            {
                " 123 ;ACME;Via Roma 1;00100;Roma;RM;IT;30;F;S",
                "124;ACME;Via Roma 1;00100;Roma;RM;IT;30;F",
                "125;B;C;D;E;F;G;H;I;J;K"
            });

            var records = new LoadBaseDataInDatabase<ClRecFOR>();
            Assert.True(records.LoadData(file));

            ClRecFOR record = Assert.Single(records.ElementList);
            Assert.Equal("123", record.MasterKey);
            Assert.False(new LoadBaseDataInDatabase<ClRecCLI>().LoadData(Path.Combine(this.folder, "CLI_missing.fdb")));
        }

        [Fact]
        public void The_export_options_screen_stops_at_the_hidden_string_of_its_port_input()
        {
            // The designer's port input (038's SpIntegerInput) reads its lock text through the hidden-string runtime, whose
            // encrypted resource did not come.
            var error = Assert.IsType<TargetInvocationException>(Record.Exception(() => new FormExportOptionsManager(new ExportOptions(), false)));
            var inner = Assert.IsType<TypeInitializationException>(error.InnerException);
            Assert.Contains("ResourceStrings.Get", inner.StackTrace);
            Assert.Contains("FormExportOptions.InitializeComponent", inner.StackTrace);
        }

        [Fact]
        public void The_stock_browse_options_screen_shows_the_cache_folder_of_the_options()
        {
            var options = new StockBrowseImportOptions { FilePath = this.folder };
            using (var manager = new FormBrowseOptionsManager(options, false))
            {
                manager.Load();
                Assert.Equal(this.folder, manager.Form.tbPath.Text);
            }
        }

        private static int CountOf(string text, string part)
        {
            int count = 0;
            for (int i = text.IndexOf(part, StringComparison.Ordinal); i >= 0; i = text.IndexOf(part, i + 1, StringComparison.Ordinal))
                count++;
            return count;
        }
    }
}
