// Stand-in for DevComponents.DotNetBar.Charts.DateTimeUnits of the DevComponents DotNetBar chart library
// (not served by any registry): its values.

namespace DevComponents.DotNetBar.Charts
{
    public enum DateTimeUnits
    {
        Ticks,
        Milliseconds,
        Seconds,
        Minutes,
        Hours,
        Days,
        Months,
        Years
    }
}
