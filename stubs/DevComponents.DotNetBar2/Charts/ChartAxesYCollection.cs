// Stand-in for DevComponents.DotNetBar.Charts.ChartAxesYCollection of the DevComponents DotNetBar chart library
// (not served by any registry): the ancillary vertical axes.

namespace DevComponents.DotNetBar.Charts
{
    public class ChartAxesYCollection : ChartAxesCollection
    {
    }
}
