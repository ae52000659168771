using System;
using System.Diagnostics;

namespace ValvoNia.Cad.Cam3D.CompanyData
{
    /// <summary>
    /// Represents a <see cref="FoldingParameter"/> item.
    /// </summary>
    [DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, Company={this.companyId}, SectionType={this.sectionType}, SectionSubType={this.sectionSubType}, Ratio={this.ratio}]")]
    public sealed class FoldingParameter : Cam3DList<ICam3DItem>, ICloneable, IEquatable<FoldingParameter>
    {
        private int companyId;
        private SectionType sectionType;
        private SectionSubType sectionSubType;
        private string profilePrefix;
        private string materialPrefix;
        private PartFoldType foldType;
        private double angleMin;
        private double angleMax;
        private double ratio;
        private double thicknessMin;
        private double thicknessMax;

        /// <summary>
        /// The company ID.
        /// </summary>
        public int CompanyId
        {
            get { return this.companyId; }
            set { this.companyId = value; }
        }

        /// <summary>
        /// The <see cref="SectionType"/>.
        /// </summary>
        public SectionType SectionType
        {
            get { return this.sectionType; }
            set { this.sectionType = value; }
        }

        /// <summary>
        /// The <see cref="SectionSubType"/>.
        /// </summary>
        public SectionSubType SectionSubType
        {
            get { return this.sectionSubType; }
            set { this.sectionSubType = value; }
        }

        /// <summary>
        /// The profile prefix.
        /// </summary>
        public string ProfilePrefix
        {
            get { return this.profilePrefix; }
            set { this.profilePrefix = value; }
        }

        /// <summary>
        /// The material prefix.
        /// </summary>
        public string MaterialPrefix
        {
            get { return this.materialPrefix; }
            set { this.materialPrefix = value; }
        }

        /// <summary>
        /// The <see cref="PartFoldType"/>.
        /// </summary>
        public PartFoldType FoldType
        {
            get { return this.foldType; }
            set { this.foldType = value; }
        }

        /// <summary>
        /// The angle minimum.
        /// </summary>
        public double AngleMin
        {
            get { return this.angleMin; }
            set { this.angleMin = value; }
        }

        /// <summary>
        /// The angle maximum.
        /// </summary>
        public double AngleMax
        {
            get { return this.angleMax; }
            set { this.angleMax = value; }
        }

        /// <summary>
        /// The thickness minimum.
        /// </summary>
        public double ThicknessMin
        {
            get { return this.thicknessMin; }
            set { this.thicknessMin = value; }
        }

        /// <summary>
        /// The thickness maximum.
        /// </summary>
        public double ThicknessMax
        {
            get { return this.thicknessMax; }
            set { this.thicknessMax = value; }
        }

