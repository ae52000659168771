// Stand-in for DevComponents.DotNetBar.SuperGrid.MouseEditMode of the DevComponents DotNetBar control library
// (not served by any registry): the mouse action that starts a cell's edit.
namespace DevComponents.DotNetBar.SuperGrid
{
    public enum MouseEditMode
    {
        None,
        SingleClick,
        DoubleClick
    }
}
