// Stand-in for DevComponents.DotNetBar.Schedule.AppointmentView of the DevComponents DotNetBar schedule library
// (not served by any registry): the item a calendar view shows for one appointment of its model; its span is
// the appointment's.
using System;
using DevComponents.Schedule.Model;

namespace DevComponents.DotNetBar.Schedule
{
    public class AppointmentView : CalendarItem
    {
        public AppointmentView(BaseView baseView, Appointment appointment)
        {
            BaseView = baseView;
            Appointment = appointment;
            Text = appointment?.Subject;
        }

        /// <summary>The view the item is shown in, or null.</summary>
        public BaseView BaseView { get; }

        public Appointment Appointment { get; }

        public override DateTime StartTime
        {
            get { return Appointment != null ? Appointment.StartTime : base.StartTime; }
            set
            {
                if (Appointment != null)
                    Appointment.StartTime = value;
                base.StartTime = value;
            }
        }

        public override DateTime EndTime
        {
            get { return Appointment != null ? Appointment.EndTime : base.EndTime; }
            set
            {
                if (Appointment != null)
                    Appointment.EndTime = value;
                base.EndTime = value;
            }
        }
    }
}
