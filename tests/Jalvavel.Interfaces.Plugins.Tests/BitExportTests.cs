using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    // Jalvavel.Interfaces.Bit's runs stop before any file: the carriage export is built only with the licence
    // manager (VelviLor.Manager, over the missing native Sentinel library), its first query names a hidden string
    // (ResourceStrings.Lookup) and reads the database; the DPR export's run came with no body.
    public class BitExportTests
    {
        private const string Plugin = "Jalvavel.Interfaces.Bit";

        private static LinkTypeObject Find(LinkType linkType, int linkIdt)
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(PluginLoader.DllPath(Plugin));
            Assert.NotNull(loader);
            LinkTypeObject[] items = loader.LinkObjectCollection.GetItems(linkType, linkIdt);
            Assert.Single(items);
            return items[0];
        }

        [Fact]
        public void The_loader_lists_the_carriage_export_and_the_dpr_export_under_their_link_ids()
        {
            Assert.Equal("Jalvavel.Interfaces.Bit.ExportCarriage.Export", Find(LinkType.FeedbackDataExport, 1).TypeObject.FullName);
            Assert.Equal("Jalvavel.Interfaces.Bit.DprExport.Export", Find(LinkType.ProjectExport, 0).TypeObject.FullName);
        }

        [Fact]
        public void The_dpr_export_keeps_its_workstation_through_the_saved_options_and_drops_it_for_foreign_ones()
        {
            var export = (IProjectExport)Find(LinkType.ProjectExport, 0).GetInstance();
            export.DeserializeOptions("<ExportOptions><WsId>4</WsId></ExportOptions>");
            string xml = export.SerializeOptions();

            var again = (IProjectExport)Find(LinkType.ProjectExport, 0).GetInstance();
            again.DeserializeOptions(xml);
            Assert.Equal(4, (int?)again.GetOptions().GetType().GetProperty("WsId").GetValue(again.GetOptions()));

            again.DeserializeOptions("<ExportOptions><WsId>4</WsId>");
            Assert.Null(again.GetOptions().GetType().GetProperty("WsId").GetValue(again.GetOptions()));
        }
    }
}
