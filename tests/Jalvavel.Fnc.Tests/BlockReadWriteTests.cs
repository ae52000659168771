using System;
using System.IO;
using System.Text;
using Jalvavel.Fnc.BarBlock;
using Jalvavel.Fnc.PartBlock;
using Jalvavel.Fnc.Tools;
using Xunit;

namespace Jalvavel.Fnc.Tests
{
    public class BlockReadWriteTests
    {
        // A UTF-8 file without a byte order mark, long enough that a two-byte character falls across the reader's buffer.
        [Fact]
        public void A_utf8_file_without_bom_reads_back_as_written()
        {
            string text = "a" + new string('é', 3000);
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".fnc");
            try
            {
                File.WriteAllText(path, text, new UTF8Encoding(false));
                using (var reader = new FlexiStreamReader(path))
                    Assert.Equal(text, reader.ReadToEnd());
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void A_bar_head_writes_its_measure_roller_and_marking_space_on_lines_of_their_own()
        {
            var sb = new StringBuilder();
            new BarHeadBlock { Lmr = 12, Mkecc = "A1" }.Write(sb);

            string[] lines = sb.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.None);
            int mr = Array.IndexOf(lines, "MR 12.0");
            Assert.True(mr > 0);
            Assert.Equal(new[] { "MKECC A1", "" }, new[] { lines[mr + 1], lines[mr + 2] });
        }

        [Fact]
        public void A_lead_cut_line_gives_its_coordinates_and_a_one_character_tool()
        {
            var block = new LeadCutBlock();
            block.Read("7D100 7J50 691");

            Assert.Equal((100d, 50d, "1"), (block.X, block.Y, block.TS));
        }

        [Fact]
        public void A_mill_line_with_one_character_tools_is_read_and_its_copy_keeps_them()
        {
            var block = new MillBlock();
            block.Read("TS=1 TS5 PALPM9");

            MillBlock copy = block.Copy();
            Assert.Equal(("1", "5", "9"), (copy.Tsi, copy.TS, copy.Palpm));
        }

        [Fact]
        public void A_tool_file_header_gives_the_file_kind()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".txt");
            try
            {
                File.WriteAllText(path, "[MM Segmento BLOCCOMPF]" + Environment.NewLine);
                var file = new FncToolFile(path);

                Assert.Equal(0, file.Parse());
                Assert.Equal(FncToolFileHeader.Drilling, file.FileKind);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
