using System;
using System.IO;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using ValvoNia.Base.Enums;
using Xunit;
using SicamImport = Jalvavel.Interfaces.Feedback.Sicam.Import.Import;

namespace Jalvavel.Interfaces.Feedback.Tests
{
    // Building the Sicam import stops at the licence manager; its run looks for the machine's raw file by a name, and reads
    // it with a reader, that did not come with the commit (SicamRaw.FileName, SicamRaw.GetRawFromFile throw), and its texts
    // are hidden strings: the test lists it as the PLM does.
    public class SicamImportTests
    {
        [Fact]
        public void The_loader_lists_the_import_under_its_link_id()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Jalvavel.Interfaces.Feedback.dll"));

            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.FeedbackDataImport, 3));
            Assert.Equal(typeof(SicamImport).FullName, item.TypeObject.FullName);
        }
    }
}
