// Stand-in for DevComponents.DotNetBar.SuperGrid.SortLevel of the DevComponents DotNetBar control library (not served by
// any registry): which levels of a grid a click on a header sorts.

namespace DevComponents.DotNetBar.SuperGrid
{
    public enum SortLevel
    {
        None,
        Root,
        Expanded,
    }
}
