using DlhSoft.Windows.Data;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using NormeLin;

namespace ElnoRa.Data.Alridex.Plan.DataControl
{
    public class Schedule : DlhSoft.Windows.Data.Schedule
    {

        /// <summary>
        /// Gets the name of this schedule.
        /// </summary>
        public string Name { get { return Content as string; } }
        /// <summary>
        /// Constructs a new instance of a schedule.
        /// </summary>
        /// <param name="name">The schedule name.</param>
        /// <param name="dayScheduleProvider">The day schedule provider.</param>
        public Schedule(string name, DayScheduleProvider dayScheduleProvider)
            : base(name, dayScheduleProvider)
        {
        }

        /// <summary>
        /// The base value is computed and then ignored; scheduling searches stop after a fixed 50
        /// days, so a task needing more working time than that within the calendar may not be
        /// placed.
        /// </summary>
        protected override TimeSpan GetDefaultMaxSearchDuration() { base.GetDefaultMaxSearchDuration(); return TimeSpan.FromDays(50); }
    }
}
