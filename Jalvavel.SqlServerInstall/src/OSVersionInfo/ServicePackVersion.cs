/*
 * Holds a non-negative major and minor service pack number, with value equality, ordering
 * operators and display text. Equals and == compare both parts. Every comparison operator first
 * settles null operands by reference: two nulls count as equal, and a null counts as lower than
 * any instance. Otherwise ordering compares the majors and, only on a tie, the minors. The
 * parameterless constructor gives 0.0.
 */
using System;

namespace Jalvavel.SqlServerInstall.OSVersionInfo
{
    public class ServicePackVersion
    {
        /// <summary>
        /// Both parts start at zero and are assigned only in the constructor, so an instance never
        /// changes after it is built.
        /// </summary>
        private Int32 m_major = 0;
        private Int32 m_minor = 0;

        public Int32 Major { get { return this.m_major; } }
        public Int32 Minor { get { return this.m_minor; } }

        public ServicePackVersion()
        { }

        /// <summary>
        /// Negative parts are rejected here, so every instance holds parts of zero or more, which
        /// the ToString branches depend on.
        /// </summary>
        public ServicePackVersion(Int32 major, Int32 minor)
        {
            if (major < 0)
                throw new ArgumentOutOfRangeException("Invalid sp major version number.");

            if (minor < 0)
                throw new ArgumentOutOfRangeException("Invalid sp minor version number.");

            this.m_major = major;
            this.m_minor = minor;
        }

        public override bool Equals(object obj)
        {
            // The cast yields null for a null argument or another type, and that case returns
            // false rather than throwing.
            ServicePackVersion ver = obj as ServicePackVersion;

            if (ver != null)
            {
                if (ver.Major == this.Major && ver.Minor == this.Minor)
                    return true;
                else
                    return false;
            }

            return false;
        }

        /// <summary>
        /// Hashes only the major part. Equal versions share a major, so equal objects still get
        /// equal hashes, while 1.0 and 1.5 share a bucket.
        /// </summary>
        public override int GetHashCode()
        {
            return this.m_major;
        }

        public override string ToString()
        {
            UInt32 sMajor = (UInt32)this.m_major;

            // A major of zero prints "Version 0.0" whatever the minor, so 0.3 also gives "Version
            // 0.0".
            if (sMajor == 0)
                return "Version 0.0";

            if ((int)sMajor > 0)
            {
                // A zero minor is left out, so 3.0 prints "Jalvavel 3" and 3.2 prints "Jalvavel
                // 3.2".
                if (this.m_minor == 0)
                    return string.Format("Jalvavel {0}", this.m_major);
                if (this.m_minor > 0)
                    return string.Format("Jalvavel {0}.{1}", this.m_major, this.m_minor);
                else
                    throw new InvalidOperationException();
            }
            else
                throw new InvalidOperationException();
        }

