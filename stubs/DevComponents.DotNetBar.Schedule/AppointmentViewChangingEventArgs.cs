// Stand-in for DevComponents.DotNetBar.Schedule.AppointmentViewChangingEventArgs of the DevComponents DotNetBar
// schedule library (not served by any registry): an item about to be moved or resized in a calendar view, with the
// owner it goes to; setting Cancel keeps it where it was.
using System.ComponentModel;

namespace DevComponents.DotNetBar.Schedule
{
    public class AppointmentViewChangingEventArgs : CancelEventArgs
    {
        public AppointmentViewChangingEventArgs(CalendarItem calendarItem, string ownerKey, eViewOperation eViewOperation)
        {
            CalendarItem = calendarItem;
            OwnerKey = ownerKey;
            this.eViewOperation = eViewOperation;
        }

        public CalendarItem CalendarItem { get; }

        public string OwnerKey { get; }

        public eViewOperation eViewOperation { get; }
    }
}
