/*
 * Holds one holiday as public, mutable identifier, date, name and duration fields, all set by the
 * constructor.
 */
using NormeLin.Base;
using System;

namespace NormeLin.Base.Holidays
{
    public class HolidayIdDateName
    {
        public Int32 Id;
        public DateTime Date;
        public string Name;
        public Int32 Duration;

        /// <summary>
        /// Duration is 1 unless given, and no argument is checked.
        /// </summary>
        public HolidayIdDateName(Int32 Id, DateTime Date, string Name, Int32 duration = 1)
        {
            this.Id = Id;
            this.Date = Date;
            this.Name = Name;
            this.Duration = duration;
        }
    }
}
