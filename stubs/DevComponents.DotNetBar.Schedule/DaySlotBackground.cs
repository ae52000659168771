// Stand-in for DevComponents.DotNetBar.Schedule.DaySlotBackground of the DevComponents DotNetBar schedule library
// (not served by any registry): the background of one day of the week in a calendar view.
using System;

namespace DevComponents.DotNetBar.Schedule
{
    public class DaySlotBackground
    {
        public DaySlotBackground(DayOfWeek dayOfWeek, DaySlotAppearance appearance)
        {
            DayOfWeek = dayOfWeek;
            Appearance = appearance;
        }

        public DayOfWeek DayOfWeek { get; set; }

        public DaySlotAppearance Appearance { get; set; }
    }
}
