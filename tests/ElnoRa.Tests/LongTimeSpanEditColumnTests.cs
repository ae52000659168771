using System;
using System.Windows.Forms;
using ElnoRa;
using Xunit;

namespace ElnoRa.Tests
{
    public class LongTimeSpanEditColumnTests
    {
        [Fact]
        public void A_long_time_span_cell_shows_its_seconds_as_hours_past_a_day_and_reads_them_back()
        {
            using (var grid = new DataGridView())
            {
                grid.Columns.Add(new LongTimeSpanEditColumn());
                grid.Rows.Add(451815.0); // 125 h 30 min 15 s
                grid.Rows.Add(0.5);
                DataGridViewCell cell = grid.Rows[0].Cells[0];

                Assert.Equal("125:30:15", cell.FormattedValue);
                Assert.Equal("< 1s", grid.Rows[1].Cells[0].FormattedValue);
                Assert.Equal(451815.0, cell.ParseFormattedValue("125:30:15", cell.InheritedStyle, null, null));
            }
        }

        [Fact]
        public void A_time_span_value_in_a_minutes_column_shows_its_own_duration()
        {
            using (var grid = new DataGridView())
            {
                grid.Columns.Add(new LongTimeSpanEditColumn { CellValueType = ElnoRa.ValueType.Minutes });
                grid.Rows.Add(TimeSpan.FromMinutes(90));

                Assert.Equal("01:30:00", grid.Rows[0].Cells[0].FormattedValue);
            }
        }
    }
}
