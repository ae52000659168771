/*
 * Adds a cutting matrix and a subbar flag to CuttingItem and gives the type copy and value
 * equality. Copying goes through the copy constructor, which Clone calls, and the == operator
 * holds the equality rule that Equals and != reuse.
 */
using ValvoNia.Cad.Geometry.Array;
using Jalvavel.Graphics.Items;
using System;

namespace Jalvavel.Graphics.Metadata
{
    public sealed class CuttingItemData : CuttingItem, ICloneable, IEquatable<CuttingItemData>
    {
        #region Variables

        /// <summary>
        /// Cutting item matrix
        /// </summary>
        private Matrix cuttingMatrix;
        /// <summary>
        /// Is subbar
        /// </summary>
        private bool isSubbar;
        #endregion

        #region Properties

        public Matrix CuttingItemMatrix
        {
            get { return cuttingMatrix; }
            set { cuttingMatrix = value; }
        }

        public bool IsSubbar
        {
            get { return isSubbar; }
            set { isSubbar = value; }
        }
        #endregion

        #region Methods

        public CuttingItemData()
            : base()
        {
            // The matrix starts as Matrix.Identity(4) instead of null so a default item can be
            // copied, since the copy constructor clones it.
            this.isSubbar = false;
            this.cuttingMatrix = Matrix.Identity(4);
        }

        public CuttingItemData(CuttingItemData clone)
            : base(clone)
        {
            this.IsSubbar = clone.IsSubbar;
            // Uses the property setters with a clone of the source matrix; a source whose matrix
            // was set to null throws here.
            this.CuttingItemMatrix = (Matrix)clone.CuttingItemMatrix.Clone();
        }

        public override object Clone()
        {
            return new CuttingItemData(this);
        }
        #endregion

        #region IEquatable
        public bool Equals(CuttingItemData other)
        {
            return this == other;
        }
        public override bool Equals(object other)
        {
            // Null or another type yields false before the cast, so the cast cannot fail.
            return other is CuttingItemData && this == (CuttingItemData)other;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static bool operator ==(CuttingItemData left, CuttingItemData right)
        {
            if (ReferenceEquals(left, null) && ReferenceEquals(right, null)) return true;
            if (ReferenceEquals(left, null)) return false;
            if (ReferenceEquals(right, null)) return false;

            // Five values decide equality: type, parent cutting id, subbar flag, cutting id and
            // matrix; && stops at the first mismatch, and a null on either side was already
            // handled above.
            return (left.Type == right.Type &&
                    left.ParentCuttingId == right.ParentCuttingId &&
                    left.IsSubbar == right.IsSubbar &&
                    left.CuttingId == right.CuttingId &&
                    left.CuttingItemMatrix == right.CuttingItemMatrix);
        }
        public static bool operator !=(CuttingItemData left, CuttingItemData right)
        {
            return !(left == right);
        }
        #endregion
    }
}
