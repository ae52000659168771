// Stand-in for DevComponents.DotNetBar.Charts.ChartAxis of the DevComponents DotNetBar chart library
// (not served by any registry): an axis of an XY chart: its range, title, units and styles
// (nothing is drawn: a renderer)
using DevComponents.DotNetBar.Charts.Style;

namespace DevComponents.DotNetBar.Charts
{
    public abstract class ChartAxis
    {
        public object Tag { get; set; }
        public bool Visible { get; set; } = true;
        public AxisAlignment AxisAlignment { get; set; }
        public object MinValue { get; set; }
        public object MaxValue { get; set; }
        public double GridSpacing { get; set; }
        public int AxisNearMargin { get; set; }
        public bool UseAlternateBackground { get; set; }
        public DateTimeUnits DateTimeUnits { get; set; }
        public DateTimeUnits DateTimeUnitsLimit { get; set; }
        public ChartTitle Title { get; } = new ChartTitle();
        public ChartTickmarks MajorTickmarks { get; } = new ChartTickmarks();
        public ChartTickmarks MinorTickmarks { get; } = new ChartTickmarks();
        public ChartGridLines MajorGridLines { get; } = new ChartGridLines();
        public ChartGridLines MinorGridLines { get; } = new ChartGridLines();
        public ChartAxisVisualStyle ChartAxisVisualStyle { get; } = new ChartAxisVisualStyle();
    }
}
