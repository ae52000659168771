// Stand-in for DlhSoft.Windows.Controls.TimelinePageChangedEventArgs of the DlhSoft Gantt chart library (not served by
// any registry): the old and new range of a chart's timeline page.
using System;

namespace DlhSoft.Windows.Controls
{
    public class TimelinePageChangedEventArgs : EventArgs
    {
        public TimelinePageChangedEventArgs(DateTime oldTimelinePageStart, DateTime oldTimelinePageFinish, DateTime newTimelinePageStart, DateTime newTimelinePageFinish)
        {
            OldTimelinePageStart = oldTimelinePageStart;
            OldTimelinePageFinish = oldTimelinePageFinish;
            NewTimelinePageStart = newTimelinePageStart;
            NewTimelinePageFinish = newTimelinePageFinish;
        }

        public DateTime OldTimelinePageStart { get; private set; }

        public DateTime OldTimelinePageFinish { get; private set; }

        public DateTime NewTimelinePageStart { get; private set; }

        public DateTime NewTimelinePageFinish { get; private set; }
    }
}
