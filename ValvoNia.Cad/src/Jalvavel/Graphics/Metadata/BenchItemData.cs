/*
 * Adds a placement matrix to BenchItem and provides copy and field-based equality for the result.
 * The copy constructor copies the base part and a clone of the matrix, Clone uses it, and Equals
 * and != route to the == operator.
 */
using ValvoNia.Cad.Geometry.Array;
using Jalvavel.Graphics.Items;
using System;

namespace Jalvavel.Graphics.Metadata
{
    public class BenchItemData : BenchItem, ICloneable, IEquatable<BenchItemData>
    {
        #region Variables

        /// <summary>
        /// Main bench item geometry data placement matrix.
        /// </summary>
        protected Matrix benchItemMatrix;
        #endregion

        #region Properties

        public Matrix BenchItemMatrix
        {
            get { return benchItemMatrix; }
            set { benchItemMatrix = value; }
        }
        #endregion

        #region Methods

        public BenchItemData(ItemType type)
        {
            // With no explicit base initializer, BenchItem's parameterless constructor runs first;
            // the inherited type field is then set directly, and the matrix starts as
            // Matrix.Identity(4) so the copy constructor can clone it.
            this.type = type;
            this.benchItemMatrix = Matrix.Identity(4);
        }

        public BenchItemData(BenchItemData clone)
            : base(clone)
        {
            this.BenchItemMatrix = (Matrix)clone.BenchItemMatrix.Clone();
        }

        /// <summary>
        /// The class is not sealed, so a subclass that does not override Clone gets a plain
        /// BenchItemData back.
        /// </summary>
        public override object Clone()
        {
            return new BenchItemData(this);
        }
        #endregion

        #region IEquatable
        public bool Equals(BenchItemData other)
        {
            return this == other;
        }
        public override bool Equals(object other)
        {
            return other is BenchItemData && this == (BenchItemData)other;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static bool operator ==(BenchItemData left, BenchItemData right)
        {
            if (ReferenceEquals(left, null) && ReferenceEquals(right, null)) return true;
            if (ReferenceEquals(left, null)) return false;
            if (ReferenceEquals(right, null)) return false;

            // Only type, the two part identifiers and the matrix are compared; other BenchItem
            // state does not affect equality.
            return (left.Type == right.Type &&
                    left.PartId == right.PartId &&
                    left.PartItemId == right.PartItemId &&
                    left.BenchItemMatrix == right.BenchItemMatrix);
        }
        public static bool operator !=(BenchItemData left, BenchItemData right)
        {
            return !(left == right);
        }
        #endregion
    }
}
