// Stand-in for DevComponents.DotNetBar.Schedule.CalendarWeekDayColor of the DevComponents DotNetBar schedule
// library (not served by any registry): the colours of a week/day view in one colour scheme. The stand-in's
// palette gives every part of a scheme the scheme's colour over its light tint.
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Schedule
{
    public class CalendarWeekDayColor
    {
        public CalendarWeekDayColor(eCalendarColor colorSch)
        {
            ColorSch = colorSch;
        }

        public eCalendarColor ColorSch { get; set; }

        /// <summary>The colours of the given part of the view: the scheme's colour, then its light tint.</summary>
        public ColorDef GetColorDef(int part)
        {
            Color color = SchemeColor(ColorSch);
            return new ColorDef(new[] { color, ControlPaint.LightLight(color) });
        }

        /// <summary>The colour of the given part of the view: the first colour of its fill.</summary>
        public Color GetColor(int part)
        {
            return GetColorDef(part).Colors[0];
        }

        private static Color SchemeColor(eCalendarColor colorSch)
        {
            switch (colorSch)
            {
                case eCalendarColor.Green: return Color.FromArgb(0x8D, 0xB1, 0x5B);
                case eCalendarColor.Maroon: return Color.FromArgb(0xB8, 0x5E, 0x73);
                case eCalendarColor.Steel: return Color.FromArgb(0x8C, 0x9C, 0xB4);
                case eCalendarColor.Teal: return Color.FromArgb(0x4C, 0xA8, 0xA8);
                case eCalendarColor.Purple: return Color.FromArgb(0x9A, 0x7F, 0xC4);
                case eCalendarColor.Olive: return Color.FromArgb(0xA4, 0xA4, 0x5C);
                case eCalendarColor.Red: return Color.FromArgb(0xD0, 0x5A, 0x5A);
                case eCalendarColor.DarkPeach: return Color.FromArgb(0xD8, 0x8C, 0x5A);
                case eCalendarColor.DarkSteel: return Color.FromArgb(0x5A, 0x6E, 0x8C);
                case eCalendarColor.DarkGreen: return Color.FromArgb(0x4A, 0x84, 0x4A);
                case eCalendarColor.Yellow: return Color.FromArgb(0xE0, 0xC8, 0x40);
                default: return Color.FromArgb(0x6A, 0x9A, 0xD8);
            }
        }
    }
}
