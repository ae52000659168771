// Stand-in for DevComponents.DotNetBar.Charts.ChartTickmarks of the DevComponents DotNetBar chart library
// (not served by any registry): the tickmarks of an axis.
using DevComponents.DotNetBar.Charts.Style;

namespace DevComponents.DotNetBar.Charts
{
    public class ChartTickmarks
    {
        public bool Visible { get; set; } = true;
        public bool StaggerLabels { get; set; }
        public TickmarkLabelVisualStyle LabelVisualStyle { get; } = new TickmarkLabelVisualStyle();
    }
}
