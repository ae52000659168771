/*
 * Describes a part item identified by a part id and a part item id, cloned through the copy
 * constructor and compared through the == operator.
 */
using System;

namespace Jalvavel.Graphics.Items {
    public class BenchItem : Item, ICloneable, IEquatable<BenchItem> {
        protected Int32 partId, partItemId;
        public Int32 PartId { get { return this.partId; } set { this.partId = value; } }
        public Int32 PartItemId { get { return this.partItemId; } set { this.partItemId = value; } }
        /// <summary>
        /// Type is fixed to Part and both ids start at -1.
        /// </summary>
        public BenchItem() : base() { this.type = ItemType.Part; this.partId = this.partItemId = -1; }
        public BenchItem(BenchItem clone) : base(clone) { this.partId = clone.PartId; this.partItemId = clone.PartItemId; }
        public override Object Clone() { return new BenchItem(this); }
        public Boolean Equals(BenchItem other) { return this == other; }
        public override Boolean Equals(Object other) { return other is BenchItem && this == (BenchItem)other; }
        /// <summary>
        /// The hash comes from Type alone. Each BenchItem built by these constructors carries Part,
        /// so they all share one hash value.
        /// </summary>
        public override Int32 GetHashCode() { return base.GetHashCode(); }
        /// <summary>
        /// Compares only the two ids and does not check Type; two null references count as equal.
        /// </summary>
        public static Boolean operator ==(BenchItem left, BenchItem right) {
            if ((Object)left == null && (Object)right == null) return true;
            if ((Object)left == null) return false;
            if ((Object)right == null) return false;
            return left.PartId == right.PartId && left.PartItemId == right.PartItemId;
        }
        public static Boolean operator !=(BenchItem left, BenchItem right) { return !(left == right); }
    }
}
