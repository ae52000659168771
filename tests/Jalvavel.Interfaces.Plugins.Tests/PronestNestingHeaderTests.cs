using System.Linq;
using Jalvavel.Interfaces.Pronest.JobImport.File;
using Xunit;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    // Jalvavel.Interfaces.Pronest: the part table of one nest in the nestings report.
    public class PronestNestingHeaderTests
    {
        [Fact]
        public void A_nest_whose_report_names_a_column_only_below_its_part_table_still_gives_its_parts()
        {
            string[][] rows = Enumerable.Range(0, 24).Select(i => Enumerable.Repeat("", 19).ToArray()).ToArray();
            new[] { "SequenceNumber", "SubNumber", "Part", "Size", "Weight" }.CopyTo(rows[13], 0);
            new[] { "1", "1", "A1", "10 in. x 20 in.", "12.5 lb" }.CopyTo(rows[17], 0);
            new[] { "2", "1", "B2", "5 in. x 5 in.", "2 lb" }.CopyTo(rows[19], 0);
            // A footer label below the table that is also a column name.
            rows[23][0] = "Area";

            Nesting nesting = Nesting.Read(rows.Select(row => row.ToList()).ToList());

            Assert.NotNull(nesting);
            Assert.Equal(new[] { "A1", "B2" }, nesting.Select(part => part.PartName));
        }
    }
}
