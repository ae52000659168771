using System;
using System.IO;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using ValvoNia.Base.Enums;
using Xunit;
using TallalorImport = Jalvavel.Interfaces.Feedback.TALLALOR.Import;

namespace Jalvavel.Interfaces.Feedback.Tests
{
    // Building the TALLALOR import stops at the licence manager, and its run reads the PLM database: the test lists it as the PLM does.
    public class TallalorImportTests
    {
        [Fact]
        public void The_loader_lists_the_import_under_its_link_id()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Jalvavel.Interfaces.Feedback.dll"));

            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.FeedbackDataImport, 10));
            Assert.Equal(typeof(TallalorImport).FullName, item.TypeObject.FullName);
        }
    }
}
