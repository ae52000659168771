using System.Data;
using System.Drawing;
using System.Reflection;
using ElnoRa.Chart.Pie;
using Jalvavel.WorkshopDisplay.Controls.BalanceControls;
using Xunit;

namespace Jalvavel.WorkshopDisplay.Tests
{
    public class BalanceNestingTests
    {
        [Fact]
        public void Each_nesting_slice_takes_the_count_of_the_row_labelled_with_its_tag()
        {
            // The nestings balance reads one row a slice, labelled in its CompletelyProduced column.
            var done = new PiePoint("Produits intégralement", 0d, Color.Green) { Tag = "EntryCompletelyProduced" };
            var notDone = new PiePoint("Produits non-intégralement", 0d, Color.Red) { Tag = "EntryNotYetProduced" };
            var table = new DataTable();
            table.Columns.Add("CompletelyProduced", typeof(string));
            table.Columns.Add("Count", typeof(int));
            table.Columns.Add("PlannedTime", typeof(double));
            table.Columns.Add("PlannedWeight", typeof(double));
            table.Rows.Add("EntryCompletelyProduced", 3, 1.5, 20.0);
            table.Rows.Add("EntryNotYetProduced", 5, 2.5, 30.0);

            using (var control = new BalanceNestingControl())
            {
                typeof(BalanceNestingControl).GetField("nestingsPoints", BindingFlags.Instance | BindingFlags.NonPublic)
                    .SetValue(control, new[] { notDone, done });
                typeof(BalanceNestingControl).GetMethod("LoadNestingsChart", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(DataTable) }, null)
                    .Invoke(control, new object[] { table });
            }

            Assert.Equal(3d, done.Value);
            Assert.Equal(5d, notDone.Value);
        }
    }
}
