// Stand-in for DevComponents.DotNetBar.Charts.BaseChart of the DevComponents DotNetBar chart library
// (not served by any registry): a chart, its palette, styles and legend
// (nothing is drawn: a renderer)
using System.Drawing;
using DevComponents.DotNetBar.Charts.Style;

namespace DevComponents.DotNetBar.Charts
{
    public abstract class BaseChart : ChartContainer
    {
        public Color[] CustomPalette { get; set; }
        public PaletteGroup PaletteGroup { get; set; }
        public BaseVisualStyle ChartVisualStyle { get; } = new BaseVisualStyle();
        public BaseVisualStyle EffectiveChartStyle { get; } = new BaseVisualStyle();
        public ChartLegend Legend { get; } = new ChartLegend();
    }
}
