// Stand-in for DevComponents.DotNetBar.SuperGrid.ColumnSortMode of the DevComponents DotNetBar control library
// (not served by any registry): whether a click on a column header sorts the rows.
namespace DevComponents.DotNetBar.SuperGrid
{
    public enum ColumnSortMode
    {
        None,
        Single,
        Multiple
    }
}
