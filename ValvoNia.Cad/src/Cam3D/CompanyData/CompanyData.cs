/*
 * Holds a company's configuration as a Cam3D list whose children are found by item type rather
 * than by position. A new instance starts with an empty FoldingParameters list and an empty
 * FeedbackTypes list, and the two properties read or replace those children through the type
 * lookup. Copying adds a clone of every child. Equality compares only the child lists, element by
 * element in order, and does not look at the instance's id.
 */
namespace ValvoNia.Cad.Cam3D.CompanyData
{
    using System;
    using System.Diagnostics;


    using ValvoNia.Single;
    using ValvoNia.Cad.Cam3D;

    [DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, FoldingParameters={this.FoldingParameters.Count}]")]
    public class CompanyData: Cam3DList<ICam3DItem>, ICloneable, IEquatable<CompanyData>
    {
        /// <summary>
        /// <see cref="FoldingParameter"/>
        /// </summary>
        public FoldingParameters FoldingParameters
        {
            // Returns the child that GetItemByType finds for FoldingParameter, or null when there
            // is none; the direct cast means that child must actually be a FoldingParameters list.
            get
            {
                var foldingParams = this.GetItemByType(ItemType.FoldingParameter);
                return foldingParams != null ?(FoldingParameters)foldingParams : null;
            }
            // Replaces an existing child in place so its position is kept, and appends only when
            // no child of that type exists yet, so this setter never adds a second
            // folding-parameter child.
            set
            {
                int i = this.GetItemIndexByType(ItemType.FoldingParameter);
                if (i > -1)
                {
                    this[i] = value;
                }
                else
                {
                    this.Add(value);
                }
            }
        }

        /// <summary>
        /// <see cref="FeedbackType"/>
        /// </summary>
        public FeedbackTypes FeedbackTypes
        {
            // Same lookup as FoldingParameters but keyed on FeedbackType; FeedbackTypes is created
            // with that item type, which is what makes it findable here.
            get
            {
                var feedbackType = this.GetItemByType(ItemType.FeedbackType);
                return feedbackType != null ? (FeedbackTypes)feedbackType : null;
            }
            set
            {
                int i = this.GetItemIndexByType(ItemType.FeedbackType);
                if (i > -1)
                {
                    this[i] = value;
                }
                else
                {
                    this.Add(value);
                }
            }
        }

        /// <summary>
        /// Seeds both child lists so that both properties return non-null lists on a fresh
        /// instance.
        /// </summary>
        public CompanyData() 
            : base(itemType: ItemType.CompanyData)
        {
            this.Add(new FoldingParameters());
            this.Add(new FeedbackTypes());
        }

        /// <summary>
        /// Adds a clone of each source child, so later edits to the copy's children do not reach
        /// the source's children.
        /// </summary>
        public CompanyData(CompanyData clone)
            : base(clone)
        {
            int i = 0;
            while (i < clone.Count)
            {
                this.Add((ICam3DItem)clone[i].Clone());
                i++;
            }
        }

        public override object Clone()
        {
            return new CompanyData(this);
        }

        /// <summary>
        /// Null equals only null. Beyond that, only Items is compared: two empty lists are equal,
        /// different counts are not, and otherwise children are compared pairwise in order, so the
        /// same children in a different order make the instances unequal.
        /// </summary>
        public static bool operator ==(CompanyData left, CompanyData right)
        {
            if ((object)left == null || (object)right == null)
            {
                return (object)left == null && (object)right == null;
            }

            if (left.Items == null || right.Items == null)
            {
                return left.Items == null && right.Items == null;
            }

            if (left.Items.Count == 0 && right.Items.Count == 0)
            {
                return true;
            }

            if (left.Items.Count != right.Items.Count)
            {
                return false;
            }

            for (int i = 0; i < left.Items.Count; i++)
            {
                if (i >= right.Items.Count)
                {
                    return false;
                }

                // Each child is compared through its Equals, giving a value comparison of the
                // child lists.
                if (!object.Equals(left.Items[i], right.Items[i]))
                {
                    return false;
                }
            }
            return true;
        }

        public static bool operator !=(CompanyData left, CompanyData right)
        {
            return !(left == right);
        }

        public bool Equals(CompanyData other)
        {
              return (this == other ? true : false);
        }

        public override bool Equals(object other)
        {
                return (other is CompanyData
                        ? this == (CompanyData)other
                        : false);
        }

        /// <summary>
        /// The hash code comes from the base class, not from the items that equality compares.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
