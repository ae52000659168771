// Stand-in for DevComponents.DotNetBar.Schedule.CustomCalendarItemCollection of the DevComponents DotNetBar schedule
// library (not served by any registry): the items the program adds to a calendar view itself.
using System.Collections.ObjectModel;

namespace DevComponents.DotNetBar.Schedule
{
    public class CustomCalendarItemCollection : Collection<CustomCalendarItem>
    {
    }
}
