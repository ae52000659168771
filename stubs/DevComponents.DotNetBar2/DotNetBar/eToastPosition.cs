// Stand-in for DevComponents.DotNetBar.eToastPosition of the DevComponents DotNetBar control library
// (not served by any registry): where a toast shows on its parent.

namespace DevComponents.DotNetBar
{
    public enum eToastPosition
    {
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
