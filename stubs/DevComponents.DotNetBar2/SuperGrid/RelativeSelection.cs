// Stand-in for DevComponents.DotNetBar.SuperGrid.RelativeSelection of the DevComponents DotNetBar control library (not
// served by any registry): which element a panel selects when it is first shown.

namespace DevComponents.DotNetBar.SuperGrid
{
    public enum RelativeSelection
    {
        None,
        Primary,
    }
}
