/*
 * Wraps a PlateNestingGraphics in a cutting-nesting object so it travels with the inherited parts,
 * cutting items, nesting items and stock. The Entities getter exposes the base graphics plus the
 * plate nesting graphic. The copy constructor behind Clone duplicates the plate nesting through
 * its own Clone. The == operator defines value equality, and Equals and != both route through it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Jalvavel.Graphics
{
    /// <summary>
    /// Represents a graphical object that is based on a PlateNestingGraphics and includes
    /// associated cutting, nesting, and stock information.
    /// </summary>
    [DebuggerDisplay("Type={this.type}, NbEntities={this.Entities.Count}")]
    public sealed class PlateNestingObject : CuttingNestingObject, ICloneable, IEquatable<PlateNestingObject>
    {
        /// <summary>
        /// Null unless supplied at construction or copied from a clone; there is no setter, so it
        /// is fixed once the object is built.
        /// </summary>
        private PlateNestingGraphics plateNesting;

        /// <summary>
        /// Get the graphics
        /// </summary>
        public override List<EntityGraphics> Entities
        {
            get
            {
                List<EntityGraphics> entities = base.Entities;

                // The plate nesting graphic, when present, is appended after the entities the base
                // returns, so it comes last; with no plate nesting the base list is returned
                // unchanged.
                if (this.plateNesting != null)
                    entities.Add(this.plateNesting);

                return entities;
            }
        }

        /// <summary>
        /// Gets the plate nesting data associated with this object.
        /// </summary>
        public PlateNestingGraphics PlateNesting => this.plateNesting;

        /// <summary>
        /// Initializes a new instance of the PlateNestingObject class with default values.
        /// </summary>
        public PlateNestingObject()
        {
            // The graphics constructor chains here to get this object type; the copy constructor
            // does not chain here and sets no type itself.
            this.type = ObjectType.PlateNesting;
            this.plateNesting = null;
        }

        /// <summary>
        /// Initializes a new instance of the PlateNestingObject class using the specified plate nesting
        /// graphics.
        /// </summary>
        /// <param name="plateNesting">The PlateNestingGraphics instance that provides the graphical plate nesting configuration.</param>
        public PlateNestingObject(PlateNestingGraphics plateNesting) : this()
        {
            this.plateNesting = plateNesting;
        }

        /// <summary>
        /// Create from a clone
        /// </summary>
        /// <param name="clone">The object to copy.</param>
        public PlateNestingObject(PlateNestingObject clone) : base(clone)
        {
            // A null plate nesting on the source leaves this copy's field null; otherwise the copy
            // gets its own clone rather than sharing the source graphic.
            if (clone.PlateNesting is not null)
                this.plateNesting = (PlateNestingGraphics)clone.PlateNesting.Clone();
        }

        /// <summary>
        /// Built by the copy constructor, so the plate nesting is cloned here and the remaining
        /// state is copied by the base copy constructor.
        /// </summary>
        public override object Clone() => new PlateNestingObject(this);

        public bool Equals(PlateNestingObject other) => this == other;

        /// <summary>
        /// Any argument that is not a PlateNestingObject, including null, is unequal; otherwise the
        /// comparison falls to the == operator.
        /// </summary>
        public override bool Equals(object other) => other is PlateNestingObject && this == (PlateNestingObject)other;

        /// <summary>
        /// The hash comes from the base only; the plate nesting does not contribute to it.
        /// </summary>
        public override int GetHashCode() => base.GetHashCode();

        public static bool operator ==(PlateNestingObject left, PlateNestingObject right)
        {
            // Two nulls are equal and exactly one null is unequal, so the member comparisons below
            // never see a null operand.
            if (left is null && right is null)
                return true;

            if (left is null)
                return false;

            if (right is null)
                return false;

            // Base
            if (!(left.Parts is null && right.Parts is null))
            {
                // Reached only when at least one side is non-null. A single null side makes the
                // objects unequal. Two non-null dictionaries must match in count and in the value
                // stored under each key, compared with !=. For example, keys {1, 2} against {1, 3}
                // pass the count check but fail at key 2.
                if (left.Parts is null && right.Parts is not null)
                    return false;

                if (left.Parts is not null && right.Parts is null)
                    return false;

                if (left.Parts.Count != right.Parts.Count)
                    return false;

                foreach (int key in left.Parts.Keys)
                {
                    if (!right.Parts.ContainsKey(key))
                        return false;

                    if (left.Parts[key] != right.Parts[key])
                        return false;
                }
            }

            // Cutting items
            if (!(left.CuttingItems is null && right.CuttingItems is null))
            {
                // Same rule as for parts: both null counts as equal, otherwise both must hold the
                // same keys with values that compare equal.
                if (left.CuttingItems is null && right.CuttingItems is not null)
                    return false;

                if (left.CuttingItems is not null && right.CuttingItems is null)
                    return false;

                if (left.CuttingItems.Count != right.CuttingItems.Count)
                    return false;

                foreach (int key in left.CuttingItems.Keys)
                {
                    if (!right.CuttingItems.ContainsKey(key))
                        return false;

                    if (left.CuttingItems[key] != right.CuttingItems[key])
                        return false;
                }
            }

            // Nesting items
            if (!(left.NestingItems is null && right.NestingItems is null))
            {
                // Nesting items follow the same key-by-key rule.
                if (left.NestingItems is null && right.NestingItems is not null)
                    return false;

                if (left.NestingItems is not null && right.NestingItems is null)
                    return false;

                if (left.NestingItems.Count != right.NestingItems.Count)
                    return false;

                foreach (int key in left.NestingItems.Keys)
                {
                    if (!right.NestingItems.ContainsKey(key))
                        return false;

                    if (left.NestingItems[key] != right.NestingItems[key])
                        return false;
                }
            }

            // Stock
            if (left.Stock != right.Stock)
                return false;

            // Nesting
            if (left.PlateNesting != right.PlateNesting)
                return false;

            // Reaching here means every dictionary, the stock and the plate nesting matched, the
            // last two compared with their own types' != operators.
            return true;
        }

        /// <summary>
        /// Defined as the negation of == so the two operators cannot disagree.
        /// </summary>
        public static bool operator !=(PlateNestingObject left, PlateNestingObject right) => !(left == right);
    }
}
