// Stand-in for DevComponents.DotNetBar.SuperGrid.GridLines of the DevComponents DotNetBar control library
// (not served by any registry): which lines a grid panel draws between its cells.
namespace DevComponents.DotNetBar.SuperGrid
{
    public enum GridLines
    {
        None,
        Both,
        Horizontal,
        Vertical
    }
}
