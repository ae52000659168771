// Stand-in for DevComponents.Schedule.Model.Owner of the DevComponents DotNetBar schedule library
// (not served by any registry): a person or resource whose entries a calendar shows.
namespace DevComponents.Schedule.Model
{
    public class Owner
    {
        public Owner(string key)
        {
            Key = key;
        }

        public Owner(string key, DevComponents.DotNetBar.Schedule.eCalendarColor colorScheme)
        {
            Key = key;
            ColorScheme = colorScheme;
        }

        public string Key { get; set; }

        public string DisplayName { get; set; }

        public string Description { get; set; }

        /// <summary>The colour scheme the owner's row is shown with (held).</summary>
        public DevComponents.DotNetBar.Schedule.eCalendarColor ColorScheme { get; set; }

        /// <summary>Any object the program ties to the owner.</summary>
        public object Tag { get; set; }

        /// <summary>The owner's own working days (held; empty unless the program adds some).</summary>
        public WorkDayCollection WorkDays { get; } = new WorkDayCollection();
    }
}
