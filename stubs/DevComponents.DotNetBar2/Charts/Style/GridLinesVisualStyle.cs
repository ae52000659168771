// Stand-in for DevComponents.DotNetBar.Charts.Style.GridLinesVisualStyle of the DevComponents DotNetBar chart library
// (not served by any registry): the look of grid lines.
using System.Drawing;

namespace DevComponents.DotNetBar.Charts.Style
{
    public class GridLinesVisualStyle
    {
        public Color LineColor { get; set; }
    }
}
