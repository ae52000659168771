// Stand-in for DevComponents.DotNetBar.SuperGrid.Style.Alignment of the DevComponents DotNetBar control library
// (not served by any registry): where a cell's content stands.

namespace DevComponents.DotNetBar.SuperGrid.Style
{
    public enum Alignment
    {
        NotSet,
        TopLeft,
        TopCenter,
        TopRight,
        MiddleLeft,
        MiddleCenter,
        MiddleRight,
        BottomLeft,
        BottomCenter,
        BottomRight
    }
}
