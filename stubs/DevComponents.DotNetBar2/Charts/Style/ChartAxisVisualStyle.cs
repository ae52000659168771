// Stand-in for DevComponents.DotNetBar.Charts.Style.ChartAxisVisualStyle of the DevComponents DotNetBar chart library
// (not served by any registry): the look of an axis.
using System.Drawing;

namespace DevComponents.DotNetBar.Charts.Style
{
    public class ChartAxisVisualStyle
    {
        public Color AxisColor { get; set; }
        public Background AlternateBackground { get; set; } = new Background();
    }
}
