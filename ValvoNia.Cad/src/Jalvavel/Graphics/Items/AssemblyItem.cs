/*
 * Describes an item of kind Assembly located by seven integer ids: order, project, drawing,
 * assembly, assembly item, part and part item. The copy constructor backs Clone, and the ==
 * operator backs both Equals overloads by comparing Type and all seven ids.
 */
using System;

namespace Jalvavel.Graphics.Items {
    public class AssemblyItem : Item, ICloneable, IEquatable<AssemblyItem> {
        protected Int32 order;
        protected Int32 projectId, drawingId, assemblyId, assemblyItemId;
        protected Int32 partId, partItemId;
        public Int32 Order { get { return this.order; } set { this.order = value; } }
        public Int32 ProjectId { get { return this.projectId; } set { this.projectId = value; } }
        public Int32 DrawingId { get { return this.drawingId; } set { this.drawingId = value; } }
        public Int32 AssemblyId { get { return this.assemblyId; } set { this.assemblyId = value; } }
        public Int32 AssemblyItemId { get { return this.assemblyItemId; } set { this.assemblyItemId = value; } }
        public Int32 PartId { get { return this.partId; } set { this.partId = value; } }
        public Int32 PartItemId { get { return this.partItemId; } set { this.partItemId = value; } }
        /// <summary>
        /// The chained assignment starts all seven ids at -1, so two freshly made items compare
        /// equal.
        /// </summary>
        public AssemblyItem() : base() { this.type = ItemType.Assembly; this.order = this.projectId = this.drawingId = this.assemblyId = this.assemblyItemId = this.partId = this.partItemId = -1; }
        /// <summary>
        /// The base copy constructor copies Type and the seven ids are copied here, so a clone
        /// compares equal to its source.
        /// </summary>
        public AssemblyItem(AssemblyItem clone) : base(clone) {
            this.order = clone.Order;
            this.projectId = clone.projectId;
            this.drawingId = clone.DrawingId;
            this.assemblyId = clone.AssemblyId;
            this.assemblyItemId = clone.AssemblyItemId;
            this.partId = clone.PartId;
            this.partItemId = clone.PartItemId;
        }
        public override Object Clone() { return new AssemblyItem(this); }
        public Boolean Equals(AssemblyItem other) { return this == other; }
        public override Boolean Equals(Object other) { return other is AssemblyItem && this == (AssemblyItem)other; }
        /// <summary>
        /// The hash is Type alone. Because equality requires equal Type, equal items always share a
        /// hash, but every item of one Type collides.
        /// </summary>
        public override Int32 GetHashCode() { return base.GetHashCode(); }
        /// <summary>
        /// Static operators bind to compile-time types, so through an Item reference only the base
        /// operator runs and only Type is compared. Null on both sides counts as equal; null on one
        /// side does not.
        /// </summary>
        public static Boolean operator ==(AssemblyItem left, AssemblyItem right) {
            if ((Object)left == null && (Object)right == null) return true;
            if ((Object)left == null) return false;
            if ((Object)right == null) return false;
            return left.Type == right.Type && left.ProjectId == right.ProjectId && left.Order == right.Order && left.DrawingId == right.DrawingId && left.AssemblyId == right.AssemblyId && left.PartId == right.PartId && left.AssemblyItemId == right.AssemblyItemId && left.PartItemId == right.PartItemId;
        }
        public static Boolean operator !=(AssemblyItem left, AssemblyItem right) { return !(left == right); }
    }
}
