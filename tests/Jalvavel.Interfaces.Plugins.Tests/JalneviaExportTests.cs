using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using ValvoNia.Base.Enums;
using Xunit;
using Imp1 = Jalvavel.Interfaces.Job.Jalnevia.Imp1;
using LineExportOptions = Jalvavel.Interfaces.Job.Jalnevia.Exp1.ExportOptions;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    // Jalvavel.Interfaces.Job.Jalnevia: building the line export (fabrication job) and the CAM csv export (project)
    // stops at the licence manager (VelviLor.Manager, over the missing native Sentinel library); their runs then read the
    // PLM database. What runs before: the loader's listing and the stored options. The job import (Imp1, .ips files) is
    // built likewise: its constructor asks the licence manager first, so its run (whose texts are hidden strings read
    // through StringTableDecoder) cannot be reached; its options screen opens as the import opens it.
    public class JalneviaExportTests
    {
        private const string Plugin = "Jalvavel.Interfaces.Job.Jalnevia";

        [Fact]
        public void The_loader_finds_the_line_export_and_the_cam_export_under_link_id_0()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(PluginLoader.DllPath(Plugin));
            Assert.Equal("Jalvavel.Interfaces.Job.Jalnevia.Exp1.Export", Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.FabricationJobExport, 0)).TypeObject.FullName);
            Assert.Equal("Jalvavel.Interfaces.Plm.Jalnevia.Exp2.Export.Export", Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.ProjectExport, 0)).TypeObject.FullName);
        }

        [Fact]
        public void The_line_export_options_keep_their_format_and_separator()
        {
            var options = (LineExportOptions)LinkDllLoader.Deserialize(
                LinkDllLoader.Serialize(new LineExportOptions { Format = ValvoNia.Base.InterfaceFileFormat.CSV, CSVSeparator = "|" }), typeof(LineExportOptions));
            Assert.Equal(ValvoNia.Base.InterfaceFileFormat.CSV, options.Format);
            Assert.Equal("|", options.CSVSeparator);
        }

        [Fact]
        public void The_loader_lists_the_job_import_as_link_0_whose_building_stops_at_the_licence_manager()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(PluginLoader.DllPath(Plugin));
            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.FabricationJobImport, 0));
            Assert.Equal(typeof(Imp1.Import).FullName, item.TypeObject.FullName);
            var error = Assert.Throws<System.Reflection.TargetInvocationException>(() => System.Activator.CreateInstance(item.TypeObject));
            Assert.True(error.InnerException is System.EntryPointNotFoundException || error.InnerException is System.TypeInitializationException, error.InnerException.ToString());
        }

        [Fact]
        public void The_import_options_screen_shows_and_writes_back_the_bar_import()
        {
            var options = new Imp1.ImportOptions { ImportBars = true };
            using (var manager = new Imp1.FormImportOptionsManager(options, false))
            {
                manager.Load();
                var check = (DevComponents.DotNetBar.Controls.CheckBoxX)manager.Form.GetType().GetField("chkImportBars", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(manager.Form);
                manager.Form.Show();
                Assert.True(check.Checked);
                check.Checked = false;
                Assert.False(options.ImportBars);
                manager.Form.Close();
            }
        }
    }
}
