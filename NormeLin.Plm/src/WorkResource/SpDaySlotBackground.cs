/*
 * A day slot background that also carries a schedule id, set through the three-argument
 * constructor or the CalId property.
 */
namespace NormeLin.Plm.WorkResource
{
    using DevComponents.DotNetBar.Schedule;
    using System;

    public class SpDaySlotBackground : DaySlotBackground
    {
        /// <summary>
        /// Stays -1 when the two-argument constructor is used, so callers can tell that no id was
        /// supplied.
        /// </summary>
        private int calId = -1;

        public SpDaySlotBackground(DayOfWeek d, DaySlotAppearance dsa) : base(d, dsa)
        {
        }

        public SpDaySlotBackground(DayOfWeek d, DaySlotAppearance dsa, int scdId) : base(d, dsa)
        {
            this.calId = scdId;
        }

        public int CalId
        {
            get
            {
                return this.calId;
            }
            set
            {
                this.calId = value;
            }
        }
    }
}
