// Stand-in for DevComponents.DotNetBar.Schedule.ScheduleSettings of the DevComponents DotNetBar schedule library
// (not served by any registry): the culture the schedule controls format their dates with.
using System.Globalization;

namespace DevComponents.DotNetBar.Schedule
{
    public static class ScheduleSettings
    {
        public static CultureInfo CurrentCulture { get; set; } = CultureInfo.CurrentCulture;
    }
}
