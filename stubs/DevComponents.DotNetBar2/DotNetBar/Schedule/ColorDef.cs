// Stand-in for DevComponents.DotNetBar.Schedule.ColorDef of the DevComponents DotNetBar control library (not served by
// any registry): a fill given as one or more colours. It sits in the control library, as the renderer's colour table
// (Office2007ColorTable.CalendarView) holds such fills; the schedule stand-in forwards the type here.
using System.Drawing;

namespace DevComponents.DotNetBar.Schedule
{
    public class ColorDef
    {
        public ColorDef(Color color)
        {
            Colors = new[] { color };
        }

        /// <summary>A fill blended from the given colours, first to last.</summary>
        public ColorDef(Color[] colors)
        {
            Colors = colors;
        }

        public Color[] Colors { get; }
    }
}
