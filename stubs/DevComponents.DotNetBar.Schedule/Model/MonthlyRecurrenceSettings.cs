// Stand-in for DevComponents.Schedule.Model.MonthlyRecurrenceSettings of the DevComponents DotNetBar schedule library
// (not served by any registry).
namespace DevComponents.Schedule.Model
{
    public class MonthlyRecurrenceSettings
    {
        public int RepeatInterval { get; set; } = 1;

        public int RepeatOnDayOfMonth { get; set; } = 1;
    }
}
