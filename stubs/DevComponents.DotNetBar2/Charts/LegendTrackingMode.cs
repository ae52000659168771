// Stand-in for DevComponents.DotNetBar.Charts.LegendTrackingMode of the DevComponents DotNetBar chart library
// (not served by any registry).

namespace DevComponents.DotNetBar.Charts
{
    public enum LegendTrackingMode
    {
        NotSet,
        None,
        FullTrackingEnabled
    }
}
