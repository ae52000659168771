// Stand-in for DevComponents.DotNetBar.Charts.ChartPanel of the DevComponents DotNetBar chart library
// (not served by any registry): the panel of a chart control that holds its charts.
using DevComponents.DotNetBar.Charts.Style;

namespace DevComponents.DotNetBar.Charts
{
    public class ChartPanel : ChartContainer
    {
        public ChartPanel()
        {
            ChartContainers = new ChartContainerCollection(this);
        }

        public ChartContainerCollection ChartContainers { get; }
        public DefaultStyles DefaultVisualStyles { get; set; } = new DefaultStyles();
        public BaseVisualStyle EffectivePanelStyle { get; } = new BaseVisualStyle();
    }
}
