// Stand-in for DevComponents.Schedule.Model.WeeklyRecurrenceSettings of the DevComponents DotNetBar schedule library
// (not served by any registry).
namespace DevComponents.Schedule.Model
{
    public class WeeklyRecurrenceSettings
    {
        public int RepeatInterval { get; set; } = 1;

        public eDayOfWeekRecurrence RepeatOnDaysOfWeek { get; set; }
    }
}
