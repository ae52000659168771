// Stand-in for DevComponents.DotNetBar.Schedule.TimeIndicatorCollection of the DevComponents DotNetBar schedule
// library (not served by any registry): the time indicators of a calendar view.
using System.Collections.ObjectModel;

namespace DevComponents.DotNetBar.Schedule
{
    public class TimeIndicatorCollection : Collection<TimeIndicator>
    {
    }
}
