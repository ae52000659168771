using System.Windows.Forms;
using ElnoRa;
using Xunit;

namespace ElnoRa.Tests
{
    public class DoubleInputColumnTests
    {
        [Fact]
        public void A_double_column_shows_its_values_with_the_decimals_asked_for()
        {
            using (var grid = new DataGridView())
            {
                DoubleInputColumn column = SP_DataGridViewColumn.AddDoubleColumn("Price", "Price", DataGridViewColumnSortMode.Automatic);
                column.NbDecimalAffiche = 2;
                grid.Columns.Add(column);
                grid.Rows.Add(12.5);

                Assert.Equal(12.5.ToString("0.00"), grid.Rows[0].Cells[0].FormattedValue);
            }
        }
    }
}
