using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using ValvoNia.Base.Enums;
using Xunit;
using FeedbackExport = Jalvavel.Interfaces.GarraNix.FeedbackExport;
using JobExport = Jalvavel.Interfaces.GarraNix.JobExport;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    // Building either export stops at its constructor's first line, the licence manager (VelviLor.Manager, over the
    // missing native Sentinel library); past it, both read their rows from the database (the feedback weighings, the
    // nesting bars of a fabrication job).
    public class GarraNixExportTests
    {
        private const string Plugin = "Jalvavel.Interfaces.GarraNix";

        [Fact]
        public void The_loader_lists_the_feedback_export_and_the_job_export()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(PluginLoader.DllPath(Plugin));
            Assert.Equal(typeof(FeedbackExport.Export).FullName, Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.FeedbackDataExport, -1)).TypeObject.FullName);
            Assert.Equal(typeof(JobExport.Export).FullName, Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.FabricationJobExport, -1)).TypeObject.FullName);
        }

        [Fact]
        public void The_feedback_options_keep_the_last_id_and_format_through_the_loaders_xml_and_the_weigher_names_are_built_in()
        {
            var options = new FeedbackExport.ExportOptions { LastProcessedFeedbackId = 42, Format = GarraNixImportFileFormat.TXT, CSVSeparator = ",", ExportHeader = true };
            options.CnwInfoList.Clear();

            var back = (FeedbackExport.ExportOptions)LinkDllLoader.Deserialize(LinkDllLoader.Serialize(options), typeof(FeedbackExport.ExportOptions));

            Assert.Equal(42, back.LastProcessedFeedbackId);
            Assert.Equal(GarraNixImportFileFormat.TXT, back.Format);
            Assert.Equal(",", back.CSVSeparator);
            Assert.True(back.ExportHeader);
            Assert.Equal(new[] { 32, 64, 128, 256, 512 }, back.CnwInfoList.Select(c => c.CnwCode));
        }

        [Fact]
        public void The_feedback_options_screen_opens_on_the_stored_format_and_writes_the_picked_format_back()
        {
            var options = new FeedbackExport.ExportOptions { Format = GarraNixImportFileFormat.TXT };
            using (var manager = new FeedbackExport.FormExportOptionsManager(options, false))
            {
                manager.Load();
                var combo = (DevComponents.DotNetBar.Controls.ComboBoxEx)typeof(FeedbackExport.FormExportOptions)
                    .GetField("cbFormat", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(manager.Form);
                Assert.Equal(GarraNixImportFileFormat.TXT, combo.SelectedItem);

                combo.SelectedItem = GarraNixImportFileFormat.CSV;

                Assert.Equal(GarraNixImportFileFormat.CSV, options.Format);
            }
        }

        [Fact]
        public void The_job_export_writes_its_file_with_a_semicolon_when_the_separator_is_cleared()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            try
            {
                var export = (JobExport.Export)FormatterServices.GetUninitializedObject(typeof(JobExport.Export));
                export.SetOptions(new JobExport.ExportOptions { CSVSeparator = "" });
                typeof(JobExport.Export).GetField("exportFolderPath", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(export, folder);
                var workBook = new SmartXLS.WorkBook();
                workBook.setText(1, 0, "BAR");
                workBook.setText(1, 1, "R1");

                typeof(JobExport.Export).GetMethod("SaveWorkBook", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(export, new object[] { workBook, 42 });

                string file = Assert.Single(Directory.GetFiles(folder, "Fab42_*.ddt"));
                Assert.Contains("BAR;R1", File.ReadAllLines(file));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
