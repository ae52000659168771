// Stand-in for DevComponents.DotNetBar.Charts.ChartCrosshair of the DevComponents DotNetBar chart library
// (not served by any registry): the crosshair of an XY chart and what it shows.
using DevComponents.DotNetBar.Charts.Style;

namespace DevComponents.DotNetBar.Charts
{
    public class ChartCrosshair
    {
        public bool Visible { get; set; }
        public bool ShowValueXLabels { get; set; }
        public bool ShowValueXLine { get; set; }
        public bool ShowValueYLabels { get; set; }
        public bool ShowValueYLine { get; set; }
        public bool HighlightPoints { get; set; }
        public bool ShowCrosshairLabels { get; set; }
        public AxisOrientation AxisOrientation { get; set; }
        public CrosshairLabelMode CrosshairLabelMode { get; set; }
        public CrosshairVisualStyle CrosshairVisualStyle { get; } = new CrosshairVisualStyle();
        public BaseVisualStyle CrosshairLabelVisualStyle { get; } = new BaseVisualStyle();
    }
}
