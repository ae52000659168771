// Stand-in for DevComponents.DotNetBar.Charts.PointLabelDisplayMode of the DevComponents DotNetBar chart library
// (not served by any registry): its values.

namespace DevComponents.DotNetBar.Charts
{
    public enum PointLabelDisplayMode
    {
        NotSet,
        None,
        All,
        AllOuterCenter,
        BarCenter,
        DataLabelsOnly
    }
}
