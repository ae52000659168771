// Stand-in for DevComponents.DotNetBar.Charts.ChartAxesXCollection of the DevComponents DotNetBar chart library
// (not served by any registry): the ancillary horizontal axes.

namespace DevComponents.DotNetBar.Charts
{
    public class ChartAxesXCollection : ChartAxesCollection
    {
    }
}
