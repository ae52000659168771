// Stand-in for DevComponents.DotNetBar.Charts.Style.ChartBarVisualStyle of the DevComponents DotNetBar chart library
// (not served by any registry): the fill and border of a bar.

namespace DevComponents.DotNetBar.Charts.Style
{
    public class ChartBarVisualStyle
    {
        public Background Background { get; set; } = new Background();
        public ChartLineVisualStyle Border { get; } = new ChartLineVisualStyle();
    }
}
