// Stand-in for DevComponents.Schedule.Model.WorkDay of the DevComponents DotNetBar schedule library
// (not served by any registry): the working hours of one day of the week.
using System;

namespace DevComponents.Schedule.Model
{
    public class WorkDay
    {
        public WorkDay(DayOfWeek dayOfWeek, WorkTime workStartTime, WorkTime workEndTime)
        {
            DayOfWeek = dayOfWeek;
            WorkStartTime = workStartTime;
            WorkEndTime = workEndTime;
        }

        public WorkDay(DayOfWeek dayOfWeek) : this(dayOfWeek, new WorkTime(8, 0), new WorkTime(17, 0))
        {
        }

        public DayOfWeek DayOfWeek { get; set; }

        public WorkTime WorkStartTime { get; set; }

        public WorkTime WorkEndTime { get; set; }
    }
}
