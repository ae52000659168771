// Stand-in for DevComponents.DotNetBar.Schedule.AppointmentCategoryColorCollection of the DevComponents DotNetBar
// schedule library (not served by any registry): the named colour sets of a calendar view.
using System.Collections.ObjectModel;

namespace DevComponents.DotNetBar.Schedule
{
    public class AppointmentCategoryColorCollection : Collection<AppointmentCategoryColor>
    {
    }
}
