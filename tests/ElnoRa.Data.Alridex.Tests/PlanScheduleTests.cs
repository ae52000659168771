using System;
using System.Linq;
using DlhSoft.Windows.Data;
using ElnoRa.Data.Alridex.Plan;
using ElnoRa.Data.Alridex.Plan.DataControl;
using Xunit;

namespace ElnoRa.Data.Alridex.Tests
{
    public class PlanScheduleTests
    {
        private static readonly DateTime Day = new DateTime(2024, 3, 4);

        private static TimeInterval Hours(int start, int finish) => new TimeInterval(Day.AddHours(start), Day.AddHours(finish));

        private static (int, int)[] Of(TimeIntervalCollection intervals) => intervals.Select(i => (i.Start.Hour, i.Finish.Hour)).ToArray();

        [Fact]
        public void A_resource_event_cuts_the_working_intervals_of_the_day_it_overlaps()
        {
            var working = new TimeIntervalCollection { Hours(8, 12), Hours(13, 17) };

            // Across the lunch break: the morning ends at the event, the afternoon starts after it.
            Assert.Equal(new[] { (8, 11), (14, 17) }, Of(ScheduleManager.Substract(working, Hours(11, 14))));
            // Inside the morning: it is split in two, the pieces coming back last first.
            Assert.Equal(new[] { (10, 12), (8, 9), (13, 17) }, Of(ScheduleManager.Substract(working, Hours(9, 10))));
            // Over the whole morning: it is gone; an event that only touches the edges leaves both whole.
            Assert.Equal(new[] { (13, 17) }, Of(ScheduleManager.Substract(working, Hours(7, 12))));
            Assert.Equal(new[] { (8, 12), (13, 17) }, Of(ScheduleManager.Substract(working, Hours(12, 13))));
        }

        [Fact]
        public void The_timeline_page_of_a_view_starts_at_the_period_that_holds_the_date()
        {
            var selected = new DateTime(2024, 3, 6, 15, 30, 0);

            Helpers.GetTimeLineInterval(CalendarView.Week, selected, 2, out DateTime start, out DateTime finish, DayOfWeek.Monday);
            Assert.Equal(new DateTime(2024, 3, 4), start);
            Assert.Equal(new DateTime(2024, 3, 18), finish);

            Helpers.GetTimeLineInterval(CalendarView.Month, selected, 2, out start, out finish);
            Assert.Equal(new DateTime(2024, 3, 1), start);
            Assert.Equal(new DateTime(2024, 5, 1), finish);

            Helpers.GetTimeLineInterval(CalendarView.Day, selected, 3, out start, out finish);
            Assert.Equal(new DateTime(2024, 3, 6), start);
            Assert.Equal(new DateTime(2024, 3, 9), finish);
        }
    }
}
