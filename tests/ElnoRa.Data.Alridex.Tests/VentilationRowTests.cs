using System.Linq;
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Xunit;

namespace ElnoRa.Data.Alridex.Tests
{
    public class VentilationRowTests
    {
        private static int[] Widths(VentilationRow row) => row.SubItems.Cast<BaseItem>().OfType<LabelItem>().Select(l => l.Width).ToArray();

        [Fact]
        public void A_project_ventilation_line_with_shippings_and_no_level_2_spans_both_level_columns()
        {
            var project = new Element(" P1 ", 1);
            var row = VentilationRow.GetVentilationItem(project, null, null, project, Level.Project, "3", false, false, true);
            Assert.Equal("P1..3", row.Name);
            Assert.Equal(new[] { 438, 200 }, Widths(row));

            // A drawing line or a line without shippings keeps its level column.
            Assert.Equal(new[] { 219, 200 }, Widths(VentilationRow.GetVentilationItem(project, null, null, project, Level.Drawing, "3", false, false, true)));
            Assert.Equal(new[] { 200, 200 }, Widths(VentilationRow.GetVentilationItem(project, null, null, project, Level.Project, "3", false, false, false)));
        }
    }
}
