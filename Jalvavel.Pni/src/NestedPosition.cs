/*
 * Holds one placement of a nested part (its X and Y position, angle and flame settings) as an XML
 * element whose default-valued fields are left out. Equality and the hash both use position,
 * angle, flame gap and flame count but not Rotation. Two placements that differ only in Rotation
 * are therefore equal and hash alike.
 */
using System;
using System.Xml.Serialization;
using System.Diagnostics;

namespace Jalvavel.Pni
{
    [Serializable]
    [DebuggerDisplay("Rot={this.Rotation}, PosX={this.PosX}, PosY={this.PosY}, FlameCount={this.FlameCount}, FlameGap={this.FlameGap}")]
    public class NestedPosition
    {
        [XmlElement("Rotation")]
        public String Rotation { get; set; }

        [XmlElement("PosX")]
        public double PosX { get; set; }

        [XmlElement("PosY")]
        public double PosY { get; set; }

        [XmlElement("Angle")]
        public double Angle { get; set; }

        [XmlElement("FlameCount")]
        public int FlameCount { get; set; }

        [XmlElement("FlameGap")]
        public double FlameGap { get; set; }

        public NestedPosition()
        {
            // One flame is the default: ShouldSerializeFlameCount omits a count of 1. When the
            // element is missing on reading, this value stays, so a count of 1 round-trips.
            this.FlameCount = 1;
        }

        public Boolean ShouldSerializeRotation()
        {
            return !String.IsNullOrEmpty(Rotation) && !String.IsNullOrWhiteSpace(Rotation);
        }

        public Boolean ShouldSerializeAngle()
        {
            // A zero angle is omitted. A missing element reads back as the double default of 0, so
            // the value is preserved.
            return this.Angle != 0;
        }

        public Boolean ShouldSerializeFlameCount()
        {
            return this.FlameCount != 1;
        }

        public Boolean ShouldSerializeFlameGap()
        {
            // A zero flame gap is omitted and restored by the same default-0 rule as Angle.
            return this.FlameGap != 0;
        }


       public  bool Equals( NestedPosition other)
        {
            return this == other;
        }
        public  override bool Equals(Object other)
        {
            return other is NestedPosition && this == (NestedPosition)other;
        }

        public override int GetHashCode()
        {
            // Hash built from the same fields that equality compares.
            unchecked
            {
                // Multiply-by-31 mixing makes field order matter, so swapping the PosX and PosY
                // values gives a different hash. The unchecked block lets the product wrap on
                // overflow even in a checked build.
                int hash = 17;
                hash = hash * 31 + this.PosX.GetHashCode();
                hash = hash * 31 + this.PosY.GetHashCode();
                hash = hash * 31 + this.Angle.GetHashCode();
                hash = hash * 31 + this.FlameGap.GetHashCode();
                hash = hash * 31 + this.FlameCount.GetHashCode();
                return hash;
            }
        }

     
        public static bool operator ==( NestedPosition left, NestedPosition right)
        {
            if ((object)left == null && (object)right == null)
                return true;

            if ((object)left == null )
                return false;

            if ( (object)right == null )
                return false;

            // Doubles are compared exactly, so coordinates that come from different arithmetic and
            // differ in the last bit are unequal.
            if (left.PosX == right.PosX &&
                left.PosY == right.PosY &&
                left.Angle == right.Angle &&
                left.FlameGap == right.FlameGap &&
                left.FlameCount == right.FlameCount
               )
            {

                return true;
            }

            return false;
        }
        public static bool operator !=( NestedPosition left, NestedPosition right)
        {
            return !(left == right);
        }

    }
}
