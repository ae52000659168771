/*
 * Wraps at most one DSTV part graphics entity as a graphics object of type Part, exposing it
 * through several part interfaces. Equality, hashing and the entity list all go by the wrapped
 * part rather than by the wrapper. Cloning goes through the copy constructor, which duplicates the
 * wrapped part through that part's own Clone.
 */
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using Jalvavel.Graphics;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Jalvavel.Graphics
{
    [DebuggerDisplay("Type={this.type}, NbEntities={this.Entities.Count}")]
    public sealed class DstvPartObject : GraphicsObject,
        IExtrudedPartObject, IPartObject, IEquatable<DstvPartObject>, ICloneable
    {
        #region Constructors
        /// <summary>
        /// Starts with no part, so Entities is empty and the hash is 0 until a part is supplied.
        /// </summary>
        public DstvPartObject()
        {
            type = ObjectType.Part;
            dstvPart = null;
        }

        public DstvPartObject(DstvPartGraphics part)
            : this()
        {
            dstvPart = part;
        }

        /// <summary>
        /// Chains to the base copy constructor rather than this(); a source with no part leaves the
        /// copy's part at its default null.
        /// </summary>
        public DstvPartObject(DstvPartObject clone)
            : base(clone)
        {
            if (clone.Part != null)
                dstvPart = (DstvPartGraphics)clone.Part.Clone();
        }
        #endregion

        #region Methods

        #region ICloneable Members
        public override object Clone()
        {
            return new DstvPartObject(this);
        }
        #endregion

        #region Overrides (public)

        public bool Equals(DstvPartObject other)
        {
            return this == other;
        }
        public override bool Equals(object other)
        {
            return other is DstvPartObject ? this == ((DstvPartObject)other) : false;
        }
        public override int GetHashCode()
        {
            // The hash comes from the wrapped part, matching equality; wrappers with no part share a hash.
            return dstvPart == null ? 0 : dstvPart.GetHashCode();
        }
        #endregion

        #region Operators
        /// <summary>
        /// Both null gives true and one null gives false; otherwise the parts are cast to
        /// EntityGraphics so that type's == decides, so two wrappers holding the same part are
        /// equal.
        /// </summary>
        public static bool operator ==(DstvPartObject left, DstvPartObject right)
        {
            if ((object)left == null && (object)right == null)
                return true;

            if ((object)left == null)
                return false;
            if ((object)right == null)
                return false;

            return ((EntityGraphics)left.Part == (EntityGraphics)right.Part);
        }
        public static bool operator !=(DstvPartObject left, DstvPartObject right)
        {
            return !(left == right);
        }
        #endregion

        #endregion

        #region Overrides

        DstvPartGraphics dstvPart;
        /// <summary>
        /// Builds a new list on each read, holding zero or one entry, so changes to the returned
        /// list do not alter this object.
        /// </summary>
        public override List<EntityGraphics> Entities { get { List<EntityGraphics> entities = new List<EntityGraphics>(); if (dstvPart != null) entities.Add(dstvPart); return entities; } }

        public DstvPartGraphics Part { get { return dstvPart; } }

        /// <summary>
        /// Returns the same wrapped part as Part and ExtrudedPartGraphics, typed for the other
        /// interfaces.
        /// </summary>
        public EntityGraphics PartGraphics { get { return dstvPart; } }
        public IExtrudedPartEntity ExtrudedPartGraphics { get { return dstvPart; } }
        #endregion
    }
}
