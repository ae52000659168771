// Stand-in for DlhSoft.Windows.Controls.Primitives.GanttChartViewBase of the DlhSoft Gantt chart library (not served by
// any registry): the WPF chart area of the Gantt, load and schedule charts. It holds its timeline page, zoom, scales
// and data, and turns dates into horizontal offsets and back; it draws nothing.
using System;
using System.Windows.Controls;
using DlhSoft.Windows.Data;

namespace DlhSoft.Windows.Controls.Primitives
{
    public class GanttChartViewBase : Control, IGanttChartViewBase
    {
        private DateTime timelinePageStart = DateTime.Today;
        private TimeSpan timelinePageDuration = TimeSpan.FromDays(7);

        public event TimelinePageChangedEventHandler TimelinePageChanged;

        public double HourWidth { get; set; } = 2.5;

        public DateTime TimelinePageStart
        {
            get { return timelinePageStart; }
            set { SetTimelinePage(value, timelinePageDuration); }
        }

        public DateTime TimelinePageFinish { get { return timelinePageStart + timelinePageDuration; } }

        public TimeSpan TimelinePageDuration
        {
            get { return timelinePageDuration; }
            set { SetTimelinePage(timelinePageStart, value); }
        }

        public TimeSpan TimelinePageUpdateAmount { get; set; } = TimeSpan.FromDays(1);

        public GanttChartViewScaleCollection Scales { get; set; } = new GanttChartViewScaleCollection();

        public Schedule Schedule { get; set; } = Schedule.Continuous;

        public TaskManager TaskManagerSource { get; set; }

        public bool IsAsyncPresentationEnabled { get; set; } = true;

        public bool AreNonworkingHoursVisible { get; set; }

        public bool AreNonworkingDaysVisible { get; set; }

        public double BarHeight { get; set; } = 16;

        public void SetTimelinePage(DateTime start, TimeSpan duration)
        {
            DateTime oldStart = TimelinePageStart, oldFinish = TimelinePageFinish;
            timelinePageStart = start;
            timelinePageDuration = duration;
            if (oldStart != TimelinePageStart || oldFinish != TimelinePageFinish)
                TimelinePageChanged?.Invoke(this, new TimelinePageChangedEventArgs(oldStart, oldFinish, TimelinePageStart, TimelinePageFinish));
        }

        /// <summary>The horizontal offset of a date from the start of the timeline page.</summary>
        public double GetPosition(DateTime dateTime)
        {
            return (dateTime - timelinePageStart).TotalHours * HourWidth;
        }

        /// <summary>The date at a horizontal offset from the start of the timeline page.</summary>
        public DateTime GetDateTime(double position)
        {
            return timelinePageStart + TimeSpan.FromHours(position / HourWidth);
        }

        /// <summary>Moves the timeline page so that it holds the date.</summary>
        public void ScrollTo(DateTime dateTime)
        {
            if (dateTime < TimelinePageStart || dateTime >= TimelinePageFinish)
                SetTimelinePage(dateTime, timelinePageDuration);
        }
    }
}
