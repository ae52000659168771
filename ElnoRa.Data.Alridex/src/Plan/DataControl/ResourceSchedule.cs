using System;
using DtoDLhSoft = DlhSoft.Windows.Data;
using NormeLin.Plm.WorkResource.Resource;
using DevComponents.Schedule.Model;
using DlhSoft.Windows.Data;
using ValvoNia.Base.Extensions;

namespace ElnoRa.Data.Alridex.Plan.DataControl
{
    /// <summary>
    /// A resource schedule based on resource and an <see cref="CalendarModel"/> of DevComponent.
    /// </summary>
    public class ResourceSchedule : ScheduleBase
    {
        private ScheduleManager manager;

        private Resource_Row row;

        private DevComponents.Schedule.Model.CalendarModel calendarModel;

        /// <summary>
        /// Create a new result schedule.
        /// </summary>
        /// <param name="manager">The schedule manager.</param>
        /// <param name="row">The resource row.</param>
        /// <param name="scdId">The schedule ID.</param>
        /// <param name="calendarModel">The <see cref="CalendarModel"/> that represent the resource
        /// schedule instance adjustements.</param>
        public ResourceSchedule(ScheduleManager manager, Resource_Row row, int scdId, DevComponents.Schedule.Model.CalendarModel calendarModel) :
            base(row.RSC_NAM.ToString().Trim(), scdId)
        {
            // The row is kept so RscId reads the current RSC_ID each time, while the name passed
            // to the base constructor is taken only once.
            this.row = row;
            this.manager = manager;
            this.calendarModel = calendarModel;
        }
       
        /// <summary>
        /// Get the resource ID.
        /// </summary>
        public int RscId
        { 
            get
            {
                // A missing or unconvertible RSC_ID yields -1, which is then passed on to the
                // manager as the resource id.
                return row.RSC_ID.ToInt32(-1);
            }
        }

        /// <summary>
        /// Gets the <see cref="CalendarModel"/> that represent the resource
        /// schedule instance adjustements.
        /// </summary>
        public CalendarModel CalendarModel
        {
            get
            {
                return this.calendarModel;
            }
        }
       

        /// <inheritdoc />
        protected override DtoDLhSoft.TimeIntervalCollection DayScheduleProvider(DtoDLhSoft.Date day)
        {
            // Intervals depend on the resource, the schedule and the per-resource CalendarModel
            // adjustments, so all three are passed for every requested day.
            return this.manager.GetResourceDayInterval(this.RscId, this.ScdId, day, this.calendarModel);
        }
    }
}
