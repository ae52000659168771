// Stand-in for DevComponents.DotNetBar.SuperGrid.GridColumnHeader of the DevComponents DotNetBar control library
// (not served by any registry): the column header row of a grid panel, whether it shows, and its group headers.

namespace DevComponents.DotNetBar.SuperGrid
{
    public class GridColumnHeader
    {
        public ColumnGroupHeaderCollection GroupHeaders { get; } = new ColumnGroupHeaderCollection();

        public bool Visible { get; set; } = true;

        public int RowHeight { get; set; }

        public int MinRowHeight { get; set; }
    }
}
