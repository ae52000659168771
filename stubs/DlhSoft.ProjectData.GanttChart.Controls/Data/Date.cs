// Stand-in for DlhSoft.Windows.Data.Date of the DlhSoft Gantt chart library (not served by any registry): a calendar
// day without a time of day, the key a schedule asks its working intervals by.
using System;

namespace DlhSoft.Windows.Data
{
    public struct Date : IComparable<Date>, IComparable, IEquatable<Date>
    {
        private readonly DateTime value;

        public Date(DateTime dateTime)
        {
            value = dateTime.Date;
        }

        public Date(int year, int month, int day)
        {
            value = new DateTime(year, month, day);
        }

        public int Year { get { return value.Year; } }

        public int Month { get { return value.Month; } }

        public int Day { get { return value.Day; } }

        public DayOfWeek DayOfWeek { get { return value.DayOfWeek; } }

        public DateTime ToDateTime()
        {
            return value;
        }

        public int CompareTo(Date other) { return value.CompareTo(other.value); }

        public int CompareTo(object obj) { return obj is Date d ? CompareTo(d) : 1; }

        public bool Equals(Date other) { return value == other.value; }

        public override bool Equals(object obj) { return obj is Date d && Equals(d); }

        public override int GetHashCode() { return value.GetHashCode(); }

        public override string ToString() { return value.ToShortDateString(); }

        public static bool operator ==(Date a, Date b) { return a.Equals(b); }

        public static bool operator !=(Date a, Date b) { return !a.Equals(b); }
    }
}
