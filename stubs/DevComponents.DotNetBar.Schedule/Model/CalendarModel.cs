// Stand-in for DevComponents.Schedule.Model.CalendarModel of the DevComponents DotNetBar schedule library
// (not served by any registry): the entries and working days a calendar view shows; a new model works Monday to Friday.
namespace DevComponents.Schedule.Model
{
    public class CalendarModel
    {
        private int updateCount;

        public AppointmentCollection Appointments { get; }

        public CalendarModel()
        {
            Appointments = new AppointmentCollection(this);
            // A new model works Monday to Friday, 8:00 to 17:00.
            for (System.DayOfWeek day = System.DayOfWeek.Monday; day <= System.DayOfWeek.Friday; day++)
                WorkDays.Add(new WorkDay(day));
        }

        public WorkDayCollection WorkDays { get; } = new WorkDayCollection();

        public OwnerCollection Owners { get; } = new OwnerCollection();

        /// <summary>The entries of the model that fall on the given day.</summary>
        public Day GetDay(System.DateTime date)
        {
            var day = new Day(date.Date);
            foreach (Appointment appointment in Appointments)
                if (appointment.StartTime < day.Date.AddDays(1) && appointment.EndTime > day.Date)
                    day.Appointments.Add(appointment);
            return day;
        }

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
