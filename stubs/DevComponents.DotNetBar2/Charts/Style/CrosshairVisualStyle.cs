// Stand-in for DevComponents.DotNetBar.Charts.Style.CrosshairVisualStyle of the DevComponents DotNetBar chart library
// (not served by any registry): the look of the crosshair and its lines.
using System.Drawing;

namespace DevComponents.DotNetBar.Charts.Style
{
    public class CrosshairVisualStyle
    {
        public Background Background { get; set; } = new Background();
        public Color BorderColor { get; set; }
        public Color TextColor { get; set; }
        public ChartLineVisualStyle ValueXLineStyle { get; } = new ChartLineVisualStyle();
        public ChartLineVisualStyle ValueYLineStyle { get; } = new ChartLineVisualStyle();
    }
}
