using System.Data;
using System.Linq;
using System.Windows.Forms;
using ElnoRa.NormeLinGridView.Filters;
using ElnoRa.NormeLinGridView.Filters.IntegerInputFilter;
using ElnoRa.NormeLinGridView.Filters.ProgressBarFilter;
using Xunit;

namespace ElnoRa.Tests
{
    public class NormeLinGridViewFilterTests
    {
        private static int[] Kept(BaseFilter filter, string value)
        {
            var table = new DataTable();
            table.Columns.Add("Count", typeof(int));
            foreach (var count in new[] { 2, 5, 8 })
                table.Rows.Add(count);
            filter.DataPropertyName = "Count";
            filter.SerializedFilterValue = value;
            table.DefaultView.RowFilter = filter.StringFilter;
            return table.DefaultView.Cast<DataRowView>().Select(r => (int)r["Count"]).ToArray();
        }

        // The integer "lower than" filter gives a row filter the grid's view can read.
        [Fact]
        public void The_integer_lower_than_filter_keeps_the_rows_below_its_value()
        {
            Assert.Equal(new[] { 2 }, Kept(new IntInfFilter(new DataGridViewTextBoxColumn()), "5"));
        }

        // The progress "lower than" filter keeps the lower rows, not the higher ones.
        [Fact]
        public void The_progress_lower_than_filter_keeps_the_rows_below_its_value()
        {
            Assert.Equal(new[] { 2 }, Kept(new ProgressInfFilter(new DataGridViewTextBoxColumn()), "5"));
        }
    }
}
