// Stand-in for DevComponents.DotNetBar.SuperGrid.ActiveRowIndicatorStyle of the DevComponents DotNetBar control library
// (not served by any registry): how the active row is shown in the row header.
namespace DevComponents.DotNetBar.SuperGrid
{
    public enum ActiveRowIndicatorStyle
    {
        None,
    }
}
