/*
 * Holds the descriptive state of one drawn element (ids, type, subtype, face, precision, two
 * colors and flags) and gives it copy and value-equality semantics. The internal parameterless
 * constructor sets the defaults, the public (type, subtype) constructor chains to it and then sets
 * just those two, and the copy constructor copies each field one by one. The == operator compares
 * the fields, Equals and != reuse it, and GetHashCode combines the same fields so equal instances
 * hash alike.
 */
using System;
using System.Drawing;

namespace Jalvavel.Graphics.Metadata
{
    /// <summary>
    /// The debugger shows type, subtype and id for each instance instead of the class name.
    /// </summary>
    [Serializable]
    [System.Diagnostics.DebuggerDisplay("Type={this.type}, Subtype={this.subtype}, Id={this.id}")]
    public class ElementData : ICloneable, IEquatable<ElementData>
    {
        #region Variables

        /// <summary>
        /// Item id.
        /// </summary>
        private int id;
        /// <summary>
        /// Element parent's item id.
        /// </summary>
        private int parentId;
        /// <summary>
        /// Element type.
        /// </summary>
        private ElementType type;
        /// <summary>
        /// Element subtype.
        /// </summary>
        private ElementSubtype subtype;
        /// <summary>
        /// Element precision.
        /// </summary>
        private PrecisionType precision;
        /// <summary>
        /// Main color of the element.
        /// </summary>
        private Color color;
        /// <summary>
        /// Is element virtual.
        /// </summary>
        private bool isVirtual;
        /// <summary>
        /// Main element face indentifier.
        /// </summary>
        private ElementFace face;
        /// <summary>
        /// Primary or secondary element.
        /// </summary>
        private bool isSecondary;
        /// <summary>
        /// What is the setting from differential region.
        /// </summary>
        private DifferentialType differentialType;
        /// <summary>
        /// Secondary color of the element.
        /// </summary>
        private Color secondaryColor;
        #endregion

        #region Properties

        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        public int ParentId
        {
            get { return parentId; }
            set { parentId = value; }
        }

        public ElementType Type
        {
            get { return type; }
            set { type = value; }
        }

        public ElementSubtype Subtype
        {
            get { return subtype; }
            set { subtype = value; }
        }

        public ElementFace Face
        {
            get { return face; }
            set { face = value; }
        }

        public PrecisionType Precision
        {
            get { return precision; }
            set { precision = value; }
        }

        public Color Color
        {
            get { return color; }
            set { color = value; }
        }

        public bool IsVirtual
        {
            get { return isVirtual; }
            set { isVirtual = value; }
        }

        public bool IsSecondary
        {
            get { return isSecondary; }
            set { isSecondary = value; }
        }

        public DifferentialType DifferentialType
        {
            get { return differentialType; }
            set { differentialType = value; }
        }

        public Color SecondaryColor
        {
            get { return secondaryColor; }
            set { secondaryColor = value; }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Internal, so code outside this assembly must pass a type and subtype; ids start at -1,
        /// the enums at their Unknown, None or Default members, and both colors at Color.Empty.
        /// </summary>
        internal ElementData()
        {
            type = ElementType.Unknown;

            id = -1;
            parentId = -1;
            isVirtual = false;

            subtype = ElementSubtype.Unknown;
            precision = PrecisionType.None;
            color = Color.Empty;
            face = ElementFace.Unknown;
            isSecondary = false;
            differentialType = DifferentialType.Default;
            secondaryColor = Color.Empty;
        }

        /// <summary>
        /// Runs the parameterless constructor first for all defaults, then overwrites only type and
        /// subtype.
        /// </summary>
        public ElementData(ElementType type, ElementSubtype subtype) : this()
        {
            this.type = type;
            this.subtype = subtype;
        }

        /// <summary>
        /// Every field, SecondaryColor included, is copied, and all are value types, so the new
        /// instance shares no mutable state with the source; a null argument throws on the first
        /// read.
        /// </summary>
        public ElementData(ElementData clone)
        {
            this.id = clone.Id;
            this.parentId = clone.ParentId;
            this.type = clone.Type;
            this.subtype = clone.Subtype;
            this.precision = clone.Precision;
            this.color = clone.Color;
            this.isVirtual = clone.IsVirtual;
            this.face = clone.Face;
            this.isSecondary = clone.IsSecondary;
            this.differentialType = clone.differentialType;
            this.secondaryColor = clone.SecondaryColor;
        }
        #endregion

        #region Methods

        public object Clone()
        {
            return new ElementData(this);
        }

        public static bool operator ==(ElementData left, ElementData right)
        {
            if (ReferenceEquals(left, null) && ReferenceEquals(right, null)) return true;
            if (ReferenceEquals(left, null)) return false;
            if (ReferenceEquals(right, null)) return false;

            // Color comparison uses System.Drawing.Color's ==, which also checks whether a color
            // is a named or known color, so Color.Red and Color.FromArgb(255, 0, 0) count as
            // different here.
            return (left.Id == right.Id &&
                    left.ParentId == right.ParentId &&
                    left.Color == right.Color &&
                    left.Precision == right.Precision &&
                    left.Type == right.Type &&
                    left.Subtype == right.Subtype &&
                    left.IsVirtual == right.IsVirtual && 
                    left.Face == right.Face &&
                    left.IsSecondary == right.IsSecondary &&
                    left.DifferentialType == right.DifferentialType);
        }
        public static bool operator !=(ElementData left, ElementData right)
        {
            return !(left == right);
        }

        public bool Equals(ElementData other)
        {
            return this == other;
        }
        public override bool Equals(object other)
        {
            // Accepts derived instances too, comparing them only on ElementData's fields; null or
            // other types give false.
            return other is ElementData && this == (ElementData)other;
        }

        public override int GetHashCode()
        {
            // Combines the same fields that == compares, so equal copies hash alike; SecondaryColor
            // is left out to match.
            unchecked
            {
                // Multiply-by-31 chaining under unchecked: with id 5 and parentId 2 the hash goes
                // 17 to 17*31+5 = 532, then 532*31+2 = 16494, and later steps may overflow and
                // wrap instead of throwing.
                int hash = 17;
                hash = hash * 31 + id;
                hash = hash * 31 + parentId;
                hash = hash * 31 + color.GetHashCode();
                hash = hash * 31 + precision.GetHashCode();
                hash = hash * 31 + type.GetHashCode();
                hash = hash * 31 + subtype.GetHashCode();
                hash = hash * 31 + isVirtual.GetHashCode();
                hash = hash * 31 + face.GetHashCode();
                hash = hash * 31 + isSecondary.GetHashCode();
                hash = hash * 31 + differentialType.GetHashCode();
                return hash;
            }
        }
        #endregion
    }
}
