// Stand-in for DevComponents.DotNetBar.SuperGrid.GridPanel of the DevComponents DotNetBar control library
// (not served by any registry): a grid panel with its columns and its column header.

namespace DevComponents.DotNetBar.SuperGrid
{
    public class GridPanel
    {
        public GridColumnCollection Columns { get; } = new GridColumnCollection();

        public GridColumnHeader ColumnHeader { get; } = new GridColumnHeader();
    }
}
