/*
 * Abstract base that holds an item's kind. Subclasses set the type field in their constructors,
 * and their copy constructors chain to Item(Item) to carry Type over.
 */
using System;

namespace Jalvavel.Graphics.Items {
    public abstract class Item : ICloneable, IEquatable<Item> {
        protected ItemType type;
        public ItemType Type { get { return this.type; } }
        public Item() { this.type = ItemType.Unknown; }
        public Item(Item clone) { this.type = clone.Type; }
        /// <summary>
        /// Returns null here; each subclass shown overrides it to return a copy built by its own
        /// copy constructor.
        /// </summary>
        public virtual Object Clone() { return null; }
        public Boolean Equals(Item other) { return this == other; }
        public override Boolean Equals(Object other) { return other is Item && this == (Item)other; }
        public override Int32 GetHashCode() { return this.type.GetHashCode(); }
        public static Boolean operator ==(Item left, Item right) {
            if ((Object)left == null && (Object)right == null) return true;
            if ((Object)left == null) return false;
            if ((Object)right == null) return false;
            return left.Type == right.Type;
        }
        public static Boolean operator !=(Item left, Item right) { return !(left == right); }
    }
}
