// Stand-in for DevComponents.Schedule.Model.WorkDayCollection of the DevComponents DotNetBar schedule library
// (not served by any registry): the working days of a calendar model.
using System.Collections.ObjectModel;

namespace DevComponents.Schedule.Model
{
    public class WorkDayCollection : Collection<WorkDay>
    {
    }
}
