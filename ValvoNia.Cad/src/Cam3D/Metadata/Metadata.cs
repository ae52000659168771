/*
 * Holds metadata items that can be deep-copied, merged without duplicates and compared in order.
 * Every read of Items builds a fresh list from the current contents.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace ValvoNia.Cad.Cam3D.Metadata
{
    [DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}]")]
    public class Metadata : Cam3DList<MetadataItem>,ICloneable,IEquatable<Metadata>
    {
        /// <summary>
        /// A new List is built on each read, so changing the returned list leaves this collection
        /// unchanged.
        /// </summary>
        public override List<MetadataItem> Items => new List<MetadataItem>(this);

        public Metadata() : base(ItemType.Metadata)
        {
        }

        public Metadata(Metadata clone) : base(clone)
        {
            // Each item is cloned, so edits to the copy's items do not reach the source's items.
            for (int i = 0; i < clone.Count; i++) Add((MetadataItem)clone[i].Clone());
        }

        public void AddDistinctRange(IEnumerable<MetadataItem> range)
        {
            foreach (MetadataItem item in range)
            {
                // Items is rebuilt on every pass, so a repeat within the same range is also
                // skipped; Contains uses MetadataItem's default equality.
                if (Items.Contains(item)) continue;

                Add(item);
            }
        }

        public override object Clone()
        {
            return new Metadata(this);
        }

        public static bool operator ==(Metadata left, Metadata right)
        {
            if (left is null && right is null) return true;
            if (left is null || right is null) return false;
            if (left.Items is null && right.Items is null) return true;
            if (left.Items is null != right.Items is null) return false;
            if (left.Items.Count == 0 && right.Items.Count == 0) return true;
            if (left.Items.Count != right.Items.Count) return false;

            // Items are matched by position, so [a, b] and [b, a] are unequal at index 0 even
            // though they hold the same items.
            for (int i = 0; i < left.Items.Count; i++)
            {
                if (i >= right.Items.Count) return false;
                if (left.Items[i] != right.Items[i]) return false;
            }

            return true;
        }

        public static bool operator !=(Metadata left, Metadata right)
        {
            return !(left == right);
        }

        public bool Equals(Metadata other)
        {
            return this == other;
        }

        public override bool Equals(object other)
        {
            return other is Metadata && this == (Metadata)other;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
