/*
 * Represents one run at a fixed time. It is listed only when it falls in the half-open range
 * [begin, end), and it is returned as the next run until it has passed; after that,
 * DateTime.MaxValue signals that no run remains.
 */
using System;
using System.Collections;

namespace ValvoNia.Base.ScheduleTimer.ScheduledItems
{
    /// <summary>
    /// 单次执行
    /// </summary>
    public class SingleEvent : IScheduledItem
    {
        private DateTime eventTime;

        public SingleEvent(DateTime eventTime)
        {
            this.eventTime = eventTime;
        }

        public void AddEventsInInterval(DateTime begin, DateTime end, ArrayList list)
        {
            if (begin <= this.eventTime && end > this.eventTime)
                list.Add(this.eventTime);
            return;
        }

        public DateTime NextRunTime(DateTime time, bool includeStartTime)
        {
            if (!includeStartTime)
            {
                if (this.eventTime > time)
                    return this.eventTime;
            }
            else
            {
                // With includeStartTime true, a time equal to the event still returns the event.
                if (this.eventTime >= time)
                    return this.eventTime;
            }

            return DateTime.MaxValue;
        }
    }
}
