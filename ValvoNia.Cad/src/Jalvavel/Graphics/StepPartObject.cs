/*
 * A graphics object of kind Part that holds at most one StepPartGraphics. Entities builds a fresh
 * list on each call, holding the part when one is set. Cloning copies the part through its own
 * Clone. Equals, == and != all reduce to comparing the Part values with ==, and GetHashCode
 * follows the same value, so two objects with no part are equal.
 */
using System;
using System.Collections.Generic;

namespace Jalvavel.Graphics
{
    [System.Diagnostics.DebuggerDisplay("Type={this.type}, NbEntities={this.Entities.Count}")]
    public sealed class StepPartObject : GraphicsObject, IPartObject, ICloneable, IEquatable<StepPartObject>
    {
        private StepPartGraphics part;

        #region FIELDS **********************************************************
        public StepPartGraphics Part
        {
            get { return part; }
        }

        public override List<EntityGraphics> Entities
        {
            get
            {
                // A new list is built on every call, so adding to or removing from the returned
                // list never changes the part this object holds.
                List<EntityGraphics> entities = new List<EntityGraphics>();

                if (part != null)
                    entities.Add(part);

                return entities;
            }
        }

        public EntityGraphics PartGraphics
        {
            get { return part; }
        }
        #endregion FIELDS

        #region INIT ************************************************************
        public StepPartObject()
            : base()
        {
            type = ObjectType.Part;
            // The part is null until it is set by the other constructors.
            this.part = null;
        }

        /// <summary>
        /// Chaining to this() keeps the object type set to Part before the given part is stored.
        /// </summary>
        public StepPartObject(StepPartGraphics part)
            : this()
        {
            this.part = part;
        }

        public StepPartObject(StepPartObject clone)
            : base(clone)
        {
            // When the source has no part, part keeps its default of null, so a clone of an empty
            // object is empty too.
            if (clone.Part != null)
                part = (StepPartGraphics)clone.Part.Clone();
        }
        #endregion INIT

        #region METHODS ********************************************************
        public override object Clone()
        {
            return new StepPartObject(this);
        }

        public bool Equals(StepPartObject other)
        {
            // The operator handles null, so Equals(null) on an instance returns false.
            return (this == other);
        }

        public override bool Equals(object other)
        {
            return (other is StepPartObject && (this == (StepPartObject)other));
        }

        /// <summary>
        /// Equality is based on Part, so the hash is taken from Part as well; two equal objects
        /// hash alike and can be used as dictionary keys.
        /// </summary>
        public override int GetHashCode()
        {
            return (part == null) ? 0 : part.GetHashCode();
        }
        #endregion METHODS

        #region OPERATORS *******************************************************
        public static bool operator ==(StepPartObject left, StepPartObject right)
        {
            // The casts to object force reference checks; comparing the operands directly would
            // call this operator again and recurse.
            if ((object)left == null && (object)right == null)
                return true;

            if ((object)left == null)
                return false;

            if ((object)right == null)
                return false;

            // Two non-null objects are equal when their parts compare equal, for example two
            // objects built from the same StepPartGraphics instance.
            return (left.Part == right.Part);
        }

        public static bool operator !=(StepPartObject left, StepPartObject right)
        {
            return !(left == right);
        }
        #endregion OPERATORS
    }
}
