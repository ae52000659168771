namespace ValvoNia.Base.ScheduleTimer
{
    using System;
    using System.Collections.Generic;
    using System.Threading;

    /// <summary>
    /// Raises Elapsed each time one of its jobs (IScheduledItem) comes due, from Start until Stop.
    /// </summary>
    public class ScheduleTimer : IDisposable
    {
        private readonly List<IScheduledItem> jobs = new List<IScheduledItem>();
        private readonly IEventStorage storage = new LocalEventStorage();
        private readonly object sync = new object();
        private Timer timer;

        public event EventHandler<ScheduledEventArgs> Elapsed;

        public void AddEvent(IScheduledItem item)
        {
            lock (sync)
                jobs.Add(item);
        }

        public void ClearJobs()
        {
            lock (sync)
                jobs.Clear();
        }

        public void Start()
        {
            lock (sync)
            {
                if (timer != null)
                    return;
                storage.RecordLastTime(DateTime.Now);
                timer = new Timer(OnTimer);
                ScheduleNext(DateTime.Now);
            }
        }

        public void Stop()
        {
            lock (sync)
            {
                if (timer != null)
                {
                    timer.Dispose();
                    timer = null;
                }
            }
        }

        public void Dispose()
        {
            Stop();
        }

        private void OnTimer(object state)
        {
            var due = new List<DateTime>();
            lock (sync)
            {
                if (timer == null)
                    return;

                // Each job runs once for the time it came due since the last check, however late
                // the timer woke up.
                DateTime now = DateTime.Now;
                DateTime last = storage.ReadLastTime();
                foreach (IScheduledItem job in jobs)
                {
                    DateTime next = job.NextRunTime(last, false);
                    if (next <= now)
                        due.Add(next);
                }
                storage.RecordLastTime(now);
                ScheduleNext(now);
            }

            foreach (DateTime eventTime in due)
                Elapsed?.Invoke(this, new ScheduledEventArgs(eventTime));
        }

        private void ScheduleNext(DateTime now)
        {
            DateTime next = DateTime.MaxValue;
            foreach (IScheduledItem job in jobs)
            {
                DateTime t = job.NextRunTime(now, false);
                if (t < next)
                    next = t;
            }

            // No job left to run: the timer waits until a Stop and a new Start.
            if (next == DateTime.MaxValue)
            {
                timer.Change(Timeout.Infinite, Timeout.Infinite);
                return;
            }

            double delay = Math.Max(0, Math.Min((next - now).TotalMilliseconds, int.MaxValue));
            timer.Change((long)delay, Timeout.Infinite);
        }
    }
}
