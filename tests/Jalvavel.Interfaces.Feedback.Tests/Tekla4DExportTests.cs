using System;
using System.IO;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using ValvoNia.Base.Enums;
using Xunit;
using Tekla4DExport = Jalvavel.Interfaces.Feedback.Tekla4D.Cam3D.Export;

namespace Jalvavel.Interfaces.Feedback.Tests
{
    // Building the Tekla4D export stops at the licence manager; its run reads the link's monitor quantities from the PLM
    // database (030's Fabdet_Monitor_Factory, whose Tekla4D reads did not come with the commit) before it writes any Cam3D
    // file: the test lists it as the PLM does.
    public class Tekla4DExportTests
    {
        [Fact]
        public void The_loader_lists_the_export_under_its_link_id()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Jalvavel.Interfaces.Feedback.dll"));

            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.FeedbackDataExport, 2));
            Assert.Equal(typeof(Tekla4DExport).FullName, item.TypeObject.FullName);
        }
    }
}
