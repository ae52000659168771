/*
 * Groups production data in a Cam3D list whose children include a ProductionFeedbacks collection.
 * The parameterless constructor adds that collection, and the ProductionFeedbacks property reads
 * or replaces it. The copy constructor adds a clone of each child in turn, and Clone uses it. The
 * equality operators compare two instances by their Items lists alone, and both Equals overloads
 * route to ==.
 */
using ValvoNia.Cad.Cam3D.ProjectStructure;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace ValvoNia.Cad.Cam3D.Production
{
    [DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, ProductionFeedbacks={this.ProductionFeedbacks.Count}]")]
    public class Production : Cam3DList<ICam3DItem>, ICloneable, IEquatable<Production>
    {
        #region Properties
        public ProductionFeedbacks ProductionFeedbacks
        {
            get
            {
                // The lookup key ItemType.ProductionFeedback is the same type the
                // ProductionFeedbacks constructor passes to its base. Null comes back when no
                // child is found.
                ICam3DItem item = GetItemByType(ItemType.ProductionFeedback);
                return item != null ? (ProductionFeedbacks)item : null;
            }

            set
            {
                // When a child is found, it is replaced in place and keeps its position. Otherwise
                // the value is appended, so repeated sets do not pile up extra children.
                int index = GetItemIndexByType(ItemType.ProductionFeedback);
                if (index > -1)
                {
                    SetItem(index, value);
                    return;
                }

                Add(value);
            }
        }
        #endregion


        #region Constructors
        public Production()
            : base(ItemType.Production)
        {
            Add(new ProductionFeedbacks());
        }

        public Production(Production clone)
            : base(clone)
        {
            for (int i = 0; i < clone.Count; ++i)
                Add((ICam3DItem)clone[i].Clone());
        }
        #endregion


        #region Methods

        #region Override Object Clone

        public override object Clone()
        {
            return new Production(this);
        }
        #endregion

        #region Override Object Comparer

        public static bool operator ==(Production left, Production right)
        {
            // The casts to object make these null checks use reference comparison instead of
            // calling this operator again, which would recurse.
            if (((object)left) == null && ((object)right) == null) return true;
            if (((object)left) == null || ((object)right) == null) return false;
            if (left.Items == null && right.Items == null) return true;
            if (left.Items == null && right.Items != null) return false;
            if (left.Items != null && right.Items == null) return false;

            if (left.Items.Count == 0 && right.Items.Count == 0) return true;
            if (left.Items.Count != right.Items.Count) return false;
            for (int i = 0; i < left.Items.Count; ++i)
            {
                // The items are typed as ICam3DItem, so != here compares references. Two
                // productions are equal only when they hold the very same child objects in the
                // same order.
                if (left.Items[i] != right.Items[i])
                    return false;
            }

            return true;
        }

        public static bool operator !=(Production left, Production right)
        {
            return !(left == right);
        }

        public bool Equals(Production other)
        {
            return this == other;
        }

        public override bool Equals(object other)
        {
            return other is Production && this == (Production)other;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        #endregion

        #endregion
    }
}
