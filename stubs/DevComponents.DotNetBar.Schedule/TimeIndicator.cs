// Stand-in for DevComponents.DotNetBar.Schedule.TimeIndicator of the DevComponents DotNetBar schedule library
// (not served by any registry): a line a calendar view draws at a time (the current time, by default).
namespace DevComponents.DotNetBar.Schedule
{
    public class TimeIndicator
    {
        public bool Enabled { get; set; } = true;

        public int Thickness { get; set; } = 1;
    }
}
