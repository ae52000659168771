// Stand-in for DevComponents.DotNetBar.Charts.ChartLineDisplayMode of the DevComponents DotNetBar chart library
// (not served by any registry): its values.

namespace DevComponents.DotNetBar.Charts
{
    public enum ChartLineDisplayMode
    {
        NotSet,
        DisplayLine,
        DisplaySpline,
        DisplayStepLine,
        EveryPoint,
        All
    }
}
