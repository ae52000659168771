/*
 * Holds a profile, a material, an optional treatment and an optional thickness that together
 * select parts, with value equality over all four. The == operator does the field comparison and
 * both Equals overloads defer to it. Int1, Int2, Int3 and Float expose the same values through
 * ITabGenericIntIntIntFloat.
 */
using System;
using System.Diagnostics;

namespace NormeLin.Base.Nesting
{
    [DebuggerDisplay(
"ProfileId={this.ProfileId}, MaterialId={this.MaterialId}, TreatmentId={this.TreatmentId}, ProfileThickness={this.ProfileThickness}")]
    public class PartSelectionCriteria : IEquatable<PartSelectionCriteria>, ITabGenericIntIntIntFloat
    {
        private int _profileId;
        private int _materialId;
        private int? _treatmentId;
        private double? _profileThickness;

        public int ProfileId
        {
            get { return _profileId; }
            set { _profileId = value; }
        }
        public int MaterialId
        {
            get { return _materialId; }
            set { _materialId = value; }
        }
        public int? TreatmentId
        {
            get { return _treatmentId; }
            set { _treatmentId = value; }
        }
        public double? ProfileThickness
        {
            get { return _profileThickness; }
            set { _profileThickness = value; }
        }

        public PartSelectionCriteria(int prfId, int matId, int? trtId, double? prfA)
        {
            ProfileId = prfId;
            MaterialId = matId;
            TreatmentId = trtId;
            ProfileThickness = prfA;
        }

        public bool Equals(PartSelectionCriteria other)
        {
            // Returns false for a null other, because the operator reports a null side as unequal
            // to a non-null one.
            return this == other;
        }


        public override bool Equals(object other)
        {
            return other is PartSelectionCriteria && this == (PartSelectionCriteria)other;
        }

        public override int GetHashCode()
        {
            // A constant keeps hashing consistent with the field-wise equality whatever the fields
            // hold, since equal instances must return equal hash codes.
            return 0;
        }

        public static bool operator ==(PartSelectionCriteria left, PartSelectionCriteria right)
        {
            // Two null references count as equal, so null == null is true.
            if (ReferenceEquals(left, null) && ReferenceEquals(right, null))
                return true;

            if (ReferenceEquals(left, null))
                return false;

            if (ReferenceEquals(right, null))
                return false;

            // Nullable fields compare lifted: two null treatments are equal, but null against 5 is
            // not. Thickness is compared exactly, so 2.0 and 2.0000001 differ.
            return left.ProfileId == right.ProfileId
                && left.TreatmentId == right.TreatmentId
                && left.MaterialId == right.MaterialId
                && left.ProfileThickness == right.ProfileThickness;
        }

        public static bool operator !=(PartSelectionCriteria left, PartSelectionCriteria right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Never null, since it widens the non-nullable ProfileId. Only Int3 and Float can be null.
        /// </summary>
        public int? Int1
        {
            get
            {
                return ProfileId;
            }
        }
        public int? Int2
        {
            get
            {
                return MaterialId;
            }
        }
        public int? Int3
        {
            get
            {
                return TreatmentId;
            }
        }
        public double? Float
        {
            get
            {
                return ProfileThickness;
            }
        }
    }
}
