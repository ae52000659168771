// Stand-in for DevComponents.DotNetBar.Charts.ChartTitle of the DevComponents DotNetBar chart library
// (not served by any registry): a title shown over a chart.
using DevComponents.DotNetBar.Charts.Style;

namespace DevComponents.DotNetBar.Charts
{
    public class ChartTitle
    {
        public string Text { get; set; }
        public bool Visible { get; set; } = true;
        public XyAlignment XyAlignment { get; set; }
        public BaseVisualStyle ChartTitleVisualStyle { get; } = new BaseVisualStyle();
    }
}
