// Stand-in for DevComponents.Schedule.Model.DailyRecurrenceSettings of the DevComponents DotNetBar schedule library
// (not served by any registry).
namespace DevComponents.Schedule.Model
{
    public class DailyRecurrenceSettings
    {
        public int RepeatInterval { get; set; } = 1;
    }
}
