// Stand-in for DevComponents.Editors.DateTimeAdv.MonthCalendarAdv of the DevComponents DotNetBar control library
// (not served by any registry): a month calendar control; it holds its settings and selected date and draws nothing.
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.Editors.DateTimeAdv
{
    public class MonthCalendarAdv : Control
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public ElementStyle CommandsBackgroundStyle { get; } = new ElementStyle();
        public ElementStyle NavigationBackgroundStyle { get; } = new ElementStyle();
        public bool TodayButtonVisible { get; set; }
        public bool ClearButtonVisible { get; set; }
        public DateTime DisplayMonth { get; set; } = DateTime.Today;
        public DayOfWeek FirstDayOfWeek { get; set; }
        public bool MultiSelect { get; set; }
        public bool ContainerControlProcessDialogKey { get; set; }
        public DateTime[] MarkedDates { get; set; } = new DateTime[0];
        public DateTime[] AnnuallyMarkedDates { get; set; } = new DateTime[0];
        public DateTime[] MonthlyMarkedDates { get; set; } = new DateTime[0];
        public DayOfWeek[] WeeklyMarkedDays { get; set; } = new DayOfWeek[0];
        public DateTime SelectedDate { get; set; } = DateTime.MinValue;
    }
}
