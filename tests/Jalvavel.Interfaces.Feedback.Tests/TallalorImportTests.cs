using System;
using System.IO;
using Jalvavel.Interfaces.Feedback.TALLALOR;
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

        [Fact]
        public void A_blank_column_keeps_the_later_fields_in_place()
        {
            ImportData data = new ImportData();

            Assert.True(data.ReadFromString("2023/05/01;14:37:52;NORMAL;B1;12;;6;7;8;9;10;11;12;13;14;15;16;17;18;19;20;21;22;23;24;25"));
            Assert.Equal("", data.ProductionZone);
            Assert.Equal(6, data.ArcOnTime);
            Assert.Equal(25, data.TotalTimeStopsMachine);
        }
    }
}
