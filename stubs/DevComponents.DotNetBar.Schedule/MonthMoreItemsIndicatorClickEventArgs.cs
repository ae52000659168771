// Stand-in for DevComponents.DotNetBar.Schedule.MonthMoreItemsIndicatorClickEventArgs of the DevComponents
// DotNetBar schedule library (not served by any registry): a click on a month cell's "more items" mark; the
// handler picks the view and day the calendar view shows next.
using System;

namespace DevComponents.DotNetBar.Schedule
{
    public class MonthMoreItemsIndicatorClickEventArgs : EventArgs
    {
        public MonthMoreItemsIndicatorClickEventArgs(eCalendarView selectView, DateTime startDate)
        {
            SelectView = selectView;
            StartDate = startDate;
        }

        /// <summary>The view the calendar view switches to.</summary>
        public eCalendarView SelectView { get; set; }

        /// <summary>The day the calendar view shows.</summary>
        public DateTime StartDate { get; set; }

        public bool Cancel { get; set; }
    }
}
