// Stand-in for DlhSoft.Windows.Controls.Primitives.IGanttChartViewBase of the DlhSoft Gantt chart library (not served
// by any registry): the timeline of a chart: its visible page, zoom and paging step.
using System;

namespace DlhSoft.Windows.Controls.Primitives
{
    public interface IGanttChartViewBase
    {
        double HourWidth { get; set; }

        DateTime TimelinePageStart { get; set; }

        DateTime TimelinePageFinish { get; }

        TimeSpan TimelinePageDuration { get; set; }

        TimeSpan TimelinePageUpdateAmount { get; set; }

        event TimelinePageChangedEventHandler TimelinePageChanged;

        void SetTimelinePage(DateTime start, TimeSpan duration);
    }
}
