using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Jalvavel.Interfaces.Solvivan.StockCommon;
using Jalvavel.Interfaces.Solvivan.StockFile2WebImport;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    // Jalvavel.Interfaces.Solvivan: of its links the stock file import ("stock2web"), the job, project and stock exports and the
    // project import are in the build (the job and stock imports too: SolvivanImportsTests); the web API waits for pieces that are out. The
    // exports and the project import ask the licence manager in their constructors, before anything of theirs runs. The import ranks each file by the
    // folder it lies in (order, delivery, input), reads it as JSON or XML and posts it to the stock back-end, whose address is a
    // PLM database setting: a file it can read goes to that back-end, so the run is tested on a file it cannot read, and the
    // reading through the import's own steps.
    public class SolvivanTests
    {
        private const string Plugin = "Jalvavel.Interfaces.Solvivan";

        [Fact]
        public void The_loader_builds_the_stock_file_import_whose_run_leaves_an_unreadable_file_where_it_is()
        {
            ILinkImport import = (ILinkImport)PluginLoader.Load(Plugin, LinkType.FeedbackDataImport);
            string file = Write(NewFolder(), "IN", "mov1.json", "{ not json");

            import.Run(new[] { file }, null);

            // The folder of the results and archived files is made inside the file's folder; the file, read as no data, is
            // neither sent nor moved.
            Assert.True(Directory.Exists(Path.Combine(Path.GetDirectoryName(file), ".doneFiles")));
            Assert.False(Directory.Exists(Path.GetDirectoryName(file) + "archive"));
            Assert.True(File.Exists(file));
            Assert.False(File.Exists(Path.ChangeExtension(file, ".error")));
        }

        [Fact]
        public void An_automatic_run_of_the_stock_file_link_takes_the_files_in_the_subfolders_of_its_folder()
        {
            string root = NewFolder();
            string file = Write(root, "IN", "mov1.json", "{ not json");
            var link = new AutomaticLink { DllName = PluginLoader.DllPath(Plugin), LinkDirectory = root, Options = "" };

            new LinkImportManager(link).RunImport();

            // The file in the folder's IN subfolder reached the run: its folder got the results folder.
            Assert.True(Directory.Exists(Path.Combine(root, "IN", ".doneFiles")));
            Assert.True(File.Exists(file));
        }

        // A stock file link set to run on its own over a folder, as its row in the PLM's link table gives it.
        private sealed class AutomaticLink : ILinkData
        {
            public int Id => 1;
            public string Name => "stock2web";
            public LinkType LinkType => LinkType.FeedbackDataImport;
            public string DllName { get; set; }
            public int DllOrder => -1;
            public bool IsAutomatic => true;
            public string LinkDirectory { get; set; }
            public object Options { get; set; }
            public int CpyId => 1;
            public System.Data.DataRowState State => System.Data.DataRowState.Unchanged;
            public void SaveTable(bool bAcceptChanges) { }
            public int UserId => 1;
        }

        [Fact]
        public void The_loader_finds_the_job_export_whose_building_stops_at_the_licence_manager()
        {
            AssertStopsAtLicenceManager(LinkType.FabricationJobExport, typeof(global::Jalvavel.Interfaces.Solvivan.JobExport.JobExport));
        }

        [Fact]
        public void The_loader_finds_the_project_export_whose_building_stops_at_the_licence_manager()
        {
            AssertStopsAtLicenceManager(LinkType.ProjectExport, typeof(global::Jalvavel.Interfaces.Solvivan.ProjectExport.ProjectExport));
        }

        [Fact]
        public void The_loader_finds_the_stock_export_whose_building_stops_at_the_licence_manager()
        {
            AssertStopsAtLicenceManager(LinkType.NestingStockExport, typeof(global::Jalvavel.Interfaces.Solvivan.StockExport.StockExport));
        }

        [Fact]
        public void The_loader_finds_the_project_import_which_lists_pni_files_and_whose_run_stops_at_the_licence_check()
        {
            var linkClass = typeof(global::Jalvavel.Interfaces.Solvivan.ProjectImport.ProjectImport);
            AssertStopsAtLicenceManager(LinkType.ProjectImport, linkClass);

            // Built past its constructor (no licence feature), the run of a small PNI project is refused by the licence check
            // before the file is read; the link lists the PNI files of its folder.
            var import = (ILinkImport)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(linkClass);
            string file = Write(NewFolder(), "PRJ", "p1.pni", "<ProductionNestingIntegration />");
            Assert.Throws<VelviLor.ProtectException>(() => import.Run(new[] { file }, null));
            Assert.True(File.Exists(file));
            Assert.Equal("*.pni", import.GetFileFilter());
        }

        // The constructor asks the licence manager whether it is initialised; the manager's type initializer needs the licence
        // library (lsapiw32), which is not here. GetInstance then searches the loaded assemblies, so only its failure is checked,
        // and the cause through the constructor itself.
        private static void AssertStopsAtLicenceManager(LinkType linkType, Type linkClass)
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(PluginLoader.DllPath(Plugin));

            Assert.NotNull(loader);
            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(linkType, -1));
            Assert.Equal(linkClass.FullName, item.TypeObject.FullName);
            Assert.NotNull(Record.Exception(() => item.GetInstance()));
            var error = Assert.Throws<TargetInvocationException>(() => Activator.CreateInstance(item.TypeObject));
            Assert.Equal("VelviLor.Manager", Assert.IsType<TypeInitializationException>(error.InnerException).TypeName);
        }

        [Fact]
        public void Files_are_ranked_by_their_folder_read_in_the_chosen_format_and_deliveries_go_before_inputs()
        {
            string root = NewFolder();
            string input = Write(root, "IN", "mov.json", "{ \"Company\": \"C1\", \"Heat_Number\": \"H42\", \"Remnant\": true }");
            string delivery = Write(root, "OUT", "del.json", "{ \"Delivery_Number\": \"D7\" }");
            string other = Write(root, "MISC", "x.json", "{}");
            var import = new StockF2WImport();

            List<StockFileData> files = Load(import, input, delivery, other);

            Assert.Equal(2, files.Count);
            files.Sort((a, b) => a.GetSortKey().CompareTo(b.GetSortKey()));
            Assert.Equal(delivery, files[0].FileName);
            Assert.Equal("D7", files[0].DeliveryData.DeliveryNumber);
            Assert.Equal("H42", files[1].InputData.HeatNumber);
            Assert.True(files[1].InputData.Remnant);
            Assert.Equal(Path.Combine(root, "IN", ".doneFiles", "mov.result"), files[1].GetModifiedFileName(StockFileData.DorrevikFileNameType.Result));

            // In XML the same delivery file is no delivery; an XML one is.
            import.SetOptions(new StockF2WImportOptions { FormatType = FormatType.Xml });
            Assert.Null(Load(import, delivery)[0].DeliveryData);
            string xml = Write(root, "OUT", "del.xml", "<DeliveryStockMaterial><DeliveryNumber>D8</DeliveryNumber><Clear>true</Clear></DeliveryStockMaterial>");
            StockFileData read = Load(import, xml)[0];
            Assert.Equal("D8", read.DeliveryData.DeliveryNumber);
            Assert.True(read.DeliveryData.Clear);
        }

        [Fact]
        public void The_options_screen_opens_on_the_links_options_and_refuses_an_empty_folder_name()
        {
            var options = new StockF2WImportOptions { FormatType = FormatType.Xml };
            var manager = new FormStockF2WImportOptionsManager(options, false);
            try
            {
                manager.Load();
                Assert.Same(options, manager.Form.bsOptions.DataSource);
                Assert.Equal((int)FormatType.Xml, manager.Form.cbDataSource.SelectedValue);
                Assert.True(manager.Verify());
                options.PrxDelivery = "";
                Assert.False(manager.Verify());
            }
            finally
            {
                ((IDisposable)manager).Dispose();
            }
        }

        // LoadFiles (rank and keep) and LoadFilesData (read) are the run's steps before it sends.
        private static List<StockFileData> Load(StockF2WImport import, params string[] paths)
        {
            var files = (List<StockFileData>)Step(import, "LoadFiles", paths);
            Step(import, "LoadFilesData", files);
            return files;
        }

        private static object Step(StockF2WImport import, string name, object argument)
        {
            return typeof(StockF2WImport).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(import, new[] { argument });
        }

        private static string NewFolder()
        {
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "solvivan-" + Guid.NewGuid().ToString("N"))).FullName;
        }

        private static string Write(string root, string folder, string name, string text)
        {
            string path = Path.Combine(Directory.CreateDirectory(Path.Combine(root, folder)).FullName, name);
            File.WriteAllText(path, text);
            return path;
        }
    }
}
