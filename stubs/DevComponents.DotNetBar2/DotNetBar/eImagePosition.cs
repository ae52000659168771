// Stand-in for DevComponents.DotNetBar.eImagePosition of the DevComponents DotNetBar control library
// (not served by any registry).

namespace DevComponents.DotNetBar
{
    public enum eImagePosition
    {
        Left,
        Right,
        Top,
        Bottom
    }
}
