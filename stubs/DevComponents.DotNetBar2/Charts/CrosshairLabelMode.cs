// Stand-in for DevComponents.DotNetBar.Charts.CrosshairLabelMode of the DevComponents DotNetBar chart library
// (not served by any registry): its values.

namespace DevComponents.DotNetBar.Charts
{
    public enum CrosshairLabelMode
    {
        NotSet,
        Common,
        EachSeries,
        NearestSeries
    }
}