        /// <summary>
        /// Null cases are checked with ReferenceEquals, because using == here would call this
        /// operator again. Equals is then only called on a non-null left operand.
        /// </summary>
        public static bool operator ==(ServicePackVersion obj1, ServicePackVersion obj2)
        {
            if (object.ReferenceEquals(obj1, null) && object.ReferenceEquals(obj2, null))
                return true;

            if (!object.ReferenceEquals(obj1, null) && object.ReferenceEquals(obj2, null))
                return false;

            if (object.ReferenceEquals(obj1, null) && !object.ReferenceEquals(obj2, null))
                return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(ServicePackVersion obj1, ServicePackVersion obj2)
        {
            // Defined through == so that null handling stays the same for both operators.
            return !(obj1 == obj2);
        }

        /// <summary>
        /// A non-null value is greater than null, and null is greater than nothing. For 3.1 &gt;
        /// 3.0 the majors tie, so the minors decide and 1 &gt; 0 gives true. Equal versions give
        /// false.
        /// </summary>
        public static bool operator >(ServicePackVersion obj1, ServicePackVersion obj2)
        {
            if (object.ReferenceEquals(obj1, null) && object.ReferenceEquals(obj2, null))
                return false;

            if (!object.ReferenceEquals(obj1, null) && object.ReferenceEquals(obj2, null))
                return true;

            if (object.ReferenceEquals(obj1, null) && !object.ReferenceEquals(obj2, null))
                return false;

            if (obj1.Major > obj2.Major)
                return true;

            if (obj1.Major < obj2.Major)
                return false;

            if (obj1.Major == obj2.Major)
            {   // check minor
                if (obj1.Minor > obj2.Minor)
                    return true;
                else if (obj1.Minor < obj2.Minor)
                    return false;
                else if (obj1.Minor == obj2.Minor)
                    return false;
                else
                    throw new InvalidOperationException();
            }

            else
                throw new InvalidOperationException();
        }

        /// <summary>
        /// Mirrors &gt; with the operands swapped: null &lt; v is true, v &lt; null is false, and
        /// equal versions give false.
        /// </summary>
        public static bool operator <(ServicePackVersion obj1, ServicePackVersion obj2)
        {
            if (object.ReferenceEquals(obj1, null) && object.ReferenceEquals(obj2, null))
                return false;

            if (!object.ReferenceEquals(obj1, null) && object.ReferenceEquals(obj2, null))
                return false;

            if (object.ReferenceEquals(obj1, null) && !object.ReferenceEquals(obj2, null))
                return true;

            if (obj1.Major < obj2.Major)
                return true;

            if (obj1.Major > obj2.Major)
                return false;

            if (obj1.Major == obj2.Major)
            {   // check minor
                if (obj1.Minor < obj2.Minor)
                    return true;
                else if (obj1.Minor > obj2.Minor)
                    return false;
                else if (obj1.Minor == obj2.Minor)
                    return false;
                else
                    throw new InvalidOperationException();
            }

            else
                throw new InvalidOperationException();
        }

        /// <summary>
        /// Same steps as &gt;, except that equal minors and two nulls give true. For example, 2.4
        /// &gt;= 2.4 is true, and null &gt;= 2.4 is false.
        /// </summary>
        public static bool operator >=(ServicePackVersion obj1, ServicePackVersion obj2)
        {
            if (object.ReferenceEquals(obj1, null) && object.ReferenceEquals(obj2, null))
                return true;

            if (!object.ReferenceEquals(obj1, null) && object.ReferenceEquals(obj2, null))
                return true;

            if (object.ReferenceEquals(obj1, null) && !object.ReferenceEquals(obj2, null))
                return false;

            if (obj1.Major > obj2.Major)
                return true;

            if (obj1.Major < obj2.Major)
                return false;

            if (obj1.Major == obj2.Major)
            {   // check minor
                if (obj1.Minor > obj2.Minor)
                    return true;
                else if (obj1.Minor < obj2.Minor)
                    return false;
                else if (obj1.Minor == obj2.Minor)
                    return true;
                else
                    throw new InvalidOperationException();
            }

            else
                throw new InvalidOperationException();
        }

        /// <summary>
        /// Mirrors &gt;=: null &lt;= v is true, v &lt;= null is false, and 5.0 &lt;= 5.0 is true
        /// because the minors tie.
        /// </summary>
        public static bool operator <=(ServicePackVersion obj1, ServicePackVersion obj2)
        {
            if (object.ReferenceEquals(obj1, null) && object.ReferenceEquals(obj2, null))
                return true;

            if (!object.ReferenceEquals(obj1, null) && object.ReferenceEquals(obj2, null))
                return false;

            if (object.ReferenceEquals(obj1, null) && !object.ReferenceEquals(obj2, null))
                return true;

            if (obj1.Major < obj2.Major)
                return true;

            if (obj1.Major > obj2.Major)
                return false;

            if (obj1.Major == obj2.Major)
            {   // check minor
                if (obj1.Minor < obj2.Minor)
                    return true;
                else if (obj1.Minor > obj2.Minor)
                    return false;
                else if (obj1.Minor == obj2.Minor)
                    return true;
                else
                    throw new InvalidOperationException();
            }

            else
                throw new InvalidOperationException();
        }
    }
}
