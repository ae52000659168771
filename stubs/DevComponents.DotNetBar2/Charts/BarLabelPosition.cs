// Stand-in for DevComponents.DotNetBar.Charts.BarLabelPosition of the DevComponents DotNetBar chart library
// (not served by any registry): its values.

namespace DevComponents.DotNetBar.Charts
{
    public enum BarLabelPosition
    {
        NotSet,
        Center,
        Far,
        Near,
        NearInside,
        OuterTopOrRight,
        OuterBottomOrLeft
    }
}
