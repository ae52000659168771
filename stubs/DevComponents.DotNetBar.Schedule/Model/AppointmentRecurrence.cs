// Stand-in for DevComponents.Schedule.Model.AppointmentRecurrence of the DevComponents DotNetBar schedule library
// (not served by any registry): how an entry repeats, with the settings of each pattern.
using System;

namespace DevComponents.Schedule.Model
{
    public class AppointmentRecurrence
    {
        public eRecurrencePatternType RecurrenceType { get; set; }

        public DateTime RecurrenceStartDate { get; set; }

        public DailyRecurrenceSettings Daily { get; } = new DailyRecurrenceSettings();

        public WeeklyRecurrenceSettings Weekly { get; } = new WeeklyRecurrenceSettings();

        public MonthlyRecurrenceSettings Monthly { get; } = new MonthlyRecurrenceSettings();
    }
}
