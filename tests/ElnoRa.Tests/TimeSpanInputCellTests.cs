using System.Windows.Forms;
using ElnoRa;
using Xunit;

namespace ElnoRa.Tests
{
    public class TimeSpanInputCellTests
    {
        [Fact]
        public void A_time_span_cell_in_a_plain_text_column_shows_its_seconds_as_a_default_column_does()
        {
            using (var grid = new DataGridView())
            {
                grid.Columns.Add(new DataGridViewTextBoxColumn { CellTemplate = new TimeSpanInputCell() });
                grid.Columns.Add(new TimeSpanInputColumn());
                grid.Rows.Add(5415.0, 5415.0); // 1 h 30 min 15 s

                Assert.Equal("01:30", grid.Rows[0].Cells[0].FormattedValue);
                Assert.Equal(grid.Rows[0].Cells[1].FormattedValue, grid.Rows[0].Cells[0].FormattedValue);
            }
        }
    }
}
