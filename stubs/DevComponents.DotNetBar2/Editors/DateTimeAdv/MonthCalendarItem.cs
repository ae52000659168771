// Stand-in for DevComponents.Editors.DateTimeAdv.MonthCalendarItem of the DevComponents DotNetBar control library
// (not served by any registry): the settings of the calendar that a DateTimeInput drops down.
using System;
using System.Drawing;
using DevComponents.DotNetBar;

namespace DevComponents.Editors.DateTimeAdv
{
    public class MonthCalendarItem
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();

        public ElementStyle CommandsBackgroundStyle { get; } = new ElementStyle();

        public ElementStyle NavigationBackgroundStyle { get; } = new ElementStyle();

        public DateTime[] AnnuallyMarkedDates { get; set; } = new DateTime[0];

        public DateTime[] MonthlyMarkedDates { get; set; } = new DateTime[0];

        public DateTime[] MarkedDates { get; set; } = new DateTime[0];

        public DayOfWeek[] WeeklyMarkedDays { get; set; } = new DayOfWeek[0];

        public DayOfWeek FirstDayOfWeek { get; set; }

        public DateTime DisplayMonth { get; set; } = DateTime.Today;

        public Size CalendarDimensions { get; set; } = new Size(1, 1);

        /// <summary>The size of a day cell; held only.</summary>
        public Size DaySize { get; set; }

        public bool TodayButtonVisible { get; set; }

        /// <summary>Whether the calendar part is shown (an input showing only the time hides it).</summary>
        public bool Visible { get; set; } = true;

        public bool ClearButtonVisible { get; set; }

        /// <summary>Whether a click on a day closes the drop-down calendar.</summary>
        public bool DayClickAutoClosePopup { get; set; } = true;

        /// <summary>Whether week numbers are shown, counted by WeekOfYearRule (141's timeline tool bar sets them): held.</summary>
        public bool ShowWeekNumbers { get; set; }

        public System.Globalization.CalendarWeekRule WeekOfYearRule { get; set; } = System.Globalization.CalendarWeekRule.FirstDay;
    }
}
