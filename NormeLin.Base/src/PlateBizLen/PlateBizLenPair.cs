using System;

namespace NormeLin.Base.PlateBizLen
{
    /// <summary>
    /// Value type for one length and width combination; two pairs are equal when both dimensions
    /// match exactly, with no tolerance.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("Length={this.Length}, Width={this.Width}")]
    public class PlateBizLenPair
    {
        /// <summary>
        /// Plate length.
        /// </summary>
        private double pLength;

        /// <summary>
        /// Plate width.
        /// </summary>
        private double pWidth;

        /// <summary>
        /// Gets or sets the length of the plate.
        /// </summary>
        /// <value>
        /// The length of the plate.
        /// </value>
        public double Length
        {
            set { this.pLength = value; }
            get { return this.pLength; }
        }

        /// <summary>
        /// Gets or sets the width of the plate.
        /// </summary>
        /// <value>
        /// The width of the plate.
        /// </value>
        public double Width
        {
            set { this.pWidth = value; }
            get { return this.pWidth; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PlateBizLenPair"/> class.
        /// </summary>
        public PlateBizLenPair()
        {
            // A pair built without arguments is 0 by 0 until both properties are set.
            this.Length = 0.0;
            this.Width = 0.0;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PlateBizLenPair"/> class.
        /// </summary>
        /// <param name="length">The length of the plate.</param>
        /// <param name="width">The width of the plate.</param>
        public PlateBizLenPair(double length, double width)
        {
            this.Length = length;
            this.Width = width;
        }
        #region Equals & GetHashCode

        /// <summary>
        /// Compares to an other <see cref="PlateBizLenPair"/>.
        /// </summary>
        /// <param name="left">Left Plate length.</param>
        /// <param name="right">Right Plate length</param>
        /// <returns>true if equals, otherwise false.</returns>
        public static bool operator ==(PlateBizLenPair left, PlateBizLenPair right)
        {
            // The casts to object keep these null checks from calling this operator again and
            // recursing without end.
            if ((object)left == null && (object)right == null) return true;
            if ((object)left == null) return false;
            if ((object)right == null) return false;
            // Exact double comparison: 2000.0 and 2000.0000001 count as different pairs, and NaN
            // never equals itself.
            return (left.Length == right.Length) && (left.Width == right.Width);
        }

        /// <summary>
        /// Compares to an other <see cref="PlateBizLenPair"/>.
        /// </summary>
        /// <param name="left">Left Plate length.</param>
        /// <param name="right">Right Plate length</param>
        /// <returns>true if not equals, otherwise false.</returns>
        public static bool operator !=(PlateBizLenPair left, PlateBizLenPair right)
        {
            return !(left == right);
        }
        /// <summary>
        /// Compares to an other <see cref="PlateBizLenPair"/>.
        /// </summary>
        /// <param name="other">A <see cref="PlateBizLenPair"/>.</param>
        /// <returns>true if equals, otherwise false.</returns>
        public bool Equals(PlateBizLenPair other)
        {
            return this == other;
        }
        /// <summary>
        /// Compares to an other <see cref="PlateBizLenPair"/>.
        /// </summary>
        /// <param name="other">other must be a <see cref="PlateBizLenPair"/>.</param>
        /// <returns>true if equals, otherwise false.</returns>
        public override bool Equals(object other)
        {
            // Anything that is not a pair, including null, compares unequal here instead of
            // throwing.
            return other is PlateBizLenPair && this == (PlateBizLenPair)other;
        }
        /// <summary>
        /// Computes the hash code of the <see cref="PlateBizLenPair"/> (see <see cref="Object.GetHashCode()"/>).
        /// </summary>
        /// <returns>Hash code.</returns>
        public override int GetHashCode()
        {
            // XOR makes the hash symmetric, so 2000 by 1000 and 1000 by 2000 collide; they still
            // compare unequal, only hashing slows.
            return this.Length.GetHashCode() ^ this.Width.GetHashCode();
        }
        #endregion
    }
}
