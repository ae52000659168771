// Stand-in for DevComponents.DotNetBar.Layout.eLayoutPosition of the DevComponents DotNetBar control
// library (not served by any registry).

namespace DevComponents.DotNetBar.Layout
{
    public enum eLayoutPosition
    {
        Default,
        Top,
        Left,
        Bottom,
        Right
    }
}
