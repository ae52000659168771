// Stand-in for DlhSoft.Windows.Data.Schedule of the DlhSoft Gantt chart library (not served by any registry): a named
// working calendar whose days come from a day schedule provider; the continuous schedule works around the clock.
using System;

namespace DlhSoft.Windows.Data
{
    public class Schedule
    {
        private static readonly Schedule continuous = new Schedule("Continuous", null);
        private readonly DayScheduleProvider dayScheduleProvider;

        public Schedule(object content, DayScheduleProvider dayScheduleProvider)
        {
            Content = content;
            this.dayScheduleProvider = dayScheduleProvider;
        }

        public static Schedule Continuous { get { return continuous; } }

        public object Content { get; set; }

        public bool IsContinuous { get { return dayScheduleProvider == null; } }

        public TimeSpan MaxSearchDuration { get { return GetDefaultMaxSearchDuration(); } }

        /// <summary>How far ahead a search for working time goes before it gives up.</summary>
        protected virtual TimeSpan GetDefaultMaxSearchDuration()
        {
            return TimeSpan.FromDays(366);
        }

        /// <summary>The working intervals of a day: the whole day for the continuous schedule.</summary>
        public TimeIntervalCollection GetDaySchedule(Date day)
        {
            if (dayScheduleProvider == null)
            {
                DateTime start = day.ToDateTime();
                return new TimeIntervalCollection { new TimeInterval(start, start.AddDays(1)) };
            }
            return dayScheduleProvider(day) ?? new TimeIntervalCollection();
        }

        /// <summary>The finish of a given working time from a start, walking the working intervals day by day.</summary>
        public DateTime GetFinish(DateTime start, TimeSpan effort)
        {
            if (dayScheduleProvider == null) return start + effort;
            DateTime limit = start + MaxSearchDuration;
            DateTime current = start;
            TimeSpan left = effort;
            for (DateTime day = start.Date; day <= limit; day = day.AddDays(1))
            {
                foreach (TimeInterval interval in GetDaySchedule(new Date(day)))
                {
                    if (interval.Finish <= current) continue;
                    DateTime from = interval.Start > current ? interval.Start : current;
                    if (left <= TimeSpan.Zero) return from;
                    TimeSpan available = interval.Finish - from;
                    if (available >= left) return from + left;
                    left -= available;
                    current = interval.Finish;
                }
            }
            return start + effort;
        }

        /// <summary>The working time between two dates.</summary>
        public TimeSpan GetEffort(DateTime start, DateTime finish)
        {
            if (dayScheduleProvider == null) return finish > start ? finish - start : TimeSpan.Zero;
            TimeSpan effort = TimeSpan.Zero;
            for (DateTime day = start.Date; day < finish; day = day.AddDays(1))
            {
                foreach (TimeInterval interval in GetDaySchedule(new Date(day)))
                {
                    DateTime from = interval.Start > start ? interval.Start : start;
                    DateTime to = interval.Finish < finish ? interval.Finish : finish;
                    if (to > from) effort += to - from;
                }
            }
            return effort;
        }

        public override string ToString() { return Content == null ? string.Empty : Content.ToString(); }
    }
}
