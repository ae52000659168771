// Stand-in for DevComponents.DotNetBar.Schedule.DayColumn of the DevComponents DotNetBar schedule library
// (not served by any registry): one day's column of a day or week view.
using System;

namespace DevComponents.DotNetBar.Schedule
{
    public class DayColumn
    {
        public DayColumn(DateTime date)
        {
            Date = date;
        }

        public DateTime Date { get; set; }

        /// <summary>The column's area in the view: empty, as the stand-in lays no columns out.</summary>
        public System.Drawing.Rectangle Bounds { get; set; }
    }
}
