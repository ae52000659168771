/*
 * Carries the current and proposed timeline page bounds to a callback raised before a page change,
 * reusing the changed-event argument layout.
 */
using System;
using DlhSoft.Windows.Controls;

namespace ElnoRa.Data.Alridex.Plan
{
    public class TimeLinePageChangingEventArgs : TimelinePageChangedEventArgs
    {
        public TimeLinePageChangingEventArgs(DateTime oldTimeLinePageStart, DateTime oldTimeLinePageFinish, DateTime newTimeLinePageStart, DateTime newTimeLinePageFinish)
        : base(oldTimeLinePageStart, oldTimeLinePageFinish, newTimeLinePageStart, newTimeLinePageFinish)
        {

        }
    }
}
