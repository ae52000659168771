/*
 * Carries one AppointmentView as event data; the constructor sets it once and the Appointment
 * property only reads it back.
 */
using System;
using DevComponents.DotNetBar.Schedule;

namespace ElnoRa.Data.Alridex.Plan.Schedule
{
    public class ItemEventArgs : EventArgs
    {
        AppointmentView _Appointment;
        public AppointmentView Appointment
        {
            get { return _Appointment; }
        }
        public ItemEventArgs(AppointmentView appointment)
        {
            _Appointment = appointment;
        }
    }
}
