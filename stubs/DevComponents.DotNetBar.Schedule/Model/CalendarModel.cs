// Stand-in for DevComponents.Schedule.Model.CalendarModel of the DevComponents DotNetBar schedule library
// (not served by any registry): the entries and working days a calendar view shows.
namespace DevComponents.Schedule.Model
{
    public class CalendarModel
    {
        private int updateCount;

        public AppointmentCollection Appointments { get; }

        public CalendarModel()
        {
            Appointments = new AppointmentCollection(this);
        }

        public WorkDayCollection WorkDays { get; } = new WorkDayCollection();

        public void BeginUpdate()
        {
            updateCount++;
        }

        public void EndUpdate()
        {
            if (updateCount > 0)
                updateCount--;
        }
    }
}
