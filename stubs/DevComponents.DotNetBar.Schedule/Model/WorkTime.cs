// Stand-in for DevComponents.Schedule.Model.WorkTime of the DevComponents DotNetBar schedule library
// (not served by any registry): a time of day as hour and minute.
namespace DevComponents.Schedule.Model
{
    public struct WorkTime
    {
        public WorkTime(int hour, int minute)
        {
            Hour = hour;
            Minute = minute;
        }

        public int Hour { get; set; }

        public int Minute { get; set; }
    }
}
