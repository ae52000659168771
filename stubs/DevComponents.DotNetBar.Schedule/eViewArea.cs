// Stand-in for DevComponents.DotNetBar.Schedule.eViewArea of the DevComponents DotNetBar schedule library
// (not served by any registry): the part of a calendar view that lies under a point.
namespace DevComponents.DotNetBar.Schedule
{
    public enum eViewArea
    {
        NotInView,
        InContent,
        InDayOfWeekHeader,
        InAllDayPanel,
        InMonthHeader,
        InWeekHeader,
        InSideBarPanel,
        InTab,
        InCondensedView,
        InPeriodHeader,
        InIntervalHeader
    }
}
