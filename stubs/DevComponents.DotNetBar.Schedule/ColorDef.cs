// Stand-in for DevComponents.DotNetBar.Schedule.ColorDef of the DevComponents DotNetBar schedule library
// (not served by any registry): a fill given as one or more colours.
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
