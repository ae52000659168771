// Stand-in for DevComponents.DotNetBar.SuperGrid.ColumnGroupHeaderCollection of the DevComponents DotNetBar control library
// (not served by any registry): the group headers of a column header, in order.
using System.Collections.ObjectModel;

namespace DevComponents.DotNetBar.SuperGrid
{
    public class ColumnGroupHeaderCollection : Collection<ColumnGroupHeader>
    {
    }
}
