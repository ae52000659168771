// Stand-in for DevComponents.DotNetBar.SuperGrid.Style.StyleType of the DevComponents DotNetBar control library
// (not served by any registry): the state a cell style is for.
namespace DevComponents.DotNetBar.SuperGrid.Style
{
    public enum StyleType
    {
        Default,
        Empty,
        Selected,
        SelectedMouseOver,
        ReadOnly
    }
}
