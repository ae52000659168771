using System;

namespace NormeLin.Base.PlateBizLen
{
    /// <summary>
    /// One allowed thickness with a status; equality and hashing use Value only and ignore Status.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("Value={this.Value}, Status={this.Status}")]
    public class PlateBizLenThickness
    {
        private PlateBizLenThicknessStatus pStatus;
        private double pValue;

        /// <summary>
        /// Gets or sets the status of the thickness.
        /// </summary>
        /// <value>
        /// The status of the thickness.
        /// </value>
        public PlateBizLenThicknessStatus Status
        {
            set { this.pStatus = value; }
            get { return this.pStatus; }
        }

        /// <summary>
        /// Gets or sets the value of the thickness.
        /// </summary>
        /// <value>
        /// The value of the thickness.
        /// </value>
        public double Value
        {
            set { this.pValue = value; }
            get { return this.pValue; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PlateBizLenThickness"/> class.
        /// </summary>
        public PlateBizLenThickness()
        {
            this.Value = 0.0;
            // Every thickness starts as Normal, including those made through the one-argument
            // constructor, which chains here first.
            this.Status = PlateBizLenThicknessStatus.Normal;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PlateBizLenThickness"/> class.
        /// </summary>
        /// <param name="thickness">The thickness.</param>
        public PlateBizLenThickness(double thickness) : this()
        {
            this.Value = thickness;
        }
        #region Equals & GetHashCode

        /// <summary>
        /// Compares to an other <see cref="PlateBizLenThickness"/>.
        /// </summary>
        /// <param name="left">Left Plate thickness.</param>
        /// <param name="right">Right Plate thickness.</param>
        /// <returns>true if equals, otherwise false.</returns>
        public static bool operator ==(PlateBizLenThickness left, PlateBizLenThickness right)
        {
            // The casts to object keep these null checks from calling this operator again and
            // recursing.
            if ((object)left == null && (object)right == null) return true;
            if ((object)left == null) return false;
            if ((object)right == null) return false;
            // Exact double comparison: two thicknesses with different statuses but the same Value
            // are equal.
            return left.Value == right.Value;
        }

        /// <summary>
        /// Compares to an other <see cref="PlateBizLenThickness"/>.
        /// </summary>
        /// <param name="left">Left Plate thickness.</param>
        /// <param name="right">Right Plate thickness.</param>
        /// <returns>true if not equals, otherwise false.</returns>
        public static bool operator !=(PlateBizLenThickness left, PlateBizLenThickness right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Compares to an other <see cref="PlateBizLenThickness"/>.
        /// </summary>
        /// <param name="other">An <see cref="PlateBizLenThickness"/>.</param>
        /// <returns>true if equals, otherwise false.</returns>
        public bool Equals(PlateBizLenThickness other)
        {
            return this == other;
        }

        /// <summary>
        /// Compares to an other <see cref="PlateBizLenThickness"/>.
        /// </summary>
        /// <param name="other">other must be an <see cref="PlateBizLenThickness"/>.</param>
        /// <returns>true if equals, otherwise false.</returns>
        public override bool Equals(object other)
        {
            // Anything that is not a thickness, including null, compares unequal here instead of
            // throwing.
            return other is PlateBizLenThickness && this == (PlateBizLenThickness)other;
        }

        /// <summary>
        /// Computes the hash code of the <see cref="PlateBizLenThickness"/> (see <see cref="Object.GetHashCode()"/>).
        /// </summary>
        /// <returns>Hash code.</returns>
        public override int GetHashCode()
        {
            // Hash from Value alone so that thicknesses equal by Value always hash alike whatever
            // their Status.
            return this.Value.GetHashCode();
        }
        #endregion
    }
}
