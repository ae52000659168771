// Stand-in for DevComponents.DotNetBar.SuperGrid.GridColumnCollection of the DevComponents DotNetBar control library
// (not served by any registry): the columns of a grid panel, in order.
using System.Collections.ObjectModel;

namespace DevComponents.DotNetBar.SuperGrid
{
    public class GridColumnCollection : Collection<GridColumn>
    {
    }
}
