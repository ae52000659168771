/*
 * Holds a calendar date as year, month and day with no time part. Equals and GetHashCode both use
 * those three values, so equal dates match in hash sets.
 */
using System;

namespace NormeLin.Base.Holidays
{
    public class Holiday
    {
        private Tuple<int, int, int> _values;

        public int Year => _values.Item1;

        public int Month => _values.Item2;

        public int Day => _values.Item3;

        public Holiday(DateTime dateTime) : this(dateTime.Year, dateTime.Month, dateTime.Day) { }

        public Holiday(int year, int month, int day)
        {
            _values = Tuple.Create(year, month, day);
        }

        /// <summary>
        /// Throws from the DateTime constructor when the parts do not form a real date, such as
        /// month 2, day 30.
        /// </summary>
        public DateTime ToDateTime()
        {
            return new DateTime(Year, Month, Day);
        }

        /// <summary>
        /// Goes through DateTime so that months and years roll over: 2024-12-31 plus 1 gives
        /// 2025-01-01.
        /// </summary>
        public Holiday AddDays(int days)
        {
            return new Holiday(ToDateTime().AddDays(days));
        }

        public override int GetHashCode()
        {
            return _values.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            var other = obj as Holiday;
            if (other == null)
                return false;
            return Year == other.Year && Month == other.Month && Day == other.Day;
        }
    }
}
