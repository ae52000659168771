// Stand-in for DevComponents.DotNetBar.Schedule.WeekDayView of the DevComponents DotNetBar schedule library
// (not served by any registry): a day or week view; one column per day from its start date to its end date.
using System;

namespace DevComponents.DotNetBar.Schedule
{
    public class WeekDayView : BaseView
    {
        public WeekDayView(CalendarView calendarView, eCalendarView eCalendarView)
            : base(calendarView, eCalendarView)
        {
        }

        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }

        /// <summary>One column per day from StartDate to EndDate, both included.</summary>
        public DayColumn[] DayColumns
        {
            get
            {
                int count = Math.Max(0, (EndDate.Date - StartDate.Date).Days + 1);
                DayColumn[] columns = new DayColumn[count];
                for (int i = 0; i < count; i++)
                    columns[i] = new DayColumn(StartDate.Date.AddDays(i));
                return columns;
            }
        }
    }
}
