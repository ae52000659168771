/*
 * Wraps CAD graphics into two displayable object kinds: a part object holding at most one part
 * graphic, and a bench object holding keyed part, roll and bench graphics plus per-item placement
 * data. Both expose their graphics through Entities, support deep-copy cloning through copy
 * constructors, and define value equality over their graphics rather than over identity. The part
 * object can also push a differential state down to the element data of its solids and solid
 * collections. The bench object returns a per-item transformation matrix, or an identity matrix
 * when the item is unknown.
 */
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Graphics.Metadata;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;

namespace Jalvavel.Graphics
{
    #region PartObject
    /// <summary>
    /// Graphics object that owns a single optional PartGraphics; its equality and hash code depend
    /// only on that part.
    /// </summary>
    [DebuggerDisplay("Type={this.type}, NbEntities={this.Entities.Count}")]
    public sealed class PartObject : GraphicsObject, IPartObject, ICloneable, IEquatable<PartObject>
    {
        #region Fields

        private PartGraphics part;
        #endregion Fields

        #region Properties
        /// <summary>
        /// Builds a new list on every call holding zero or one entry, so adding to or removing from
        /// the returned list never changes the object's part.
        /// </summary>
        public override List<EntityGraphics> Entities
        {
            get
            {
                List<EntityGraphics> items = new List<EntityGraphics>();

                if (this.part != null)
                    items.Add(this.part);

                return items;
            }
        }
        public PartGraphics Part
        {
            get { return this.part; }
        }
        /// <summary>
        /// Returns the same part as Part, typed as EntityGraphics for callers that work on the base
        /// graphics type.
        /// </summary>
        public EntityGraphics PartGraphics
        {
            get { return this.part; }
        }
        #endregion Properties

        #region Constructors
        /// <summary>
        /// Starts with no part; the PartGraphics-taking constructor chains here so the object type
        /// is set before the part is assigned.
        /// </summary>
        public PartObject()
        {
            this.type = ObjectType.Part;
            this.part = null;
        }
        public PartObject(PartGraphics part)
            : this()
        {
            this.part = part;
        }
        /// <summary>
        /// Chains to the base copy constructor, not to the parameterless one, and deep-copies the
        /// part through its Clone so the two objects never share a PartGraphics; a null source part
        /// leaves this part null.
        /// </summary>
        public PartObject(PartObject clone)
            : base(clone)
        {
            if (clone.Part != null)
                this.part = (PartGraphics)clone.Part.Clone();
        }
        #endregion Constructors

        #region Overriden methods
        /// <summary>
        /// Disposes the owned part before clearing the reference, then lets the base class release
        /// its own state.
        /// </summary>
        public override void Dispose()
        {
            if (this.part != null)
                this.part.Dispose();
            this.part = null;

            base.Dispose();
        }
        public override object Clone()
        {
            return new PartObject(this);
        }
        #region Object
        public bool Equals(PartObject other)
        {
            return (this == other);
        }
        public override bool Equals(object other)
        {
            return (other is PartObject) && (this == (PartObject)other);
        }
        /// <summary>
        /// Returns zero when there is no part, otherwise the part's own hash, matching operator ==
        /// which compares only the parts.
        /// </summary>
        public override int GetHashCode()
        {
            return (this.part == null) ? 0 : this.part.GetHashCode();
        }
        #endregion Object
        #endregion Overriden methods               

        #region Operators            
        /// <summary>
        /// Two null references are equal and a single null is unequal; otherwise the result is the
        /// PartGraphics == comparison of the two parts, so its meaning follows that type's
        /// operator.
        /// </summary>
        public static bool operator ==(PartObject left, PartObject right)
        {
            if ((((object)left == null)) && (((object)right == null)))
                return true;
            if ((object)left == null)
                return false;
            if ((object)right == null)
                return false;

            return (left.Part == right.Part);
        }
        public static bool operator !=(PartObject left, PartObject right)
        {
            return !(left == right);
        }
        #endregion Operators

