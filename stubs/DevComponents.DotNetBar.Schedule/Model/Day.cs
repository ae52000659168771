// Stand-in for DevComponents.Schedule.Model.Day of the DevComponents DotNetBar schedule library
// (not served by any registry): one day of a calendar model and the entries that fall on it.
using System;
using System.Collections.Generic;

namespace DevComponents.Schedule.Model
{
    public class Day
    {
        public Day(DateTime date)
        {
            Date = date;
        }

        public DateTime Date { get; }

        public List<Appointment> Appointments { get; } = new List<Appointment>();
    }
}
