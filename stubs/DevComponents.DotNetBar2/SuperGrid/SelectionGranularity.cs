// Stand-in for DevComponents.DotNetBar.SuperGrid.SelectionGranularity of the DevComponents DotNetBar control library
// (not served by any registry): whether a click selects a cell or its whole row.
namespace DevComponents.DotNetBar.SuperGrid
{
    public enum SelectionGranularity
    {
        Cell,
        Row,
        RowWithCellHighlight
    }
}
