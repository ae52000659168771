namespace ValvoNia.Base.ScheduleTimer
{
    using System;

    /// <summary>
    /// Data of a ScheduleTimer.Elapsed event: the time the job was scheduled for.
    /// </summary>
    public class ScheduledEventArgs : EventArgs
    {
        public ScheduledEventArgs(DateTime eventTime)
        {
            EventTime = eventTime;
        }

        public DateTime EventTime { get; private set; }
    }
}
