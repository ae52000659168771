using System;
using System.IO;
using Jalvavel.Interfaces.Mivifen.Import;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using ValvoNia.Base.Enums;
using Xunit;
using MivifenImport = Jalvavel.Interfaces.Feedback.Mivifen.Import;
using MivifenOptions = Jalvavel.Interfaces.Feedback.Mivifen.ImportOptions;

namespace Jalvavel.Interfaces.Feedback.Tests
{
    // Building the Mivifen import stops at the licence manager, as the DSTV+ one. Its run reads the saw's production file
    // (MivifenFile) and matches its bars with the PLM database's nestings before it writes feedback rows: the tests run the
    // file reading.
    public class MivifenImportTests
    {
        [Fact]
        public void The_loader_lists_the_import_under_its_link_id()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Jalvavel.Interfaces.Feedback.dll"));

            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.FeedbackDataImport, 6));
            Assert.Equal(typeof(MivifenImport).FullName, item.TypeObject.FullName);
        }

        [Fact]
        public void A_bar_keeps_its_parts_and_cutting_time_and_a_bar_that_ends_before_it_starts_is_dropped()
        {
            string path = Path.Combine(Path.GetTempPath(), "mivifen_" + Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllLines(path, new[]
            {
                "3f;06052024;10:00:00;x;NEST1;HEA200;12000;x;500;1;42;x;S355",
                "06.05.2024 00:00:00.000;P1;A1;P1-1;HEA200;5000;10:12:00.000;90;x;y",
                "3r;06052024;10:10:00;x;x;x;x;x;x;x;x;480",
                "3f;06052024;11:00:00;x;NEST2;HEA200;12000;x;500;1;42;x;S355",
                "3r;06052024;10:30:00;x;x;x;x;x;x;x;x;60",
            });
            try
            {
                MivifenFile file = MivifenFile.Read(path, new MivifenOptions());

                ProdBar bar = Assert.Single(file.ProdBars);
                Assert.Equal("NEST1", bar.RunNumberNesting);
                Assert.Equal(480d, bar.Rmt7);
                Assert.Equal("P1-1", Assert.Single(bar.Parts).PartName);
                // The bar's end is widened to its last part's end.
                Assert.Equal(new DateTime(2024, 5, 6, 10, 12, 0), bar.EndDateTime);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void A_part_line_of_23_columns_gives_its_measured_values()
        {
            var part = new Part("06.05.2024 00:00:00.000;P1;A1;P1-1;HEA200;5000;10:12:00.000;90;x;42;1;2;x;x;3;4;5;x;6;7;8;x;x");

            Assert.Equal(42d, part.Pds);
            Assert.Equal(8d, part.Rmt12);
            Assert.Equal(0d, part.Rmt13);
        }
    }
}
