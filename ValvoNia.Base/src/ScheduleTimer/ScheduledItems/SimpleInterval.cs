/*
 * Produces the run times of a repeating schedule defined by a start time, a fixed step and an
 * exclusive end time. NextRunTime asks GetNextRunTime to move a given time up to the next point of
 * the grid startTime + k × interval. It then turns any result at or past endTime into
 * DateTime.MaxValue, meaning no more runs. AddEventsInInterval walks the grid by calling
 * NextRunTime repeatedly.
 */
using System;
using System.Collections;
using ValvoNia.Base.Enums;

namespace ValvoNia.Base.ScheduleTimer.ScheduledItems
{
    /// <summary>
    /// 间隔定时
    /// </summary>
    [Serializable]
    public class SimpleInterval : IScheduledItem
    {
        private TimeSpan interval;
        private DateTime startTime;
        /// <summary>
        /// Exclusive bound: a computed run equal to or later than this is reported as
        /// DateTime.MaxValue.
        /// </summary>
        private DateTime endTime;

        /// <summary>
        /// 构造间隔定时
        /// </summary>
        /// <param name="interval">间隔时间</param>
        public SimpleInterval(TimeSpan interval)
        {
            // The grid is anchored at the moment this object is built, and no later point is cut
            // off.
            this.interval = interval;
            // from now until end of time
            startTime = DateTime.Now;
            endTime = DateTime.MaxValue;
        }

        public SimpleInterval(DateTime startTime, TimeSpan interval)
        {
            this.interval = interval;
            // from startTime until end of time
            this.startTime = startTime;
            this.endTime = DateTime.MaxValue;
        }

        public SimpleInterval(DateTime startTime, TimeSpan interval, int count)
        {
            this.interval = interval;
            // startTime until the given number of occurrences
            this.startTime = startTime;
            // Because the end is exclusive, exactly count runs fit: start 9:00, interval 10 min
            // and count 3 give end 9:30 and runs at 9:00, 9:10 and 9:20.
            this.endTime = startTime + TimeSpan.FromTicks(interval.Ticks * count);
        }

        public SimpleInterval(DateTime startTime, TimeSpan interval, DateTime endTime)
        {
            this.interval = interval;
            // from startTime until end given
            this.endTime = endTime;
            this.startTime = startTime;
        }

        /// <summary>
        /// 添加指定范围内的执行时间到列表
        /// </summary>
        public void AddEventsInInterval(DateTime begin, DateTime end, ArrayList list)
        {
            // A range ending at or before the start leaves the list unchanged.
            if (end <= startTime)
                return;

            // The first call may return begin itself if it lies on the grid. Each later call
            // passes a grid time with allowExact false, so it moves on by one interval until a
            // time at or after end stops the loop.
            for (DateTime t = this.NextRunTime(begin, true); t < end; t = this.NextRunTime(t, false))
                list.Add(t);
        }

        /// <summary>
        /// 下一次执行时间
        /// </summary>
        /// <param name="time"></param>
        /// <param name="allowExact">允许精确时间执行</param>
        /// <returns></returns>
        public DateTime NextRunTime(DateTime time, bool allowExact)
        {
            DateTime next = GetNextRunTime(time, allowExact);
            Log.WriteLog(LogEventType.Debug, string.Format("下一执行事件：{0}", next));

            if (next >= endTime)
            {
                Log.WriteLog(LogEventType.Debug, string.Format("大于截止时间：{0}", endTime));
                return DateTime.MaxValue;
            }

            Log.WriteLog(LogEventType.Debug, string.Format("GetNextRunTime:'{0}'", time));
            return next;
        }

        private DateTime GetNextRunTime(DateTime time, bool allowExact)
        {
            TimeSpan rem;

            Log.WriteLog(LogEventType.Debug, string.Format("计算时间：{0}", time));
            Log.WriteLog(LogEventType.Debug, string.Format("用户指定时间：{0}", this.startTime));
            rem = time - this.startTime;
            // A time before the start yields the start itself, whatever allowExact is.
            if (rem < TimeSpan.Zero)
            {
                Log.WriteLog(LogEventType.Debug, "返回用户指定时间，也就是最早的时间");
                return this.startTime;
            }

            Log.WriteLog(LogEventType.Debug, string.Format("精确时间差：{0}", rem));

            // On a grid point, allowExact chooses between that point and the following one.
            if (CheckTimeOnInterval(time))
            {
                Log.WriteLog(LogEventType.Debug, "计算时间差后，超过间隔时间");
                if (allowExact == false)
                    return time + interval;
                return time;
            }

            // Rounds up to the next grid point in whole milliseconds. For example, start 10:00,
            // interval 15 min (900000 ms) and time 10:20 give rem 1200000 ms, remainder 300000 and
            // mod 600000, so the result is 10:30.
            long mod = (long)(this.interval.TotalMilliseconds) - (long)(rem.TotalMilliseconds) % (long)(this.interval.TotalMilliseconds);
            Log.WriteLog(LogEventType.Debug, "存在间隔时间");

            return time.AddMilliseconds((double)(mod));
        }

        /// <summary>
        /// 检查指定时间是否在当前事件点上
        /// </summary>
        private bool CheckTimeOnInterval(DateTime t)
        {
            TimeSpan rem = t - this.startTime;
            if (rem < TimeSpan.Zero)
                return false;
            return rem.TotalMilliseconds % interval.TotalMilliseconds == 0;
        }
    }

}
