/*
 * Holds a length, a thickness and a welding time, where equality is decided by length and
 * thickness alone. The operator, both Equals overloads and the hash code all follow that one rule.
 */
using System.Diagnostics;

namespace ElnoRa.Data.Alridex.WeldingTime
{
    [DebuggerDisplay("Length={this.Length}, Thickness={this.Thickness}, Time={this.Time}")]
    public class WeldingTimeInfo
    {
        public double Length { get; set; }
        public double Thickness { get; set; }
        public double Time { get; set; }

        public WeldingTimeInfo()
        {
            Length = 0;
            Thickness = 0;
        }

        public WeldingTimeInfo(double thickness, double length)
        {
            Thickness = thickness;
            Length = length;
        }

        /// <summary>
        /// Two nulls are equal, and one null is unequal. Otherwise only Length and Thickness are
        /// compared, with exact double equality, so instances differing only in Time count as
        /// equal.
        /// </summary>
        public static bool operator ==(WeldingTimeInfo left, WeldingTimeInfo right)
        {
            if ((object)left == null && (object)right == null) return true;
            if ((object)left == null) return false;
            if ((object)right == null) return false;
            return left.Length == right.Length && left.Thickness == right.Thickness;
        }

        public static bool operator !=(WeldingTimeInfo left, WeldingTimeInfo right)
        {
            return !(left == right);
        }

        public bool Equals(WeldingTimeInfo other)
        {
            return this == other;
        }

        public override bool Equals(object other)
        {
            // A null or an object of another type gives false.
            return (other is WeldingTimeInfo) && this == (WeldingTimeInfo)other;
        }

        public override int GetHashCode()
        {
            // Every instance hashes to 0, so equal instances always share a hash code.
            return 0;
        }
    }
}
