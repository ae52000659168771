// Stand-in for DevComponents.Schedule.Model.eDayOfWeekRecurrence of the DevComponents DotNetBar schedule library
// (not served by any registry): the days a weekly entry repeats on, as flags.
using System;

namespace DevComponents.Schedule.Model
{
    [Flags]
    public enum eDayOfWeekRecurrence
    {
        None = 0,
        Monday = 1,
        Tuesday = 2,
        Wednesday = 4,
        Thursday = 8,
        Friday = 16,
        Saturday = 32,
        Sunday = 64
    }
}
