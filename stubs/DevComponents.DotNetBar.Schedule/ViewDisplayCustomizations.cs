// Stand-in for DevComponents.DotNetBar.Schedule.ViewDisplayCustomizations of the DevComponents DotNetBar schedule
// library (not served by any registry): the display settings of a calendar view; here the day slot backgrounds
// (working ranges per day of the week) it holds.
using System.Collections.Generic;

namespace DevComponents.DotNetBar.Schedule
{
    public class ViewDisplayCustomizations
    {
        public ViewDisplayCustomizations(CalendarView calendarView)
        {
            CalendarView = calendarView;
        }

        public CalendarView CalendarView { get; }

        public List<DaySlotBackground> DaySlotBackgrounds { get; } = new List<DaySlotBackground>();
    }
}
