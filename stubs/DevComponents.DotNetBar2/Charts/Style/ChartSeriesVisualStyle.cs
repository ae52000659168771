// Stand-in for DevComponents.DotNetBar.Charts.Style.ChartSeriesVisualStyle of the DevComponents DotNetBar chart library
// (not served by any registry): the look of a series: line, bars and markers.
using System.Drawing;

namespace DevComponents.DotNetBar.Charts.Style
{
    public class ChartSeriesVisualStyle
    {
        public ChartLineVisualStyle LineStyle { get; } = new ChartLineVisualStyle();
        public ChartBarVisualStyle BarVisualStyle { get; } = new ChartBarVisualStyle();
        public PointMarkerVisualStyle MarkerVisualStyle { get; } = new PointMarkerVisualStyle();
        public PointMarkerVisualStyle MarkerHighlightVisualStyle { get; } = new PointMarkerVisualStyle();
        public Color ItemColor { get; set; }
    }
}
