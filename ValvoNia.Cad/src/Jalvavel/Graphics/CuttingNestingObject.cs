/*
 * Holds a stock item and a set of nesting parts as graphics, along with integer-keyed cutting and
 * nesting data and two 4x4 transform matrices. The default constructor starts with no stock, empty
 * dictionaries and identity matrices. The copy constructor clones the stock, each part and each
 * cutting and nesting item, while the matrices are assigned. Entities flattens the stock and the
 * parts into one fresh list for the base graphics type. Equality is structural: operator == walks
 * parts, cutting items and nesting items key by key and finishes on the stock, and both Equals
 * overloads and != go through it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using ValvoNia.Cad.Geometry.Array;
using Jalvavel.Graphics.Metadata;

namespace Jalvavel.Graphics
{
    /// <summary>
    /// The debugger display reads Entities, so each time the object is displayed a new list is
    /// built just to report its count.
    /// </summary>
    [DebuggerDisplay("Type={this.type}, NbEntities={this.Entities.Count}")]
    public abstract class CuttingNestingObject : GraphicsObject, ICloneable, IEquatable<CuttingNestingObject>
    {
        #region Attributes
        protected StockProfileItemGraphics stock;
        protected Dictionary<int, NestingPartGraphics> nestingParts;
        protected Matrix stockMatrix;
        protected Matrix cuttingMatrix;
        protected Dictionary<int, CuttingItemData> cuttingItems;
        /// <summary>
        /// Three levels: an outer key, then a layer key, then an ordered list; the position of
        /// items within each list matters for equality.
        /// </summary>
        protected Dictionary<int, Dictionary<int, List<NestingItemData>>> nestingItems;
        #endregion

        #region Custom Properties
        public override List<EntityGraphics> Entities
        {
            get
            {
                // A new list is built on each call, so adding to or removing from it changes
                // nothing in this object; the stock comes first, followed by the parts in
                // dictionary enumeration order.
                List<EntityGraphics> entities = new List<EntityGraphics>();
                if (stock != null)
                {
                    entities.Add(stock);
                }
                if (nestingParts != null)
                {
                    foreach (NestingPartGraphics item in nestingParts.Values)
                    {
                        entities.Add(item);
                    }
                }

                return entities;
            }
        }

        public StockProfileItemGraphics Stock => this.stock;

        public Dictionary<int, NestingPartGraphics> Parts
        {
            get => this.nestingParts;
            set => nestingParts = value;
        }
        public Matrix CuttingMatrix { get => this.cuttingMatrix; set => this.cuttingMatrix = value; }
        public Dictionary<int, CuttingItemData> CuttingItems { get => this.cuttingItems; set => this.cuttingItems = value; }
        public Dictionary<int, Dictionary<int, List<NestingItemData>>> NestingItems { get => this.nestingItems; set => this.nestingItems = value; }
        public Matrix StockMatrix { get => this.stockMatrix; set => this.stockMatrix = value; }

        #endregion
        #region Constructors
        /// <summary>
        /// Type is left as Unknown and the stock as null, so Entities returns an empty list until a
        /// stock or parts are set.
        /// </summary>
        public CuttingNestingObject() : base()
        {
            this.type = ObjectType.Unknown;
            this.stock = null;
            this.nestingParts = new Dictionary<int, NestingPartGraphics>();
            this.cuttingItems = new Dictionary<int, CuttingItemData>();
            this.stockMatrix = Matrix.Identity(4);
            this.cuttingMatrix = Matrix.Identity(4);
            this.nestingItems = new Dictionary<int, Dictionary<int, List<NestingItemData>>>();
        }

        /// <summary>
        /// This does not chain to the default constructor, so any collection that is null on the
        /// source stays null here instead of becoming empty, and the stock stays null when the
        /// source has none.
        /// </summary>
        public CuttingNestingObject(CuttingNestingObject clone) : base(clone)
        {
            if (clone.Stock != null)
            {

                this.stock = (StockProfileItemGraphics)clone.Stock.Clone();

            }
            if (clone.Parts != null)
            {
                this.nestingParts = new Dictionary<int, NestingPartGraphics>();
                foreach (int key in clone.Parts.Keys)
                {
                    // Keys are kept as they are and only the part objects are cloned, so the
                    // copy's dictionary has the same key set as the source.
                    this.nestingParts.Add(key, (NestingPartGraphics)clone.Parts[key].Clone());
                }
            }
            if (clone.StockMatrix != null)
            {
                this.stockMatrix = clone.StockMatrix;
            }

            if (clone.CuttingMatrix != null)
            {

                this.cuttingMatrix = clone.CuttingMatrix;
            }

            if (clone.CuttingItems != null)
            {
                cuttingItems = new Dictionary<int, CuttingItemData>();
                foreach (int cutterKey in clone.CuttingItems.Keys)
                {
                    CuttingItemData cutting = clone.CuttingItems[cutterKey];

                    cuttingItems.Add(cutterKey, (CuttingItemData)cutting.Clone());
                }

            }
            if (clone.NestingItems != null)
            {
                // Each level is rebuilt with new dictionaries and lists, so adding to or removing
                // from a layer list on the copy does not change the source's nesting data.
                nestingItems = new Dictionary<int, Dictionary<int, List<NestingItemData>>>();
                foreach (int cutterKey in clone.NestingItems.Keys)
                {
                    nestingItems.Add(cutterKey, new Dictionary<int, List<NestingItemData>>());
                    foreach (int layer in clone.nestingItems[cutterKey].Keys)
                    {
                        nestingItems[cutterKey].Add(layer, new List<NestingItemData>());
                        foreach (NestingItemData nesting in clone.NestingItems[cutterKey][layer])
                        {
                            nestingItems[cutterKey][layer].Add((NestingItemData)nesting.Clone());
                        }
                    }
                }

            }



        }
        public override object Clone()
        {
            return null;
        }

        /// <summary>
        /// Delegates to operator ==, so a null argument gives false for any existing instance.
        /// </summary>
        public bool Equals(CuttingNestingObject other)
        {
            return this == other;
        }

        public override bool Equals(object other)
        {
            // The 'is' test rejects null and other types before the cast runs.
            return other is CuttingNestingObject && this == (CuttingNestingObject)other;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Checks run in this order: nulls, then Parts, CuttingItems and NestingItems, and finally
        /// Stock. Each collection must have the same null state and the same count on both sides,
        /// and every left key must be present on the right; equal counts plus all left keys present
        /// means the key sets are identical. Type and the two matrices are not compared.
        /// </summary>
        public static bool operator ==(CuttingNestingObject left, CuttingNestingObject right)
        {
            // Casting to object makes these reference comparisons instead of recursive calls into
            // this operator.
            if ((object)left == null && (object)right == null)
            {
                return true;
            }

            if ((object)left == null)
            {
                return false;
            }

            if ((object)right == null)
            {
                return false;
            }

            if (left.Parts != null && right.Parts == null || left.Parts == null && right.Parts != null)
            {
                return false;
            }

            if (left.Parts != null && right.Parts != null)
            {
                if (left.Parts.Count != right.Parts.Count)
                {
                    return false;
                }

                foreach (int i in left.Parts.Keys)
                {
                    if (right.Parts.ContainsKey(i))
                    {
                        // Uses whatever equality NestingPartGraphics defines for ==, so that type
                        // decides whether two parts match.
                        if (left.Parts[i] == right.Parts[i])
                        {
                            continue;
                        }

                        return false;
                    }

                    return false;
                }
            }

            if (left.CuttingItems != null && right.CuttingItems == null || left.CuttingItems == null && right.CuttingItems != null)
            {
                return false;
            }

            if (left.CuttingItems != null && right.CuttingItems != null)
            {
                if (left.CuttingItems.Count != right.CuttingItems.Count)
                {
                    return false;
                }

                foreach (int cuttingKey in left.CuttingItems.Keys)
                {
                    if (right.CuttingItems.ContainsKey(cuttingKey))
                    {
                        // As with parts, CuttingItemData's own == decides whether two items match.
                        if (left.CuttingItems[cuttingKey] == right.CuttingItems[cuttingKey])
                        {
                            continue;
                        }

                        return false;
                    }

                    return false;
                }
            }

            if (left.NestingItems != null && right.NestingItems == null || left.NestingItems == null && right.NestingItems != null)
            {
                return false;
            }

            if (left.NestingItems != null && right.NestingItems != null)
            {
                // Two empty nesting maps leave nothing to walk, so this returns the same stock
                // comparison that the end of the method would give.
                if (left.NestingItems.Count == 0 && right.NestingItems.Count == 0)
                {
                    return left.Stock == right.Stock;
                }

                if (left.NestingItems.Count != right.NestingItems.Count)
                {
                    return false;
                }

                foreach (int nestingKey in left.NestingItems.Keys)
                {
                    if (right.NestingItems.ContainsKey(nestingKey))
                    {
                        if (NestingLayersEqual(left.NestingItems[nestingKey], right.NestingItems[nestingKey]))
                        {
                            continue;
                        }

                        return false;
                    }

                    return false;
                }
            }
            return left.Stock == right.Stock;
        }

        public static bool operator !=(CuttingNestingObject left, CuttingNestingObject right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Layer maps match when both are null, or when they have the same layer keys and each pair
        /// of lists is either null on both sides or holds equal items at the same positions
        /// according to object.Equals. Example: the lists [a, b] and [b, a] differ at index 0, so
        /// the result is false even though both lists hold the same items.
        /// </summary>
        private static bool NestingLayersEqual(Dictionary<int, List<NestingItemData>> left, Dictionary<int, List<NestingItemData>> right)
        {
            if (left == null || right == null)
            {
                // When at least one side is null, the result is true only if both sides are null.
                return left == right;
            }

            if (left.Count != right.Count)
            {
                return false;
            }

            foreach (int layer in left.Keys)
            {
                if (!right.ContainsKey(layer))
                {
                    return false;
                }

                List<NestingItemData> leftList = left[layer];
                List<NestingItemData> rightList = right[layer];
                // A null list matches only another null list; a null list never equals an empty
                // one.
                if (leftList == null || rightList == null)
                {
                    if (leftList != rightList)
                    {
                        return false;
                    }

                    continue;
                }

                if (leftList.Count != rightList.Count)
                {
                    return false;
                }

                for (int i = 0; i < leftList.Count; i++)
                {
                    if (!object.Equals(leftList[i], rightList[i]))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        #endregion

    }
}
