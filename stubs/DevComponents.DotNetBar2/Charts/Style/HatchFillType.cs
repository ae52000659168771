// Stand-in for DevComponents.DotNetBar.Charts.Style.HatchFillType of the DevComponents DotNetBar chart library
// (not served by any registry).

namespace DevComponents.DotNetBar.Charts.Style
{
    public enum HatchFillType
    {
        NotSet,
        Solid
    }
}
