// Stand-in for DevComponents.DotNetBar.Schedule.CalendarView of the DevComponents DotNetBar schedule library
// (not served by any registry): the calendar control, a plain control here that keeps its category colours.
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Schedule
{
    public class CalendarView : Control
    {
        public AppointmentCategoryColorCollection CategoryColors { get; } = new AppointmentCategoryColorCollection();

        public TimeIndicatorCollection TimeIndicators { get; } = new TimeIndicatorCollection();

        public System.DateTime TimeLineViewStartDate { get; set; } = System.DateTime.Today;

        public System.DateTime TimeLineViewEndDate { get; set; } = System.DateTime.Today.AddDays(1);
    }
}
