// Stand-in for DevComponents.DotNetBar.Schedule.DateNavigator of the DevComponents DotNetBar schedule library
// (not served by any registry): the date bar above a calendar view, a plain control here. It holds the calendar
// view it steps and its style; it draws no buttons, so nothing steps the dates and DateChanged is not raised.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Schedule
{
    public class DateNavigator : Control
    {
        public CalendarView CalendarView { get; set; }

        public Color CanvasColor { get; set; } = SystemColors.Control;

        public eDotNetBarStyle ColorSchemeStyle { get; set; }

        public ItemStyle Style { get; } = new ItemStyle();

        /// <summary>Raised when the shown date range changes.</summary>
        public event EventHandler<DateChangedEventArgs> DateChanged;

        /// <summary>The date range before and after a change.</summary>
        public class DateChangedEventArgs : EventArgs
        {
            public DateChangedEventArgs(DateTime oldStartDate, DateTime oldEndDate, DateTime newStartDate, DateTime newEndDate)
            {
                OldStartDate = oldStartDate;
                OldEndDate = oldEndDate;
                NewStartDate = newStartDate;
                NewEndDate = newEndDate;
            }

            public DateTime OldStartDate { get; }

            public DateTime OldEndDate { get; }

            public DateTime NewStartDate { get; }

            public DateTime NewEndDate { get; }
        }
    }
}