        #region Private properties
        /// <summary>
        /// Pushes a differential state into the element data of every solid and every solid inside
        /// each solid collection of the part, and assumes the part is set because PartGraphics is
        /// dereferenced directly.
        /// </summary>
        protected override void SetDiffentialMetadata(DifferentialType value)
        {
            List<GraphicsItem> solidItems = this.PartGraphics.GetItems(GraphicsDataType.Solid);
            GraphicsItem solidItem;
            ElementData data;

            // The loop guard tolerates GetItems returning null, which skips the solid pass
            // entirely.
            for (int index = 0; ((solidItems != null) && (index < solidItems.Count)); ++index)
            {
                solidItem = solidItems[index];
                data = solidItem.GetSolidData().ElementData;

                // Cannot remove the only existing items
                if ((value != DifferentialType.Removed) && (data.DifferentialType == DifferentialType.Removed))
                {
                    // The Removed item is dropped from the part's GraphicsItems by its
                    // GraphicsType and from the local list, and the index steps back so the entry
                    // that shifted into this slot is visited next; for example, with [A Removed, B
                    // Modified] and value Added, A is removed, the index returns to 0, and B
                    // becomes Added.
                    this.PartGraphics.GraphicsItems.Remove(solidItem.GraphicsType);
                    solidItems.Remove(solidItem);
                    index--;
                }
                else
                {
                    // Reached when value is Removed, which marks every solid Removed, or when the
                    // solid was not already Removed.
                    data.DifferentialType = value;
                }
            }

            List<GraphicsItem> solidCollectionItems = this.PartGraphics.GetItems(GraphicsDataType.SolidCollection);

            if (solidCollectionItems != null)
            {
                foreach (GraphicsItem solidCollectionItem in solidCollectionItems)
                {
                    SolidData solidData;
                    ElementData subData;
                    // Removing from this Solids list with the same index step-back keeps every
                    // remaining solid visited exactly once.
                    List<SolidData> solids = solidCollectionItem.GetSolidCollectionData().Solids;

                    for (int index = 0; index < solids.Count; ++index)
                    {
                        solidData = solids[index];
                        subData = solidData.ElementData;

                        // Cannot remove the only existing items
                        if ((value != DifferentialType.Removed) && (subData.DifferentialType == DifferentialType.Removed))
                        {
                            solids.Remove(solidData);
                            index--;
                        }
                        else
                        {
                            subData.DifferentialType = value;
                        }
                    }
                }
            }
        }
        #endregion Private properties
    }
    #endregion PartObject

    #region BenchObject
    /// <summary>
    /// Graphics object for a bench: three int-keyed graphics dictionaries for parts, rolls and the
    /// bench, each paired with an int-keyed dictionary of BenchItemData that carries the placement
    /// matrix for the same kind of item.
    /// </summary>
    [DebuggerDisplay("Type={this.type}, NbEntities={this.Entities.Count}")]
    public sealed class BenchObject : GraphicsObject, ICloneable, IEquatable<BenchObject>
    {
        #region Fields
        private Dictionary<int, PartGraphics> parts;
        private Dictionary<int, PartGraphics> rolls;
        private Dictionary<int, PartGraphics> bench;
        private Dictionary<int, BenchItemData> partItems;
        private Dictionary<int, BenchItemData> rollItems;
        private Dictionary<int, BenchItemData> benchItems;
        #endregion Fields

