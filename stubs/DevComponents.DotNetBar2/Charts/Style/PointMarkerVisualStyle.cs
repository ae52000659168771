// Stand-in for DevComponents.DotNetBar.Charts.Style.PointMarkerVisualStyle of the DevComponents DotNetBar chart library
// (not served by any registry): the look of a point's marker.
using System.Drawing;

namespace DevComponents.DotNetBar.Charts.Style
{
    public class PointMarkerVisualStyle
    {
        public Background Background { get; set; } = new Background();
        public Color BorderColor { get; set; }
        public Size Size { get; set; }
        public PointMarkerType Type { get; set; }
    }
}
