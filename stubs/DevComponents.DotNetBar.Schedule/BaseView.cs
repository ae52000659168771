// Stand-in for DevComponents.DotNetBar.Schedule.BaseView of the DevComponents DotNetBar schedule library
// (not served by any registry): one view (day, week, month, time line) of a calendar view. The stand-in lays
// nothing out, so no point lies in any of its areas.
using System.Drawing;

namespace DevComponents.DotNetBar.Schedule
{
    public class BaseView : BaseItem
    {
        public BaseView(CalendarView calendarView, eCalendarView eCalendarView)
        {
            CalendarView = calendarView;
            ECalendarView = eCalendarView;
        }

        public CalendarView CalendarView { get; }

        public eCalendarView ECalendarView { get; }

        /// <summary>The colour scheme the view paints with.</summary>
        public eCalendarColor CalendarColor { get; set; } = eCalendarColor.Blue;

        /// <summary>The area of the view under the point: none, as the stand-in lays no areas out.</summary>
        public virtual eViewArea GetViewAreaFromPoint(Point pt)
        {
            return eViewArea.NotInView;
        }
    }
}
