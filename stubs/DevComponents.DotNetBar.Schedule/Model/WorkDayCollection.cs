// Stand-in for DevComponents.Schedule.Model.WorkDayCollection of the DevComponents DotNetBar schedule library
// (not served by any registry): the working days of a calendar model.
using System.Collections.ObjectModel;

namespace DevComponents.Schedule.Model
{
    public class WorkDayCollection : Collection<WorkDay>
    {
        /// <summary>The working day of the given day of the week, or null when that day is not worked.</summary>
        public WorkDay this[System.DayOfWeek dayOfWeek]
        {
            get
            {
                foreach (WorkDay day in this)
                    if (day.DayOfWeek == dayOfWeek)
                        return day;
                return null;
            }
        }
    }
}
