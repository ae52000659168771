// Stand-in for DevComponents.DotNetBar.Charts.ChartAxesCollection of the DevComponents DotNetBar chart library
// (not served by any registry): the ancillary axes of a chart.
using System.Collections.ObjectModel;

namespace DevComponents.DotNetBar.Charts
{
    public abstract class ChartAxesCollection : Collection<ChartAxis>
    {
    }
}
