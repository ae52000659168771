// Stand-in for DevComponents.DotNetBar.Charts.Style.BackFillType of the DevComponents DotNetBar chart library
// (not served by any registry).

namespace DevComponents.DotNetBar.Charts.Style
{
    public enum BackFillType
    {
        NotSet,
        Solid
    }
}
