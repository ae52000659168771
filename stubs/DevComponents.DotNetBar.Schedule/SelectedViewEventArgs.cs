// Stand-in for DevComponents.DotNetBar.Schedule.SelectedViewEventArgs of the DevComponents DotNetBar schedule
// library (not served by any registry): the view a calendar view left and the one it shows now.
using System;

namespace DevComponents.DotNetBar.Schedule
{
    public class SelectedViewEventArgs : EventArgs
    {
        public SelectedViewEventArgs(eCalendarView oldValue, eCalendarView newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public eCalendarView OldValue { get; }

        public eCalendarView NewValue { get; }
    }
}
