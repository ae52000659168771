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

        /// <summary>True for the zero time (0:00), the value of an unset WorkTime.</summary>
        public bool IsEmpty => Hour == 0 && Minute == 0;

        private int TotalMinutes => Hour * 60 + Minute;

        public static bool operator <(WorkTime a, WorkTime b) => a.TotalMinutes < b.TotalMinutes;

        public static bool operator >(WorkTime a, WorkTime b) => a.TotalMinutes > b.TotalMinutes;

        public static bool operator <=(WorkTime a, WorkTime b) => a.TotalMinutes <= b.TotalMinutes;

        public static bool operator >=(WorkTime a, WorkTime b) => a.TotalMinutes >= b.TotalMinutes;
    }
}
