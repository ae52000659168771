/*
 * Describes a cutting item keyed by its own id and its parent cutting's id. Copying goes through
 * the copy constructor, and equality compares those two ids.
 */
using System;

namespace Jalvavel.Graphics.Items {
    public class CuttingItem : Item, ICloneable, IEquatable<CuttingItem> {
        protected Int32 cuttingId, parentCuttingId;
        public Int32 CuttingId { get { return this.cuttingId; } set { this.cuttingId = value; } }
        public Int32 ParentCuttingId { get { return this.parentCuttingId; } set { this.parentCuttingId = value; } }
        /// <summary>
        /// Both ids start at -1, so a new item's ParentCuttingId stays -1 until it is set.
        /// </summary>
        public CuttingItem() : base() { this.type = ItemType.Cutting; this.cuttingId = this.parentCuttingId = -1; }
        public CuttingItem(CuttingItem clone) : base(clone) { this.cuttingId = clone.CuttingId; this.parentCuttingId = clone.ParentCuttingId; }
        public override Object Clone() { return new CuttingItem(this); }
        public Boolean Equals(CuttingItem other) { return this == other; }
        public override Boolean Equals(Object other) { return other is CuttingItem && this == (CuttingItem)other; }
        /// <summary>
        /// The hash depends only on Type, while equality looks at the ids. Equal items made by
        /// these constructors share the Cutting type and so share the hash.
        /// </summary>
        public override Int32 GetHashCode() { return base.GetHashCode(); }
        public static Boolean operator ==(CuttingItem left, CuttingItem right) {
            if ((Object)left == null && (Object)right == null) return true;
            if ((Object)left == null) return false;
            if ((Object)right == null) return false;
            return left.CuttingId == right.CuttingId && left.ParentCuttingId == right.ParentCuttingId;
        }
        public static Boolean operator !=(CuttingItem left, CuttingItem right) { return !(left == right); }
    }
}
