// Stand-in for DevComponents.DotNetBar.Schedule.AppointmentViewChangedEventArgs of the DevComponents DotNetBar
// schedule library (not served by any registry): an item moved or resized in a calendar view, with the owner it
// was under before.
using System;

namespace DevComponents.DotNetBar.Schedule
{
    public class AppointmentViewChangedEventArgs : EventArgs
    {
        public AppointmentViewChangedEventArgs(CalendarItem calendarItem, string oldOwnerKey, eViewOperation eViewOperation)
        {
            CalendarItem = calendarItem;
            OldOwnerKey = oldOwnerKey;
            this.eViewOperation = eViewOperation;
        }

        public CalendarItem CalendarItem { get; }

        public string OldOwnerKey { get; }

        public eViewOperation eViewOperation { get; }

        /// <summary>The item's start before the change, as the view that raises the event gives it.</summary>
        public System.DateTime OldStartTime { get; set; }
    }
}
