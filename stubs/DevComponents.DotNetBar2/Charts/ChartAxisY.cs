// Stand-in for DevComponents.DotNetBar.Charts.ChartAxisY of the DevComponents DotNetBar chart library
// (not served by any registry): a vertical axis.

namespace DevComponents.DotNetBar.Charts
{
    public class ChartAxisY : ChartAxis
    {
    }
}