        /// <summary>
        /// The folding ratio.
        /// </summary>
        public double Ratio
        {
            get { return this.ratio; }
            set { this.ratio = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FoldingParameter"/> class.
        /// </summary>
        public FoldingParameter() : base(ItemType.FoldingParameter)
        {
            // A company ID of -1 marks a parameter not yet tied to a company; GetHashCode returns
            // this value, so all such parameters share one hash bucket.
            this.companyId = -1;
            this.sectionType = SectionType.Unknown;
            this.sectionSubType = SectionSubType.Unknown;

            this.profilePrefix = string.Empty;
            this.materialPrefix = string.Empty;
            this.foldType = PartFoldType.Unknown;
            this.angleMin = -180;
            this.angleMax = 180;
            this.ratio = 0.5;

            // Thickness bounds default to the full double range so an unset parameter never
            // rejects a thickness; angle bounds default to -180..180 and the ratio to 0.5.
            this.thicknessMin = double.MinValue;
            this.thicknessMax = double.MaxValue;
        }

        /// <summary>
        /// Create a deep copy of the <see cref="FoldingParameter"/> object.
        /// </summary>
        /// <param name="clone">The <see cref="FoldingParameter"/> item to copy.</param>
        public FoldingParameter(FoldingParameter clone) : base(clone)
        {
            this.companyId = clone.CompanyId;
            this.sectionType = clone.SectionType;
            this.sectionSubType = clone.SectionSubType;
            this.foldType = clone.FoldType;

            // A null prefix on the source is not copied, so the copy keeps the null its fields
            // start with, not the empty string the default constructor sets; == then still matches
            // the source.
            if (clone.ProfilePrefix != null)
            {
                this.profilePrefix = (string)clone.ProfilePrefix.Clone();
            }

            if (clone.MaterialPrefix != null)
            {
                this.materialPrefix = (string)clone.MaterialPrefix.Clone();
            }

            this.angleMin = clone.AngleMin;
            this.angleMax = clone.AngleMax;
            this.ratio = clone.Ratio;

            this.thicknessMin = clone.ThicknessMin;
            this.thicknessMax = clone.ThicknessMax;
        }

        /// <summary>
        /// Creates a deep copy of the <see cref="FoldingParameter"/> object.
        /// </summary>
        /// <returns>The clone/copy.</returns>
        #region ICloneable
        public override object Clone()
        {
            // Goes through the copy constructor so the base list and the settings are copied
            // together.
            return new FoldingParameter(this);
        }
        #endregion

        #region IEquatable
        /// <summary>
        /// Overloaded == operator to quick compare 2 <see cref="FoldingParameter"/> objects.
        /// </summary>
        /// <param name="left">The first <see cref="FoldingParameter"/> object.</param>
        /// <param name="right">The second <see cref="FoldingParameter"/> object.</param>
        /// <returns>True if both objects are equal.</returns>
        public static bool operator ==(FoldingParameter left, FoldingParameter right)
        {
            // If both are null, return true...
            if ((object)left == null && (object)right == null)
            {
                return true;
            }

            // Reached only when exactly one side is null, which is never equal.
            if ((object)left == null || (object)right == null)
            {
                return false;
            }

            // Every stored setting takes part in equality, but the list items inherited from the
            // base class do not, so two parameters with different contents can compare equal.
            return left.CompanyId == right.CompanyId
                && left.SectionType == right.SectionType
                && left.SectionSubType == right.SectionSubType
                && left.ProfilePrefix == right.ProfilePrefix
                && left.MaterialPrefix == right.MaterialPrefix
                && left.FoldType == right.FoldType
                && left.AngleMin == right.AngleMin
                && left.AngleMax == right.AngleMax
                && left.ThicknessMin == right.ThicknessMin
                && left.ThicknessMax == right.ThicknessMax
                && left.Ratio == right.Ratio;
        }

        /// <summary>
        /// Overloaded != operator to quick compare 2 <see cref="FoldingParameter"/> objects.
        /// </summary>
        /// <param name="left">The first <see cref="FoldingParameter"/> object.</param>
        /// <param name="right">The second <see cref="FoldingParameter"/> object.</param>
        /// <returns>True if both objects are not equal.</returns>
        public static bool operator !=(FoldingParameter left, FoldingParameter right)
        {
            // Defined through == so the two operators cannot disagree.
            return !(left == right);
        }

        /// <summary>
        /// Determines whether the specified <see cref="FoldingParameter"/> is equal to the current <see cref="FoldingParameter"/>.
        /// </summary>
        /// <param name="other">The <see cref="FoldingParameter"/> object to compare with the current <see cref="FoldingParameter"/>.</param>
        /// <returns>True if the specified <see cref="FoldingParameter"/> is equal to the current <see cref="FoldingParameter"/>.</returns>
        public bool Equals(FoldingParameter other)
        {
            return this == other;
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="other">The object to compare with the current object.</param>
        /// <returns>True if the specified object is equal to the current object.</returns>
        public override bool Equals(object other)
        {
            // Items of any other type, and null, are never equal.
            return other is FoldingParameter && this == (FoldingParameter)other;
        }

        /// <summary>
        /// Returns the default int32 hash code for this instance.
        /// </summary>
        /// <returns>The hash code.</returns>
        public override int GetHashCode()
        {
            // The hash uses only the company ID, which is consistent with == because equal objects
            // always share it; changing CompanyId while the object sits in a hashed collection
            // loses it there.
            return this.companyId;
        }
        #endregion
    }
}
