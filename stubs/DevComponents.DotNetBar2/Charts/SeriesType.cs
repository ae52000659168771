// Stand-in for DevComponents.DotNetBar.Charts.SeriesType of the DevComponents DotNetBar chart library
// (not served by any registry).

namespace DevComponents.DotNetBar.Charts
{
    public enum SeriesType
    {
        NotSet,
        Pie,
        Line,
        HorizontalStackedBar,
        VerticalStackedBar
    }
}
