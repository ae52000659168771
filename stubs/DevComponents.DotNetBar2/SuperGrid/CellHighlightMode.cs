// Stand-in for DevComponents.DotNetBar.SuperGrid.CellHighlightMode of the DevComponents DotNetBar control library (not served by any
// registry): what the grid highlights around a selected cell.
namespace DevComponents.DotNetBar.SuperGrid
{
    public enum CellHighlightMode
    {
        NotSet,
        None,
        Content,
        Partial,
        Full,
        RowRange
    }
}
