using System;
using System.Collections;
using System.Threading;
using ValvoNia.Base.ScheduleTimer;
using ValvoNia.Base.ScheduleTimer.ScheduledItems;
using Xunit;

namespace TeldaRiaTests
{
    public class ScheduleTimerTests
    {
        [Fact]
        public void WeeklyTime_NextRunIsTheNextDayOfWeekAtHourAndMinute()
        {
            var mondayAt630 = new WeeklyScheduledTime(DayOfWeek.Monday, 6, 30);
            var wednesday = new DateTime(2026, 12, 16, 10, 0, 0);
            var monday = new DateTime(2026, 12, 14, 6, 30, 0);

            Assert.Equal(new DateTime(2026, 12, 21, 6, 30, 0), mondayAt630.NextRunTime(wednesday, false));
            Assert.Equal(monday, mondayAt630.NextRunTime(monday.AddHours(-1), false));
            // exactly at the run time: that run when allowed, else next week's
            Assert.Equal(monday, mondayAt630.NextRunTime(monday, true));
            Assert.Equal(monday.AddDays(7), mondayAt630.NextRunTime(monday, false));

            var list = new ArrayList();
            mondayAt630.AddEventsInInterval(monday, monday.AddDays(14), list);
            Assert.Equal(new object[] { monday, monday.AddDays(7) }, list.ToArray());
        }

        [Fact]
        public void Timer_RaisesElapsedForItsJobUntilStopped()
        {
            var timer = new ScheduleTimer();
            int count = 0;
            var fired = new ManualResetEventSlim();
            timer.Elapsed += (s, e) => { if (Interlocked.Increment(ref count) == 2) fired.Set(); };
            timer.AddEvent(new SimpleInterval(TimeSpan.FromMilliseconds(100)));

            timer.Start();
            Assert.True(fired.Wait(TimeSpan.FromSeconds(10)));
            timer.Stop();
            int afterStop = count;
            Thread.Sleep(300);
            Assert.Equal(afterStop, count);

            // cleared jobs raise nothing
            timer.ClearJobs();
            timer.Start();
            Thread.Sleep(300);
            timer.Stop();
            Assert.Equal(afterStop, count);
        }
    }
}
