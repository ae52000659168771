// Stand-in for DevComponents.DotNetBar.Charts.SeriesPointCollection of the DevComponents DotNetBar chart library
// (not served by any registry): the points of an XY series.
using System.Collections.ObjectModel;

namespace DevComponents.DotNetBar.Charts
{
    public class SeriesPointCollection : Collection<SeriesPoint>
    {
    }
}
