using Jalvavel.Interfaces.Taltanor.FeedbackExport;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    // Building the export stops at its constructor's first line, the licence manager (VelviLor.Manager, over the missing
    // native Sentinel library); past it, its options look the two companies up in the company table (database, and
    // hidden strings for the filter and names), and its run converts the rows through Feedbacks.FbkCslToRaw (no body).
    public class TaltanorFeedbackExportTests
    {
        private const string Plugin = "Jalvavel.Interfaces.Taltanor.FeedbackExport";

        [Fact]
        public void The_loader_lists_the_feedback_export()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(PluginLoader.DllPath(Plugin));
            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.FeedbackDataExport, -1));
            Assert.Equal(typeof(Export).FullName, item.TypeObject.FullName);
        }
    }
}
