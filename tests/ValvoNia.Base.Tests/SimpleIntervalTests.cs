using System;
using ValvoNia.Base.ScheduleTimer.ScheduledItems;
using Xunit;

namespace ValvoNia.Base.Tests
{
    public class SimpleIntervalTests
    {
        [Fact]
        public void The_next_run_of_an_interval_started_months_ago_stays_on_its_grid()
        {
            var item = new SimpleInterval(new DateTime(2024, 1, 1), TimeSpan.FromMinutes(10));

            Assert.Equal(new DateTime(2024, 3, 1, 0, 10, 0), item.NextRunTime(new DateTime(2024, 3, 1, 0, 4, 0), true));
        }
    }
}
