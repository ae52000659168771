using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Jalvavel.Interfaces.Sysaro.Feedback.File;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using ValvoNia.Base.Enums;
using Xunit;
using LorbeviaExportOptions = Jalvavel.Interfaces.Lorbevia.FeedbackExport.ExportOptions;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    // The plug-ins on the PLM screens and interfaces: 074 (the stock Excel and nesting imports), 103 (Lorsaza import over 116's DSTV import), 087 (Sysaro:
    // the Tecnoma feedback import; its Trumpf export and web API are out) and 021 (Lorbevia: its options; its stock import has
    // its own test file).
    public class PlmPluginsTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "plm-plugins-" + Guid.NewGuid().ToString("N"));

        public PlmPluginsTests()
        {
            Directory.CreateDirectory(this.dir);
        }

        public void Dispose()
        {
            Directory.Delete(this.dir, true);
        }

        [Fact]
        public void The_loader_lists_the_lorsaza_import_as_a_project_import_whose_building_stops_at_the_licence_manager()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(PluginLoader.DllPath("Jalvavel.Interfaces.Lorsaza.Import"));

            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.ProjectImport, -1));
            Assert.Equal(typeof(Jalvavel.Interfaces.Lorsaza.Import.Import).FullName, item.TypeObject.FullName);
            // Its constructor's first line asks the licence manager for the custom-interface feature, over the native
            // licence library, which is not here (which error comes out depends on what the other tests loaded before).
            var error = Assert.Throws<TargetInvocationException>(() => Activator.CreateInstance(item.TypeObject));
            Assert.True(error.InnerException is EntryPointNotFoundException || error.InnerException is TypeInitializationException, error.InnerException.ToString());
        }

        [Fact]
        public void The_loader_lists_the_sysaro_feedback_import_whose_building_stops_at_the_licence_manager()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(PluginLoader.DllPath("Jalvavel.Interfaces.Sysaro"));

            // It carries link id 1, so the PLM finds it under that id.
            Assert.Empty(loader.LinkObjectCollection.GetItems(LinkType.FeedbackDataImport, -1));
            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.FeedbackDataImport, 1));
            Assert.Equal(typeof(Jalvavel.Interfaces.Sysaro.Feedback.Import.Import).FullName, item.TypeObject.FullName);
            // Past its options, the constructor asks whether the licence manager is initialised.
            var error = Assert.Throws<TargetInvocationException>(() => Activator.CreateInstance(item.TypeObject));
            Assert.True(error.InnerException is EntryPointNotFoundException || error.InnerException is TypeInitializationException, error.InnerException.ToString());
        }

        [Fact]
        public void The_loader_builds_the_stock_excel_import_whose_file_filter_follows_its_format()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(PluginLoader.DllPath("Jalvavel.Interfaces.Stock"));

            // 074's Excel import carries link id 1 among the nesting-stock imports.
            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.NestingStockImport, 1));
            var import = (Jalvavel.Interfaces.Stock.Excel.Import.Import)item.GetInstance();
            Assert.Equal("Fichiers Excel|*.xls;*.csv;*.xlsx", import.GetFileFilter());
            ((Jalvavel.Interfaces.Stock.Excel.Import.ImportOptions)import.GetOptions()).Format = ValvoNia.Base.InterfaceFileFormat.XLSX;
            Assert.Equal("Fichiers Excel OpenXML|*.xlsx", import.GetFileFilter());
        }

        [Fact]
        public void The_tecnoma_file_reader_strips_quotes_times_rows_without_an_end_after_the_last_and_keeps_rows_after_the_filter()
        {
            string path = Path.Combine(this.dir, "tecnoma.csv");
            File.WriteAllLines(path, new[]
            {
                "start;time;end;time;project;order;part;todo;done;heat",
                "14/12/2026 10;00:00;14/12/2026;10:05:00;\"P1\";O7;A12;4;3;H1",
                "14/12/2026 10;06:00;;;\"P1\";O7;A13;2;2;H2",
                "14/12/2026 10;07:00;14/12/2026;10:10:00;P2;O8;B1;1;1;H3",
            });

            TecnomaRaw[] rows = TecnomaRaw.GetRawForFiles("TECNOMA", new[] { path }, new DateTime(2026, 12, 14, 10, 5, 0));

            // The first row ends exactly at the filter time and is skipped; the second has no end and takes the first's + 1 s.
            Assert.Equal(new[] { 2, 3 }, rows.Select(r => r.RowFileIndex).ToArray());
            Assert.Equal(new DateTime(2026, 12, 14, 10, 5, 1), rows[0].TimeStampEnd);
            Assert.Equal(new DateTime(2026, 12, 14, 10, 6, 0), rows[0].TimeStampStart);
            Assert.Equal("P1", rows[0].ProjectName);
            Assert.Equal("A13", rows[0].PartName);
            Assert.Equal(2, rows[0].QtyDone);
            Assert.Equal("O8", rows[1].OrderNumber);
            Assert.Equal("H3", rows[1].HeatNumber);
        }

        [Fact]
        public void The_trumpf_info_file_writes_fixed_width_part_lines_with_its_text_fields_cut_to_eight()
        {
            var info = new Jalvavel.Interfaces.Sysaro.Export.Trumpf.InfoFile();
            info.Rows.Add(new Jalvavel.Interfaces.Sysaro.Export.Trumpf.InfoFileRow
            {
                FileName = "AP123456789", Name = "ALPHA-5", Project = "Alpha", Quantity = 3, Nature = "135", Thickness = 5, Material = "S235JR",
            });

            Assert.True(info.Write(this.dir));

            string[] lines = File.ReadAllLines(Path.Combine(this.dir, "Info.txt"));
            Assert.Equal(";", lines[0]);
            Assert.Equal("AP123456ALPHA-5 Alpha        31355               S235JR  ", lines[2]);
        }

        [Fact]
        public void The_lorbevia_loader_finds_no_link_and_its_options_come_back_through_the_loaders_xml()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(PluginLoader.DllPath("Jalvavel.Interfaces.Lorbevia"));
            Assert.Empty((loader?.LinkObjectCollection.GetItems(LinkType.FeedbackDataExport, -1)) ?? new LinkTypeObject[0]);

            // The password is left unset: it goes through 091's cipher, whose key is not a valid AES key size here.
            var options = new LorbeviaExportOptions { LastProcessedFeedbackId = 42 };
            options.Connection.Name = "erp";
            options.Connection.Server = "127.0.0.1";
            options.Connection.IntegratedSecurity = true;

            string xml = LinkDllLoader.Serialize(options);
            var back = (LorbeviaExportOptions)LinkDllLoader.Deserialize(xml, typeof(LorbeviaExportOptions));

            Assert.Contains("Name=\"erp\"", xml);
            Assert.Equal("127.0.0.1", back.Connection.Server);
            Assert.True(back.Connection.IntegratedSecurity);
            Assert.Null(back.Connection.PasswordDecrypted);
            Assert.Equal(42, back.LastProcessedFeedbackId);
        }
    }
}
