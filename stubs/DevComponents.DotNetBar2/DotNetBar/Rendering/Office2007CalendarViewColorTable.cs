// Stand-in for DevComponents.DotNetBar.Rendering.Office2007CalendarViewColorTable of the DevComponents DotNetBar control
// library (not served by any registry): the fills of the calendar views, one per part of the week/day view, indexed by
// the part's number. The stand-in paints no calendar, so every part starts as the table's light tint; the program reads
// and changes them.
using System.Drawing;
using DevComponents.DotNetBar.Schedule;

namespace DevComponents.DotNetBar.Rendering
{
    public class Office2007CalendarViewColorTable
    {
        // The number of parts of the week/day view the table holds.
        private const int WeekDayViewPartCount = 32;

        public Office2007CalendarViewColorTable()
            : this(Color.White)
        {
        }

        public Office2007CalendarViewColorTable(Color fill)
        {
            WeekDayViewColors = new ColorDef[WeekDayViewPartCount];
            for (int i = 0; i < WeekDayViewColors.Length; i++)
                WeekDayViewColors[i] = new ColorDef(fill);
        }

        public ColorDef[] WeekDayViewColors { get; set; }
    }
}
