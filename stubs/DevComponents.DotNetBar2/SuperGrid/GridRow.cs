// Stand-in for DevComponents.DotNetBar.SuperGrid.GridRow of the DevComponents DotNetBar control library (not served by any
// registry): a row of cells of a panel; RowIndex is its place among the panel's rows.
using System.Collections.ObjectModel;

namespace DevComponents.DotNetBar.SuperGrid
{
    public class GridRow : GridElement
    {
        public Collection<GridCell> Cells { get; } = new Collection<GridCell>();

        public int RowIndex { get; internal set; } = -1;
    }
}
