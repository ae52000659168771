/*
 * A work day whose start and end time setters also copy the new time into an optional schedule
 * detail row, so a time edited on the calendar model reaches the data row.
 */
namespace NormeLin.Plm.WorkResource
{
    using DevComponents.Schedule.Model;
    using System;

    public class SpWorkDay : WorkDay
    {
        private ScheduleDet.ScheduleDet_Row scheduleDetRow;

        public SpWorkDay(DayOfWeek dayOfWeek, WorkTime workStartTime, WorkTime workEndTime, ScheduleDet.ScheduleDet_Row dr) : base(dayOfWeek, workStartTime, workEndTime)
        {
            this.scheduleDetRow = dr;
        }

        /// <summary>
        /// The new keyword hides the base property rather than overriding it. Code holding a
        /// WorkDay reference calls the base setter and leaves the row unchanged; only assignments
        /// through an SpWorkDay reference copy the time.
        /// </summary>
        public new WorkTime WorkEndTime
        {
            get
            {
                return base.WorkEndTime;
            }
            set
            {
                base.WorkEndTime = value;
                // The row gets the value read back from the base after assignment. With no row
                // supplied, only the base time changes.
                if (this.scheduleDetRow != null)
                    this.scheduleDetRow.EndTime = base.WorkEndTime;
            }
        }

        public new WorkTime WorkStartTime
        {
            get
            {
                return base.WorkStartTime;
            }
            set
            {
                base.WorkStartTime = value;
                if (this.scheduleDetRow != null)
                    this.scheduleDetRow.StartTime = base.WorkStartTime;
            }
        }
    }
}
