using System;
using Jalvavel.Interfaces.Ixmeto.Feedback;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    // Building the export stops at its constructor's first line, the licence manager (VelviLor.Manager, over the missing
    // native Sentinel library); past it, it logs its name from the plug-in's Strings resource (no .resx came) and its
    // run reads the feedback rows from the database.
    public class IxmetoFeedbackExportTests
    {
        private const string Plugin = "Jalvavel.Interfaces.Ixmeto.Feedback";

        [Fact]
        public void The_loader_lists_the_feedback_export()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(PluginLoader.DllPath(Plugin));
            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.FeedbackDataExport, -1));
            Assert.Equal(typeof(Export).FullName, item.TypeObject.FullName);
        }

        [Fact]
        public void The_options_keep_the_last_exported_id_and_date_through_the_loaders_xml()
        {
            var options = new ExportOptions { LastProcessedFeedbackId = 42, LastExportDate = new DateTime(2024, 5, 6), BaseReceptrice = "B1", Contract = true };

            var back = (ExportOptions)LinkDllLoader.Deserialize(LinkDllLoader.Serialize(options), typeof(ExportOptions));

            Assert.Equal(42, back.LastProcessedFeedbackId);
            Assert.Equal(new DateTime(2024, 5, 6), back.LastExportDate);
            Assert.Equal("B1", back.BaseReceptrice);
            Assert.True(back.Contract);
        }
    }
}