        #region Properties
        /// <summary>
        /// Lists part graphics first and then roll graphics, in dictionary enumeration order; the
        /// Bench dictionary is not included, and each call returns a new list.
        /// </summary>
        public override List<EntityGraphics> Entities
        {
            get
            {
                List<EntityGraphics> items = new List<EntityGraphics>();

                if (this.parts != null)
                    foreach (PartGraphics part in this.parts.Values)
                        items.Add(part);

                if (this.rolls != null)
                    foreach (PartGraphics roll in this.rolls.Values)
                        items.Add(roll);

                return items;
            }
        }
        public Dictionary<int, PartGraphics> Parts
        {
            get { return this.parts; }
        }
        public Dictionary<int, PartGraphics> Rolls
        {
            get { return this.rolls; }
        }
        public Dictionary<int, PartGraphics> Bench
        {
            get { return this.bench; }
        }
        public Dictionary<int, BenchItemData> PartItems
        {
            get { return this.partItems; }
        }
        public Dictionary<int, BenchItemData> RollItems
        {
            get { return this.rollItems; }
        }
        public Dictionary<int, BenchItemData> BenchItems
        {
            get { return this.benchItems; }
        }
        #endregion Properties

        #region Constructors
        /// <summary>
        /// Every dictionary starts empty, so the getters of a newly built object never return null.
        /// </summary>
        public BenchObject()
        {
            this.type = ObjectType.Bench;
            this.parts = new Dictionary<int, PartGraphics>();
            this.rolls = new Dictionary<int, PartGraphics>();
            this.bench = new Dictionary<int, PartGraphics>();
            this.partItems = new Dictionary<int, BenchItemData>();
            this.rollItems = new Dictionary<int, BenchItemData>();
            this.benchItems = new Dictionary<int, BenchItemData>();
        }
        /// <summary>
        /// The graphics dictionaries are cloned; the item dictionaries that hold the matrices are
        /// copied with their entries shared.
        /// </summary>
        public BenchObject(BenchObject clone)
            : base(clone)
        {
            // A null source dictionary leaves the copy's dictionary null, because this constructor
            // chains to the base copy constructor and not to the parameterless one that creates
            // the empty dictionaries.
            if (clone.Parts != null)
            {
                this.parts = new Dictionary<int, PartGraphics>();

                foreach (int itemId in clone.Parts.Keys)
                    this.parts.Add(itemId, (PartGraphics)clone.Parts[itemId].Clone());
            }
            if (clone.Rolls != null)
            {
                this.rolls = new Dictionary<int, PartGraphics>();

                foreach (int itemId in clone.Rolls.Keys)
                    this.rolls.Add(itemId, (PartGraphics)clone.Rolls[itemId].Clone());
            }
            if (clone.Bench != null)
            {
                this.bench = new Dictionary<int, PartGraphics>();

                foreach (int itemId in clone.Bench.Keys)
                    this.bench.Add(itemId, (PartGraphics)clone.Bench[itemId].Clone());
            }
            if (clone.PartItems != null)
                this.partItems = new Dictionary<int, BenchItemData>(clone.PartItems);
            if (clone.RollItems != null)
                this.rollItems = new Dictionary<int, BenchItemData>(clone.RollItems);
            if (clone.BenchItems != null)
                this.benchItems = new Dictionary<int, BenchItemData>(clone.BenchItems);
        }
        #endregion Constructors

        #region Overriden methods
        public override object Clone()
        {
            return new BenchObject(this);
        }
        #region Object
        public bool Equals(BenchObject other)
        {
            return (this == other);
        }
        public override bool Equals(object other)
        {
            return (other is BenchObject) && (this == (BenchObject)other);
        }
        /// <summary>
        /// Uses the base hash code, while operator == compares dictionary contents.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        #endregion Object
        #endregion Overriden methods

