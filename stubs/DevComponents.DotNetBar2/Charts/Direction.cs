// Stand-in for DevComponents.DotNetBar.Charts.Direction of the DevComponents DotNetBar chart library
// (not served by any registry).

namespace DevComponents.DotNetBar.Charts
{
    public enum Direction
    {
        NotSet,
        LeftToRight,
        TopToBottom,
        RightTop
    }
}
