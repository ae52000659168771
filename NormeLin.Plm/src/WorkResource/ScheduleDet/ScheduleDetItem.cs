/*
 * Holds one weekday's working hours as a start and an end WorkTime; the FirstStart and LastEnd
 * extensions scan collections of these items for the earliest start and the latest end.
 */
using DevComponents.Schedule.Model;
using System;

namespace NormeLin.Plm.WorkResource.ScheduleDet
{
    public class ScheduleDetItem
    {
        #region Public Property

        private DayOfWeek dayOfWeek;
        public DayOfWeek DayOfWeek { get => dayOfWeek; set => dayOfWeek = value; }


        private WorkTime startWorkTime;
        public WorkTime StartWorkTime { get => startWorkTime; set => startWorkTime = value; }


        private WorkTime endWorkTime;
        public WorkTime EndWorkTime { get => endWorkTime; set => endWorkTime = value; }


        #endregion

        #region Constructor 
        /// <summary>
        /// Leaves the day and both times at their default values until the properties are set.
        /// </summary>
        public ScheduleDetItem()
        {

        }

        public ScheduleDetItem(DayOfWeek dayOfWeek, WorkTime startWorkTime, WorkTime endWorkTime)
        {

            this.dayOfWeek = dayOfWeek;
            this.startWorkTime = startWorkTime;
            this.endWorkTime = endWorkTime;
        }
        #endregion


    }
}
