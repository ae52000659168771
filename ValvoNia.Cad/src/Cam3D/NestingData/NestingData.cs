using System;
using System.Linq;

namespace ValvoNia.Cad.Cam3D.NestingData
{
    /// <summary>
    /// The display reads Transformations.Count, so it relies on a transformation list being
    /// present.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, Transformations={this.Transformations.Count}]")]
    public class NestingData : Cam3DList<ICam3DItem>, System.ICloneable, System.IEquatable<NestingData>
    {
        /// <summary>
        /// A new instance always holds one NestingTransformationList, so Transformations is found
        /// without being set first.
        /// </summary>
        public NestingData() : base(ItemType.NestingData)
        {
            this.Add(new NestingTransformationList());
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="clone">
        /// </param>
        public NestingData(NestingData clone) : base(clone)
        {
            // Each child is copied through its own Clone, not shared by reference with the source.
            for (int index = 0; index < clone.Count; index++)
                this.Add((ICam3DItem)clone[index].Clone());
        }

        /// <summary>
        /// Make a copy of this object
        /// </summary>
        /// <returns>Returns a copy of this object</returns>
        public override object Clone() { return new NestingData(this); }

        public NestingTransformationList Transformations
        {
            // Returns null when no child of type NestingTransformationList is present.
            get { ICam3DItem item = this.GetItemByType(ItemType.NestingTransformationList); return item != null ? (NestingTransformationList)item : null; }
            // Replacing in place keeps the child at its current index, so the order of the other
            // children stays the same.
            set
            {
                // get index of item if any
                int itemIndex = GetItemIndexByType(ItemType.NestingTransformationList);

                // replace item if any, insert it otherwise
                if (itemIndex > -1) SetItem(itemIndex, value);
                else Add(value);
            }
        }

        /// <summary>
        /// Equality is structural: the same child count, with children equal pairwise in order.
        /// Children [A, B] and [B, A] are not equal.
        /// </summary>
        public static bool operator ==(NestingData left, NestingData right)
        {
            // Protect return on unsafe null comparison 
            if (Object.ReferenceEquals(left, null))
            {
                if (Object.ReferenceEquals(right, null)) return true; // Both are nul, they're same then !
                return false; // If we're here, right is not null but left is !
            }
            if (Object.ReferenceEquals(right, null)) return false; // if we're here, then left is not null but right is !

            // If we're here, then neither left nor right are null
            if (Object.ReferenceEquals(left.Items, null) && Object.ReferenceEquals(right.Items, null)) return true;
            if (Object.ReferenceEquals(left.Items, null) && !Object.ReferenceEquals(right.Items, null)) return false; // if left.Items is null, but right.Items is not null, they are different anyway
            if (!Object.ReferenceEquals(left.Items, null) && Object.ReferenceEquals(right.Items, null)) return false; // if right.Items is null, but left.Items is not null, they are different anyway

            // If we're here, then neither left.Items nor right.Items are null and must have different count to be different
            if (left.Items.Count == 0 && right.Items.Count == 0) return true; // if both left.Items.Count and right.Items.Count are equals 0, then they are the same
            // A count mismatch returns before the loop, so indexing never runs past the end of the
            // shorter list.
            if (left.Items.Count != right.Items.Count) return false;

            // Test all items in lists
            for (int index = 0; index < left.Items.Count; index++)
                if (left.Items[index] != right.Items[index]) return false; // if at least one item is not same, then lists are not same, so return false

            // If we're here, both containers are equals
            return true;
        }

        public static bool operator !=(NestingData left, NestingData right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Check if this list is same as another one
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool Equals(NestingData other)
        {
            // Delegates to the operator, so Equals and == always agree. Equals(null) returns
            // false.
            return this == other;
        }

        /// <summary>
        /// Check if this list is same as another one
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public override bool Equals(object other) {
            // A null or non-NestingData argument returns false before any cast.
            return (other is NestingData) ? (this == (NestingData)other) : false;
        }

        /// <summary>
        /// The hash comes from the base class and does not read the children that == compares.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
