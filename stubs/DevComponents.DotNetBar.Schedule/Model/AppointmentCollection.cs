// Stand-in for DevComponents.Schedule.Model.AppointmentCollection of the DevComponents DotNetBar schedule library
// (not served by any registry): the entries of a calendar model.
using System.Collections.ObjectModel;

namespace DevComponents.Schedule.Model
{
    public class AppointmentCollection : Collection<Appointment>
    {
    }
}
