// Stand-in for DevComponents.DotNetBar.SuperGrid.ColumnHeaderClickBehavior of the DevComponents DotNetBar control library
// (not served by any registry): what a click on a column (group) header does.
namespace DevComponents.DotNetBar.SuperGrid
{
    public enum ColumnHeaderClickBehavior
    {
        None,
    }
}
