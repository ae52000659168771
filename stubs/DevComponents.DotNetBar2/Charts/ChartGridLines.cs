// Stand-in for DevComponents.DotNetBar.Charts.ChartGridLines of the DevComponents DotNetBar chart library
// (not served by any registry): the grid lines of an axis.
using DevComponents.DotNetBar.Charts.Style;

namespace DevComponents.DotNetBar.Charts
{
    public class ChartGridLines
    {
        public bool Visible { get; set; }
        public GridLinesVisualStyle GridLinesVisualStyle { get; } = new GridLinesVisualStyle();
    }
}
