using System;
using DlhSoft.Windows.Controls;
using ElnoRa.Data.Alridex.Plan;
using Xunit;

namespace ElnoRa.Data.Alridex.Tests
{
    public class TimelinePageChangeTests
    {
        [Fact]
        public void Moving_the_timeline_page_of_a_calendar_view_reports_the_page_it_leaves()
        {
            var calendarView = new DevComponents.DotNetBar.Schedule.CalendarView();
            Helpers.UpdateControlTimeLinePage(calendarView, CalendarView.Day, new DateTime(2024, 3, 4), 1);
            TimelinePageChangedEventArgs changed = null;

            Helpers.UpdateControlTimeLinePage(calendarView, CalendarView.Day, new DateTime(2024, 3, 6), 1, null, (s, e) => changed = e);

            Assert.Equal(new DateTime(2024, 3, 4), changed.OldTimelinePageStart);
            Assert.Equal(new DateTime(2024, 3, 5), changed.OldTimelinePageFinish);
            Assert.Equal(new DateTime(2024, 3, 6), changed.NewTimelinePageStart);
            Assert.Equal(new DateTime(2024, 3, 7), changed.NewTimelinePageFinish);
        }
    }
}
