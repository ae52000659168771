// Stand-in for DevComponents.DotNetBar.Charts.Style.ChartLineVisualStyle of the DevComponents DotNetBar chart library
// (not served by any registry): the colour, pattern and width of a line.
using System.Drawing;

namespace DevComponents.DotNetBar.Charts.Style
{
    public class ChartLineVisualStyle
    {
        public Color LineColor { get; set; }
        public LinePattern LinePattern { get; set; }
        public int LineWidth { get; set; } = 1;
    }
}
