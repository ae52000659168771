using System;
using System.IO;
using System.Linq;
using Raw = Jalvavel.Interfaces.Feedback.Ixnolio.File.CsvFile.Raw;
using Jalvavel.Interfaces.Feedback.Ixnolio.Import;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using ValvoNia.Base.Enums;
using Xunit;
using IxnolioImport = Jalvavel.Interfaces.Feedback.Ixnolio.Import.Import;

namespace Jalvavel.Interfaces.Feedback.Tests
{
    // Building the Ixnolio import stops at the licence manager, as the DSTV+ one. Its run reads the machine's production log
    // (CSV) or its DSTV files, keeps the rows in its own SQL Server database (CustomConnection) and then writes feedback rows:
    // the tests run the log reading.
    public class IxnolioImportTests
    {
        [Fact]
        public void The_loader_lists_the_import_under_its_link_id()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Jalvavel.Interfaces.Feedback.dll"));

            // The program asks the loader for the feedback imports of one link id (LinkObjectCategory.Import).
            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.FeedbackDataImport, 5));
            Assert.Equal(typeof(IxnolioImport).FullName, item.TypeObject.FullName);
        }

        [Fact]
        public void Log_rows_after_the_last_import_are_read_and_an_undated_row_follows_the_one_before_by_a_second()
        {
            string dir = Path.Combine(Path.GetTempPath(), "ixnolio_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, "cut_2024-05-06.csv");
            File.WriteAllLines(path, new[]
            {
                "DATE;HEURE;C2;DSTV;C4;C5;C6;C7;C8;C9;C10;C11;INSTRUCTION",
                "06/05/2024;10:00:00;x;PART1;;;;;;;;;Starting production",
                "06/05/2024;10:05:00;x;PART1;;;;;;;;;Cutting time 00:04:00",
                ";;x;PART1;;;;;;;;;End of production",
            });
            try
            {
                var last = new LastImportData { FileDate = new FileDate { Year = 2024, Month = 5, Day = 6 }, RawDateTime = new DateTime(2024, 5, 6, 10, 0, 0) };

                Raw[] raws = Raw.GetRawForFiles("WS1", new[] { path }, last);

                Assert.Equal(2, raws.Length);
                Assert.Equal("PART1", raws[0].DstvName);
                Assert.Equal(new DateTime(2024, 5, 6, 10, 5, 0), raws[0].TimeStamp);
                Assert.Equal(new DateTime(2024, 5, 6, 10, 5, 1), raws[1].TimeStamp);
                Assert.Equal("End of production", raws[1][12]);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
