namespace ValvoNia.Base.ScheduleTimer.ScheduledItems
{
    using System;
    using System.Collections;

    /// <summary>
    /// Runs once a week, on the given day at the given hour and minute (local time).
    /// </summary>
    [Serializable]
    public class WeeklyScheduledTime : IScheduledItem
    {
        private readonly DayOfWeek day;
        private readonly int hour;
        private readonly int minute;

        public WeeklyScheduledTime(DayOfWeek day, int hour, int minute)
        {
            this.day = day;
            this.hour = hour;
            this.minute = minute;
        }

        public void AddEventsInInterval(DateTime begin, DateTime end, ArrayList list)
        {
            for (DateTime t = NextRunTime(begin, true); t < end; t = NextRunTime(t, false))
                list.Add(t);
        }

        public DateTime NextRunTime(DateTime time, bool allowExact)
        {
            // This week's run: the same day of week at hour:minute, counted forward from time.
            int days = ((int)day - (int)time.DayOfWeek + 7) % 7;
            DateTime next = time.Date.AddDays(days).AddHours(hour).AddMinutes(minute);

            // A run already past (or exactly at time when allowExact is off) moves to next week.
            if (next < time || (next == time && !allowExact))
                next = next.AddDays(7);

            return next;
        }
    }
}
