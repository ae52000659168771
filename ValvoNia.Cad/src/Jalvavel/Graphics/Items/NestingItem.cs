/*
 * Describes an item placed on a bar, keyed by bar id, item order and position. It is cloned
 * through the copy constructor and compared on Type and those three fields.
 */
using System;

namespace Jalvavel.Graphics.Items {
    public class NestingItem : Item, ICloneable, IEquatable<NestingItem> {
        protected Int32 barId;
        protected Int32 itemOrder;
        protected Int32 position;
        public Int32 ItemOrder { get { return this.itemOrder; } set { this.itemOrder = value; } }
        public Int32 BarId { get { return this.barId; } set { this.barId = value; } }
        public Int32 Position { get { return this.position; } set { this.position = value; } }
        public NestingItem() : base() { this.type = ItemType.NestingItem; this.position = this.itemOrder = this.barId = -1; }
        /// <summary>
        /// Chains to the parameterless constructor first so that Type becomes NestingItem. The
        /// parameters come in the order bar id, item order, position.
        /// </summary>
        public NestingItem(Int32 barId, Int32 itemOrder, Int32 position) : this() { this.itemOrder = itemOrder; this.barId = barId; this.position = position; }
        public NestingItem(NestingItem clone) : base(clone) { this.itemOrder = clone.ItemOrder; this.barId = clone.BarId; this.position = clone.Position; }
        public override Object Clone() { return new NestingItem(this); }
        public Boolean Equals(NestingItem other) { return this == other; }
        public override Boolean Equals(Object other) { return other is NestingItem && this == (NestingItem)other; }
        /// <summary>
        /// Combines Type, item order, bar id and position with the factor 31. With a type hash h,
        /// order 2, bar 5 and position 7, the result is h*29791 + 2084. Unchecked lets the product
        /// wrap on overflow instead of throwing.
        /// </summary>
        public override Int32 GetHashCode() { unchecked { return ((this.Type.GetHashCode() * 31 + this.itemOrder) * 31 + this.barId) * 31 + this.position; } }
        public static Boolean operator ==(NestingItem left, NestingItem right) {
            if ((Object)left == null && (Object)right == null) return true;
            if ((Object)left == null) return false;
            if ((Object)right == null) return false;
            return left.Type == right.Type && left.ItemOrder == right.ItemOrder && left.BarId == right.BarId && left.Position == right.Position;
        }
        public static Boolean operator !=(NestingItem left, NestingItem right) { return !(left == right); }
    }
}
