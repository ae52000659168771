using System;
using System.IO;
using Jalvavel.Interfaces.Feedback.Renrimex.DataBase;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using ValvoNia.Base.Enums;
using Xunit;
using RenrimexImport = Jalvavel.Interfaces.Feedback.Renrimex.Import.Import;
using RenrimexOptions = Jalvavel.Interfaces.Feedback.Renrimex.Import.ImportOptions;

namespace Jalvavel.Interfaces.Feedback.Tests
{
    // Building the Renrimex import stops at the licence manager. Its run reads the saw's .csv lines (DateTimeFromFile, through
    // the column map of its options), then looks the parts up in the raw and PLM databases and writes 030's Feedbacks data set:
    // the tests run the line reading.
    public class RenrimexImportTests
    {
        [Fact]
        public void The_loader_lists_the_import_under_its_link_id()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Jalvavel.Interfaces.Feedback.dll"));

            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.FeedbackDataImport, 2));
            Assert.Equal(typeof(RenrimexImport).FullName, item.TypeObject.FullName);
        }

        [Fact]
        public void A_line_is_read_through_the_column_map_and_a_line_without_profile_size_is_refused()
        {
            // The columns in the order the options' comment gives: 01;YEAR;MONTH;DAY;CLIENT;REF_NL;REF_UK;MATERIAL;LENGTH;PROFILE;SIZE;START h m s;END h m s
            RenrimexOptions options = new RenrimexOptions
            {
                csvFld02 = 1, csvFld03 = 2, csvFld04 = 3, csvFld05 = 4, csvFld10 = 5, csvFld11 = 6, csvFld12 = 7, csvFld20 = 8,
                csvFld21 = 9, csvFld22 = 10, csvFld31 = 11, csvFld32 = 12, csvFld33 = 13, csvFld35 = 14, csvFld36 = 15, csvFld37 = 16,
            };
            DateTimeFromFile.dctCsvFld = options.GetFieldCsv();

            DateTimeFromFile line = new DateTimeFromFile();
            Assert.True(line.GetFromRow("01;2024;5;6;PRJ1;DWG1;P1;S355;5000;H;HEA200;8;30;0;8;45;10"));
            Assert.Equal("PRJ1", line.flProject);
            Assert.Equal("P1", line.flPartNumber);
            Assert.Equal(5000d, line.flProductLength);
            Assert.Equal(new DateTime(2024, 5, 6, 8, 30, 0), line.BuildTimeStamp(true));
            Assert.Equal(new DateTime(2024, 5, 6, 8, 45, 10), line.BuildTimeStamp(false));

            Assert.False(new DateTimeFromFile().GetFromRow("01;2024;5;6;PRJ1;DWG1;P1;S355;5000;H;;8;30;0;8;45;10"));
        }
    }
}
