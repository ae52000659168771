// Stand-in for DevComponents.DotNetBar.Schedule.eTimeLinePeriod of the DevComponents DotNetBar schedule library
// (not served by any registry): the unit of one time-line column.
namespace DevComponents.DotNetBar.Schedule
{
    public enum eTimeLinePeriod
    {
        Minutes,
        Hours,
        Days,
        Years
    }
}
