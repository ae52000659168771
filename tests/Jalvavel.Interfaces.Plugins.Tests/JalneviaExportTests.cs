using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using ValvoNia.Base.Enums;
using Xunit;
using LineExportOptions = Jalvavel.Interfaces.Job.Jalnevia.Exp1.ExportOptions;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    // Jalvavel.Interfaces.Job.Jalnevia: building the line export (fabrication job) and the CAM csv export (project)
    // stops at the licence manager (VelviLor.Manager, over the missing native Sentinel library); their runs then read the
    // PLM database. What runs before: the loader's listing and the stored options. The job import stays out of the
    // build (its texts are hidden strings through StringTableDecoder, of which no part holds a copy).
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
    }
}
