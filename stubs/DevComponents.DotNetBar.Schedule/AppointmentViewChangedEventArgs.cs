// Stand-in for DevComponents.DotNetBar.Schedule.AppointmentViewChangedEventArgs of the DevComponents DotNetBar schedule
// library (not served by any registry): the item a calendar view moved or resized, with the start it had before.
using System;

namespace DevComponents.DotNetBar.Schedule
{
    public class AppointmentViewChangedEventArgs : EventArgs
    {
        public AppointmentViewChangedEventArgs(CalendarItem calendarItem, DateTime oldStartTime)
        {
            CalendarItem = calendarItem;
            OldStartTime = oldStartTime;
        }

        public CalendarItem CalendarItem { get; }

        public DateTime OldStartTime { get; }
    }
}
