using System.Reflection;
using System.Windows.Forms;
using ValvoNia.Base.Enums;
using Xunit;

namespace ElnoRa.Tests
{
    public class SPTextBoxMesureCellTests
    {
        // A cell the grid formats for several rows (a shared row) shows each row's value in that row's own unit: the same
        // speed reads 254 in a metric row and 10 in an imperial one.
        [Fact]
        public void Equal_values_of_rows_in_other_units_show_each_in_its_own_unit()
        {
            using (var form = new Form())
            {
                var grid = new DataGridView { AllowUserToAddRows = false };
                form.Controls.Add(grid);
                grid.Columns.Add(new SPTextBoxMesureColumn { Name = "L", DataPropertyUniteName = "U", Type = MeasurementType.Vitesse, NbDecimale = 0 });
                grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "U", DataPropertyName = "U" });
                grid.Rows.Add(254.0, Unite.Metrique);
                grid.Rows.Add(254.0, Unite.Imperial);
                var cell = grid.Rows[0].Cells[0];
                var format = typeof(SPTextBoxMesureCell).GetMethod("GetFormattedValue", BindingFlags.Instance | BindingFlags.NonPublic);
                object Format(int row) => format.Invoke(cell, new object[] { 254.0, row, grid.DefaultCellStyle, null, null, DataGridViewDataErrorContexts.Formatting });

                Assert.Equal("254", Format(0));
                Assert.Equal("10", Format(1));
            }
        }
    }
}
