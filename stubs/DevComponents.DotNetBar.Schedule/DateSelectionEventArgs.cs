// Stand-in for DevComponents.DotNetBar.Schedule.DateSelectionEventArgs of the DevComponents DotNetBar schedule
// library (not served by any registry): the old and new start or end of a calendar view's date selection.
using System;

namespace DevComponents.DotNetBar.Schedule
{
    public class DateSelectionEventArgs : EventArgs
    {
        public DateSelectionEventArgs(DateTime? oldValue, DateTime? newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public DateTime? OldValue { get; }

        public DateTime? NewValue { get; }
    }
}