        #region Operators            
        /// <summary>
        /// Compares Parts, then Rolls, then Bench: each pair must have the same count and the same
        /// keys, and the graphics under each key are compared with the PartGraphics != operator;
        /// the item dictionaries holding matrices are not compared.
        /// </summary>
        public static bool operator ==(BenchObject left, BenchObject right)
        {
            if ((((object)left == null)) && (((object)right == null)))
                return true;
            if ((object)left == null)
                return false;
            if ((object)right == null)
                return false;

            // Parts
            if ((left.Parts == null) && (right.Parts == null))
                return true;
            if (left.Parts == null)
                return false;
            if (right.Parts == null)
                return false;
            if (left.Parts.Count != right.Parts.Count)
                return false;

            int count = 0;
            // For example, left Parts {1: A} and right Parts {2: A} pass the count check, but key
            // 1 is missing on the right, so the result is false.
            foreach (int key in left.Parts.Keys)
            {
                if (right.Parts.ContainsKey(key))
                {
                    if (left.Parts[key] != right.Parts[key])
                        return false;
                }
                else
                    return false;

                count++;
            }

            // Rolls
            if ((left.Rolls == null) && (right.Rolls == null))
                return true;
            if (left.Rolls == null)
                return false;
            if (right.Rolls == null)
                return false;
            if (left.Rolls.Count != right.Rolls.Count)
                return false;

            count = 0;
            foreach (int key in left.Rolls.Keys)
            {
                if (right.Rolls.ContainsKey(key))
                {
                    if (left.Rolls[key] != right.Rolls[key])
                        return false;
                }
                else
                    return false;

                count++;
            }

            // Bench
            if ((left.Bench == null) && (right.Bench == null))
                return true;
            if (left.Bench == null)
                return false;
            if (right.Bench == null)
                return false;
            // Two empty Bench dictionaries end the comparison as equal without walking any keys.
            if ((left.Bench.Count == 0) && (right.Bench.Count == 0))
                return true;
            if (left.Bench.Count != right.Bench.Count)
                return false;

            count = 0;
            foreach (int key in left.Bench.Keys)
            {
                if (right.Bench.ContainsKey(key))
                {
                    if (left.Bench[key] != right.Bench[key])
                        return false;
                }
                else
                    return false;

                count++;
            }

            return true;
        }
        public static bool operator !=(BenchObject left, BenchObject right)
        {
            return !(left == right);
        }
        #endregion Operators

        #region Private properties
        /// <summary>
        /// Drops the references to the three graphics dictionaries without disposing the
        /// PartGraphics they hold; the item dictionaries keep their references.
        /// </summary>
        public override void Dispose()
        {
            this.parts = null;
            this.rolls = null;
            this.bench = null;

            base.Dispose();
        }
        #endregion Private properties

        #region Public methods
        /// <summary>
        /// Returns the stored BenchItemMatrix for this part order; a negative order skips the
        /// lookup, and both that case and a missing key return Matrix.Identity(4), so callers
        /// always receive a matrix.
        /// </summary>
        public ValvoNia.Cad.Geometry.Array.Matrix GetPartTransformation(int itemOrder)
        {
            if (itemOrder > -1)
            {
                if (this.partItems.ContainsKey(itemOrder))
                    return this.partItems[itemOrder].BenchItemMatrix;
            }

            return ValvoNia.Cad.Geometry.Array.Matrix.Identity(4);
        }
        /// <summary>
        /// Same lookup as GetPartTransformation, applied to the roll item dictionary; for example,
        /// order 2 with no roll entry at key 2 yields Matrix.Identity(4).
        /// </summary>
        public ValvoNia.Cad.Geometry.Array.Matrix GetRollTransformation(int itemOrder)
        {
            if (itemOrder > -1)
            {
                if (this.rollItems.ContainsKey(itemOrder))
                    return this.rollItems[itemOrder].BenchItemMatrix;
            }

            return ValvoNia.Cad.Geometry.Array.Matrix.Identity(4);
        }
        /// <summary>
        /// Same lookup applied to the bench item dictionary, with the same identity fallback for a
        /// negative order or an unknown key.
        /// </summary>
        public ValvoNia.Cad.Geometry.Array.Matrix GetBenchTransformation(int itemOrder)
        {
            if (itemOrder > -1)
            {
                if (this.benchItems.ContainsKey(itemOrder))
                    return this.benchItems[itemOrder].BenchItemMatrix;
            }

            return ValvoNia.Cad.Geometry.Array.Matrix.Identity(4);
        }
        #endregion Public methods
    }
    #endregion BenchObject
}
