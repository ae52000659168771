/*
 * Describes a stock bar item keyed by a single stock id, with copy-based cloning and equality on
 * that id.
 */
using System;

namespace Jalvavel.Graphics.Items {
    public class StockItem : Item, ICloneable, IEquatable<StockItem> {
        protected Int32 stockId;
        public Int32 StockId { get { return this.stockId; } set { this.stockId = value; } }
        /// <summary>
        /// Type is fixed to StockBar and stockId starts at -1.
        /// </summary>
        public StockItem() : base() { this.type = ItemType.StockBar; this.stockId = -1; }
        public StockItem(StockItem clone) : base(clone) { this.stockId = clone.StockId; }
        public override Object Clone() { return new StockItem(this); }
        public Boolean Equals(StockItem other) { return this == other; }
        public override Boolean Equals(Object other) { return other is StockItem && this == (StockItem)other; }
        /// <summary>
        /// Hash and equality both use only stockId, so equal items always hash alike. A StockItem
        /// compared through an Item reference falls back to equality on Type alone.
        /// </summary>
        public override Int32 GetHashCode() { return this.stockId.GetHashCode(); }
        public static Boolean operator ==(StockItem left, StockItem right) {
            if ((Object)left == null && (Object)right == null) return true;
            if ((Object)left == null) return false;
            if ((Object)right == null) return false;
            return left.StockId == right.StockId;
        }
        public static Boolean operator !=(StockItem left, StockItem right) { return !(left == right); }
    }
}
