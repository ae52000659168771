/*
 * Extends AssemblyItem with two placement matrices and two feedback integers, and gives the
 * combined type copy and value-equality behavior. The copy constructor copies the base part
 * through base(clone), then the four extra values, and Clone routes through it. The == operator
 * holds the equality rule, comparing inherited identifiers, type and order together with the
 * matrices and feedback values, and both Equals overloads and != delegate to it.
 */
using ValvoNia.Cad.Geometry.Array;
using Jalvavel.Graphics.Items;
using System;
using System.Reflection;

namespace Jalvavel.Graphics.Metadata
{
    public sealed class AssemblyItemData : AssemblyItem, ICloneable, IEquatable<AssemblyItemData>
    {
        #region Variables

        /// <summary>
        /// Assembly matrix
        /// </summary>
        private Matrix assemblyMatrix;
        /// <summary>
        /// Matrix of part related to assembly item
        /// </summary>
        private Matrix partItemMatrix;
        /// <summary>
        /// Unique feedback order.
        /// </summary>
        private int feedbackOrder = -1;
        /// <summary>
        /// Unique feedback color.
        /// </summary>
        private int feedbackColor = -1;
        #endregion

        #region Properties

        public Matrix AssemblyItemMatrix
        {
            get { return assemblyMatrix; }
            set { assemblyMatrix = value; }
        }

        public Matrix PartItemMatrix
        {
            get { return partItemMatrix; }
            set { partItemMatrix = value; }
        }

        public int FeedbackOrder
        {
            get { return feedbackOrder; }
            set { feedbackOrder = value; }
        }

        public int FeedbackColor
        {
            get { return feedbackColor; }
            set { feedbackColor = value; }
        }
        #endregion

        #region Methods

        public AssemblyItemData()
            : base()
        {
            // Both matrices start as Matrix.Identity(4) rather than null, which the copy
            // constructor relies on: it calls Clone on each source matrix and would throw on a
            // null one.
            this.assemblyMatrix = Matrix.Identity(4);
            this.partItemMatrix = Matrix.Identity(4);
            this.feedbackOrder = -1;
            this.feedbackColor = -1;
        }

        public AssemblyItemData(AssemblyItemData clone)
            : base(clone)
        {
            // Takes the result of Matrix.Clone rather than the source's own matrix reference; a
            // source whose matrix property was set to null throws here.
            this.assemblyMatrix = (Matrix)clone.AssemblyItemMatrix.Clone();
            this.partItemMatrix = (Matrix)clone.PartItemMatrix.Clone();
            this.feedbackOrder = clone.FeedbackOrder;
            this.feedbackColor = clone.FeedbackColor;
        }

        /// <summary>
        /// Overrides the base Clone, so a call through an AssemblyItem reference still returns an
        /// AssemblyItemData with the extra fields copied.
        /// </summary>
        public override object Clone()
        {
            return new AssemblyItemData(this);
        }
        #endregion 

        #region IEquatable
        public bool Equals(AssemblyItemData other)
        {
            return this == other;
        }
        public override bool Equals(object other)
        {
            // Null or any other type gives false before the cast, so the cast cannot fail;
            // otherwise the == operator decides.
            return other is AssemblyItemData && this == (AssemblyItemData)other;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static bool operator ==(AssemblyItemData left, AssemblyItemData right)
        {
            // Two nulls are equal and one null against an instance is unequal, so the field
            // comparison below never dereferences null.
            if (ReferenceEquals(left, null) && ReferenceEquals(right, null)) return true;
            if (ReferenceEquals(left, null)) return false;
            if (ReferenceEquals(right, null)) return false;

            // All twelve values must match, and && stops at the first mismatch, so the identifiers
            // and type are checked before the matrices and feedback values.
            return (left.Type == right.Type &&
                    left.Order == right.Order &&
                    left.ProjectId == right.ProjectId &&
                    left.AssemblyItemId == right.AssemblyItemId &&
                    left.AssemblyId == right.AssemblyId && 
                    left.DrawingId == right.DrawingId &&
                    left.AssemblyItemMatrix == right.AssemblyItemMatrix &&
                    left.PartId == right.PartId && 
                    left.PartItemId == right.PartItemId &&
                    left.PartItemMatrix == right.PartItemMatrix &&
                    left.FeedbackOrder == right.FeedbackOrder &&
                    left.FeedbackColor == right.FeedbackColor);
        }
        public static bool operator !=(AssemblyItemData left, AssemblyItemData right)
        {
            return !(left == right);
        }
        #endregion
    }
}
