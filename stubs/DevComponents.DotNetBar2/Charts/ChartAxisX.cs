// Stand-in for DevComponents.DotNetBar.Charts.ChartAxisX of the DevComponents DotNetBar chart library
// (not served by any registry): a horizontal axis.

namespace DevComponents.DotNetBar.Charts
{
    public class ChartAxisX : ChartAxis
    {
    }
}
