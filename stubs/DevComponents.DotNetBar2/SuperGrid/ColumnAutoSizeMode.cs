// Stand-in for DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode of the DevComponents DotNetBar control library (not served by any
// registry): how a column takes its width.
namespace DevComponents.DotNetBar.SuperGrid
{
    public enum ColumnAutoSizeMode
    {
        NotSet,
        None,
        ColumnHeader,
        DisplayedCells,
        AllCells,
        Fill
    }
}
