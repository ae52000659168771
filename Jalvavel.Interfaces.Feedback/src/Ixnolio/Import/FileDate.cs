/*
 * Holds a calendar date as day, month and year fields, and bases its hash, ordering and equality
 * on the DateTime that ToDateTime builds from them. The comparison operators go through CompareTo
 * and the equality operators through Equals, with nulls handled first. The fields are not
 * validated, so an invalid combination only fails once one of these members builds the DateTime.
 */
using System;

namespace Jalvavel.Interfaces.Feedback.Ixnolio.Import
{
    [Serializable]
    public class FileDate : IComparable, IComparable<FileDate>, IEquatable<FileDate>
    {
        private int day;
        private int month;
        private int year;

        public int Day
        {
            get { return day; }
            set { day = value; }
        }

        public int Month
        {
            get { return month; }
            set { month = value; }
        }

        public int Year
        {
            get { return year; }
            set { year = value; }
        }

        public FileDate(FileDate fileDate)
        {
            if (fileDate == null)
                throw new ArgumentNullException("fd");
            day = fileDate.Day;
            month = fileDate.Month;
            year = fileDate.Year;
        }

        /// <summary>
        /// All fields start at zero, which is not a valid DateTime, so hashing, comparing or
        /// equating throws until they are set.
        /// </summary>
        public FileDate() { }

        /// <summary>
        /// Formats as year/month/day without zero padding, so month 3 prints as 3, not 03.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}/{1}/{2}", year, month, day);
        }

        /// <summary>
        /// The hash follows the current fields, so a FileDate must not be changed while it is a key
        /// in a hashed collection.
        /// </summary>
        public override int GetHashCode()
        {
            return ToDateTime().GetHashCode();
        }

        public DateTime ToDateTime()
        {
            return new DateTime(year, month, day);
        }

        /// <summary>
        /// Any argument that is not a FileDate becomes null through the as cast, so it compares as
        /// smaller and the result is 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo(obj as FileDate);
        }

        public int CompareTo(FileDate other)
        {
            if (other == null)
                return 1;
            return DateTime.Compare(ToDateTime(), other.ToDateTime());
        }

        public bool Equals(FileDate other)
        {
            if (other == null)
                return false;
            return DateTime.Equals(ToDateTime(), other.ToDateTime());
        }

        public override bool Equals(object other)
        {
            return other is FileDate dt && this == dt;
        }

        public static bool operator ==(FileDate obj1, FileDate obj2)
        {
            // Uses is null rather than == so these checks do not re-enter this operator and
            // recurse.
            if (obj1 is null && obj2 is null)
                return true;
            if (obj1 is null && !(obj2 is null))
                return false;
            if (!(obj1 is null) && obj2 is null)
                return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(FileDate obj1, FileDate obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Null counts as earlier than any date: obj2.CompareTo(null) gives 1, so with only obj1
        /// null this returns false.
        /// </summary>
        public static bool operator >(FileDate obj1, FileDate obj2)
        {
            if (obj1 == null && obj2 == null)
                return false;
            if (obj1 != null && obj2 == null)
                return obj1.CompareTo(obj2) > 0;
            if (obj1 == null && obj2 != null)
                return obj2.CompareTo(obj1) < 0;
            return obj1.CompareTo(obj2) > 0;
        }

        public static bool operator <(FileDate obj1, FileDate obj2)
        {
            if (obj1 == null && obj2 == null)
                return false;
            if (obj1 != null && obj2 == null)
                return obj1.CompareTo(obj2) < 0;
            if (obj1 == null && obj2 != null)
                return obj2.CompareTo(obj1) > 0;
            return obj1.CompareTo(obj2) < 0;
        }

        /// <summary>
        /// Two nulls count as equal here, so &gt;= and &lt;= return true for them, while &gt; and
        /// &lt; return false.
        /// </summary>
        public static bool operator >=(FileDate obj1, FileDate obj2)
        {
            if (obj1 == null && obj2 == null)
                return true;
            if (obj1 != null && obj2 == null)
                return obj1.CompareTo(obj2) >= 0;
            if (obj1 == null && obj2 != null)
                return obj2.CompareTo(obj1) <= 0;
            return obj1.CompareTo(obj2) >= 0;
        }

        public static bool operator <=(FileDate obj1, FileDate obj2)
        {
            if (obj1 == null && obj2 == null)
                return true;
            if (obj1 != null && obj2 == null)
                return obj1.CompareTo(obj2) <= 0;
            if (obj1 == null && obj2 != null)
                return obj2.CompareTo(obj1) >= 0;
            return obj1.CompareTo(obj2) <= 0;
        }
    }
}
