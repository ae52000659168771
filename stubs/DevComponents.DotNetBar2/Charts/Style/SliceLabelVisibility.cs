// Stand-in for DevComponents.DotNetBar.Charts.Style.SliceLabelVisibility of the DevComponents DotNetBar chart library
// (not served by any registry).

namespace DevComponents.DotNetBar.Charts.Style
{
    [System.Flags]
    public enum SliceLabelVisibility
    {
        NotSet = 0,
        Center = 1,
        OuterValue = 2
    }
}
