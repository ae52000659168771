/*
 * Groups the data of a nesting run into one list of five child collections: nestings, stocks,
 * cuttings, parts and remains. Each typed property finds its child by ItemType, so the collections
 * are reached by type, not by a fixed position. The parameterless constructor creates all five
 * empty, while the copy constructor clones whatever children the source holds. Two instances are
 * equal when their children match position by position.
 */
using System;
using System.Diagnostics;
using System.Linq;

namespace ValvoNia.Cad.Cam3D.Optimizing
{
    [DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, Stocks={this.Stocks.Count}, Nestings={this.Nestings.Count}]")]
    public class Optimizing : Cam3DList<ICam3DItem>, ICloneable, IEquatable<Optimizing>
    {
        /// <summary>
        /// The getter casts the child of type Nesting to Nestings, so a child of that type held as
        /// another class throws InvalidCastException.
        /// </summary>
        public Nestings Nestings
        {
            get
            {
                return (Nestings)GetItemByType(ItemType.Nesting);
            }
            set
            {
                int index = GetItemIndexByType(ItemType.Nesting);
                // An index of -1 means no child of this type is held, so the value is appended as
                // the last child; replacing in place keeps the other children's positions, which
                // equality depends on.
                if (index > -1)
                {
                    SetItem(index, value);
                }
                else
                {
                    Add(value);
                }
            }
        }

        public NestingStocks Stocks
        {
            get
            {
                return (NestingStocks)GetItemByType(ItemType.NestingStock);
            }
            set
            {
                int index = GetItemIndexByType(ItemType.NestingStock);
                if (index > -1)
                {
                    SetItem(index, value);
                }
                else
                {
                    Add(value);
                }
            }
        }

        public CuttingNestings Cuttings
        {
            get
            {
                return (CuttingNestings)GetItemByType(ItemType.CuttingNesting);
            }
            set
            {
                int index = GetItemIndexByType(ItemType.CuttingNesting);
                if (index > -1)
                {
                    SetItem(index, value);
                }
                else
                {
                    Add(value);
                }
            }
        }

        public NestingRemains NestingRemains
        {
            get
            {
                return (NestingRemains)GetItemByType(ItemType.NestingRemain);
            }
            set
            {
                int index = GetItemIndexByType(ItemType.NestingRemain);
                if (index > -1)
                {
                    SetItem(index, value);
                }
                else
                {
                    Add(value);
                }
            }
        }

        public NestingParts Parts
        {
            get
            {
                return (NestingParts)GetItemByType(ItemType.NestingPart);
            }
            set
            {
                int index = GetItemIndexByType(ItemType.NestingPart);
                if (index > -1)
                {
                    SetItem(index, value);
                }
                else
                {
                    Add(value);
                }
            }
        }

        public Optimizing() : base(ItemType.Optimizing) 
        {
            // Children are added in this order, so a new instance holds Nestings at 0, Stocks at
            // 1, Cuttings at 2, Parts at 3 and Remains at 4.
            Add(new Nestings());
            Add(new NestingStocks());
            Add(new CuttingNestings());
            Add(new NestingParts());
            Add(new NestingRemains());
        }

        public Optimizing(Optimizing clone) : base(clone)
        {
            // No default children are added here, since this chains to the base copy constructor
            // and not to the parameterless one; each source child is cloned and appended in the
            // same order.
            for (int i = 0; i < clone.Count; i++)
            {
                Add((ICam3DItem)clone[i].Clone());
            }
        }

        public override object Clone()
        {
            return new Optimizing(this);
        }

        public static bool operator ==(Optimizing left, Optimizing right)
        {
            if (left is null && right is null) return true;
            if (left is null || right is null) return false;
            if (left.Items is null && right.Items is null) return true;
            if (left.Items is null != right.Items is null) return false;
            if (left.Items.Count == 0 && right.Items.Count == 0) return true;
            if (left.Items.Count != right.Items.Count) return false;

            // Children are compared at the same index, so equal children held in different orders
            // make the instances unequal.
            for (int i = 0; i < left.Items.Count; i++)
            {
                if (i >= right.Items.Count) return false;
                if (left.Items[i] != right.Items[i]) return false;
            }

            return true;
        }

        public static bool operator !=(Optimizing left, Optimizing right)
        {
            return !(left == right);
        }

        public bool Equals(Optimizing other)
        {
            return this == other;
        }

        public override bool Equals(object other)
        {
            return other is Optimizing && this == (Optimizing)other;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
