// Stand-in for DevComponents.DotNetBar.SuperGrid.ColumnDragBehavior of the DevComponents DotNetBar control library
// (not served by any registry): whether columns can be dragged.
namespace DevComponents.DotNetBar.SuperGrid
{
    public enum ColumnDragBehavior
    {
        None,
    }
}
