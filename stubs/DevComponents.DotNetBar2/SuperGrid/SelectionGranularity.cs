// Stand-in for DevComponents.DotNetBar.SuperGrid.SelectionGranularity of the DevComponents DotNetBar control library
// (not served by any registry): the granularity the callers set (a cell).
namespace DevComponents.DotNetBar.SuperGrid
{
    public enum SelectionGranularity
    {
        Cell
    }
}
