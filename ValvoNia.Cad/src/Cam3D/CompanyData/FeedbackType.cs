/*
 * Describes one feedback type of a company: an owning company id, a display name, a sort order and
 * a color, with -1 marking a numeric value that was never set. Setting the name also drives the
 * key inherited from the list base. A non-empty name becomes the key, while an empty or null name
 * falls back to a generated key. Equality looks only at the four values.
 */
namespace ValvoNia.Cad.Cam3D.CompanyData
{
    using System;
    using System.Diagnostics;
    using ValvoNia.Single;
    using ValvoNia.Cad.Cam3D;

    [DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, Name={this.name}, Order={this.order}]")]
    public sealed class FeedbackType: Cam3DList<ICam3DItem>, ICloneable, IEquatable<FeedbackType>
    {
        private int companyId;
        private string name;
        private int order;
        private int color;

        public int CompanyId { get => this.companyId; set => this.companyId = value; }
        public string Name 
        { 
            get
            {
                return this.name;
            }
            // For example, if itemType is FeedbackType and id is 7, an empty name gives the key
            // FeedbackType7 with isKeyDefined false, while the name Red gives the key Red with
            // isKeyDefined true.
            set
            {
                this.name = value;
                if (!string.IsNullOrEmpty(value))
                {
                    this.key = value;
                    this.isKeyDefined = true;
                    return;
                }

                this.key = $"{Enum.GetName(typeof(ItemType), this.itemType) }{this.id.ToString() }";
                this.isKeyDefined = false;
            }
        }
        public int Order { get => this.order; set => this.order = value; }
        public int Color { get => this.color; set => this.color = value; }

        /// <summary>
        /// Fields are set directly rather than through Name, so the key is left as the base
        /// constructor sets it.
        /// </summary>
        public FeedbackType()
            : base(ItemType.FeedbackType)
        {
            this.name = string.Empty;
            this.order = -1;
            this.companyId = -1;
            this.color = -1;
        }

        public FeedbackType(string name)
            : this()
        {
            // Assigns through the Name setter, so the key is updated as well.
            this.Name = name;
        }

        /// <summary>
        /// Copies the fields directly without the Name setter; when the source name is null, the
        /// field stays at its default null rather than the empty string the default constructor
        /// uses.
        /// </summary>
        public FeedbackType(FeedbackType clone)
            : base(clone)
        {
            this.companyId = clone.CompanyId;
            if (clone.Name != null)
            {
                this.name = (string)clone.Name.Clone();
            }
            this.order = clone.Order;
            this.color = clone.Color;
        }

        public override object Clone()
        {
            return new FeedbackType(this);
        }

        /// <summary>
        /// Compares CompanyId, Name by string value, Order and Color. The id, key and any child
        /// items are ignored, so two separately created instances with the same values are equal.
        /// </summary>
        public static bool operator ==(FeedbackType left, FeedbackType right)
        {
            if ((object)left == null || (object)right == null)
            {
                if ((object)left != null)
                {
                    return false;
                }

                if ((object)right != null)
                {
                    return false;
                }

                return true;
            }

            if (left.CompanyId == right.CompanyId)
            {
                if (left.Name == right.Name)
                {
                    if (left.Order == right.Order)
                    {
                        return left.Color == right.Color;
                    }
                }
            }
            return false;
        }

        public static bool operator !=(FeedbackType left, FeedbackType right)
        {
            return !(left == right);
        }

        public bool Equals(FeedbackType other)
        {
            return (this == other ? true : false);
        }

        public override bool Equals(object other)
        {
            return (other is FeedbackType
                    ? this == (FeedbackType)other
                    : false);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
