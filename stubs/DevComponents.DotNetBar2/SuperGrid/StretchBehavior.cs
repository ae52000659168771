// Stand-in for DevComponents.DotNetBar.SuperGrid.StretchBehavior of the DevComponents DotNetBar control library (not
// served by any registry): in which directions a cell's control is stretched to fill the cell.

namespace DevComponents.DotNetBar.SuperGrid
{
    public enum StretchBehavior
    {
        None,
        Both,
        HorizontalOnly,
        VerticalOnly,
    }
}
