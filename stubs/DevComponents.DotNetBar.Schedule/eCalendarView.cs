// Stand-in for DevComponents.DotNetBar.Schedule.eCalendarView of the DevComponents DotNetBar schedule library
// (not served by any registry): the views a calendar view can show.
namespace DevComponents.DotNetBar.Schedule
{
    public enum eCalendarView
    {
        None,
        Day,
        Week,
        Month,
        Year,
        TimeLine
    }
}
