// Stand-in for DevComponents.DotNetBar.Charts.XyAlignment of the DevComponents DotNetBar chart library
// (not served by any registry).

namespace DevComponents.DotNetBar.Charts
{
    public enum XyAlignment
    {
        NotSet,
        Top,
        Bottom,
        Left,
        Right
    }
}
