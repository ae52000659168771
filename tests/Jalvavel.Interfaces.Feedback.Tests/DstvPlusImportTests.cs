using System;
using System.IO;
using System.Linq;
using Jalvavel.Interfaces.Feedback.DstvPlus.File;
using Jalvavel.Interfaces.Feedback.DstvPlus.Import;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Interfaces.Feedback.Tests
{
    // Building the DSTV+ import stops at its constructor's first line, the licence manager (VelviLor.Manager, over the missing
    // native Sentinel library). Its run reads each .nc1 file with DstvPlusFile.Read, then looks its nesting and bars up in the
    // PLM database (Nesting_Factory) before it writes feedback rows: the tests run the file reading.
    public class DstvPlusImportTests
    {
        [Fact]
        public void The_loader_lists_the_import_under_its_link_id()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Jalvavel.Interfaces.Feedback.dll"));

            // The program asks the loader for the feedback imports of one link id (DestinationProgram.QuasaDex).
            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.FeedbackDataImport, 4));
            Assert.Equal(typeof(Import).FullName, item.TypeObject.FullName);
        }

        [Fact]
        public void A_file_gives_its_bar_header_its_tail_and_one_block_a_piece_line()
        {
            string path = Path.Combine(Path.GetTempPath(), "dstvplus_" + Guid.NewGuid().ToString("N") + ".nc1");
            File.WriteAllLines(path, new[]
            {
                "FB", "NEST A 17", "1", "SAW1", "S355", "2", "HEA200", "I", "12000",
                "190", "200", "10", "6", "18", "42", "info1", "info2", "info3", "info4",
                "3", "0", "1;100;200;2", "11950", "20", "30", "REST1", "20240506;10:00:00", "20240506;10:30:00", "00:25:00", "00:20:00",
                "PI",
                "C:\\nc;P1-A1.nc1;P1;D1;A1;2;0;5000;90;90;L1;B1;1;00:05:00;00:04:00",
                "EN",
            });
            try
            {
                DstvPlusFile file = DstvPlusFile.Read(path, new ImportOptions());

                Assert.Equal("17", file.FbBlock.NestingName);
                Assert.Equal("S355", file.FbBlock.SteelQuality);
                Assert.Equal(12000f, file.FbBlock.LengthNestedBar);
                Assert.Equal(11950f, file.FbBlock.RealLength);
                Assert.Equal(30f, file.FbBlock.RemanentLengthEnd);
                Assert.Equal(20240506, file.FbBlock.EndDate);
                PiBlock piece = Assert.Single(file.PiBlocks);
                Assert.Equal("P1", piece.Project);
                Assert.Equal("A1", piece.Position);
                Assert.Equal(2, piece.RequiredNumbers);
                Assert.Equal(5000f, piece.Length);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void The_profile_code_gives_its_category_letter_and_an_unknown_code_gives_T()
        {
            Assert.Equal('I', DstvPlusFile.GetProgarlaVelChar("I"));
            Assert.Equal('T', DstvPlusFile.GetProgarlaVelChar("X"));
        }

        [Fact]
        public void A_header_of_fewer_than_29_lines_is_a_format_error()
        {
            string path = Path.Combine(Path.GetTempPath(), "dstvplus_" + Guid.NewGuid().ToString("N") + ".nc1");
            File.WriteAllLines(path, new[] { "FB", "NEST 1", "PI", "EN" });
            try
            {
                Assert.Throws<DSTVFormatException>(() => DstvPlusFile.Read(path, new ImportOptions()));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void The_way_of_process_line_reads_fractional_minimum_pieces()
        {
            WayOfProcess way = WayOfProcess.Create("0;12.5;7.5;0");

            Assert.Equal(12.5f, way.MinimumFrontPiece);
            Assert.Equal(7.5f, way.MinimumEndPiece);
        }
    }
}
