// Stand-in for DevComponents.DotNetBar.Charts.Style.LinePattern of the DevComponents DotNetBar chart library
// (not served by any registry): its values.

namespace DevComponents.DotNetBar.Charts.Style
{
    public enum LinePattern
    {
        NotSet,
        None,
        Solid,
        Dash,
        DashDot,
        DashDotDot,
        Dot
    }
}
