// Stand-in for DevComponents.DotNetBar.Schedule.PostRenderWeekDayHeaderEventArgs of the DevComponents DotNetBar
// schedule library (not served by any registry): a day column's header, just painted, for the handler to paint on.
using System;
using System.Drawing;

namespace DevComponents.DotNetBar.Schedule
{
    public class PostRenderWeekDayHeaderEventArgs : EventArgs
    {
        public PostRenderWeekDayHeaderEventArgs(Graphics graphics, WeekDayView view, int columnIndex, Rectangle bounds)
        {
            Graphics = graphics;
            View = view;
            ColumnIndex = columnIndex;
            Bounds = bounds;
        }

        public Graphics Graphics { get; }

        public WeekDayView View { get; }

        /// <summary>The index of the header's column in View.DayColumns.</summary>
        public int ColumnIndex { get; }

        public Rectangle Bounds { get; }
    }
}
