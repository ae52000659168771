using System.Data;
using System.Windows.Forms;
using Xunit;

namespace ElnoRa.Data.Tests
{
    public class BizLenRangeCellTests
    {
        private class Cell : SpBizLenRangeCell
        {
            public object Pie(object value)
            {
                var style = new DataGridViewCellStyle();
                return GetFormattedValue(value, 0, ref style, null, null, DataGridViewDataErrorContexts.Display);
            }
        }

        // The business-length cell shows its ranges as a pie: none is the empty pie, several are the "several records" pie.
        // (One range reads the row's PBL_DIS, a hidden column name, and the column's constructor a hidden string: not reachable here.)
        [Fact]
        public void A_business_length_cell_shows_an_empty_pie_without_ranges_and_the_several_records_pie_with_more()
        {
            var ranges = new DataTable();
            ranges.Columns.Add("PBL_LEN", typeof(double));
            var cell = new Cell();

            Assert.Equal(0, cell.Pie(ranges.DefaultView));
            ranges.Rows.Add(6000d);
            ranges.Rows.Add(6000d);
            Assert.Equal(3, cell.Pie(ranges.DefaultView));
            Assert.Null(cell.Pie("6000"));
        }
    }
}
