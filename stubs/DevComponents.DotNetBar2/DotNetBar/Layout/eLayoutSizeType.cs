// Stand-in for DevComponents.DotNetBar.Layout.eLayoutSizeType of the DevComponents DotNetBar control
// library (not served by any registry).

namespace DevComponents.DotNetBar.Layout
{
    public enum eLayoutSizeType
    {
        Absolute,
        Percent
    }
}
