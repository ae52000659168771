/*
 * Wraps one DxfPartGraphics as a graphics object of the Part type, exposing it under three typed
 * properties and as an entity list of zero or one element. The copy constructor deep-clones the
 * wrapped graphics. Equality and hashing both defer to those graphics, so two objects are equal
 * exactly when their graphics compare equal under the EntityGraphics operator.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Jalvavel.Graphics
{
    /// <summary>
    /// The complete DXF part : DXF name + polylines in it
    /// </summary>
    [DebuggerDisplay("Type={this.type}, NbEntities={this.Entities.Count}")]
    public sealed class DxfPartObject : GraphicsObject, IExtrudedPartObject, IPartObject, ICloneable, IEquatable<DxfPartObject>
    {
        #region Fields

        private DxfPartGraphics partGraphics;

        /// <summary>
        /// A new list is built on each call, holding the wrapped graphics or nothing when none is
        /// set, so adding to or removing from the returned list never changes this object.
        /// </summary>
        public override List<EntityGraphics> Entities
        {
            get
            {
                List<EntityGraphics> l = new List<EntityGraphics>();
                if (partGraphics != null) l.Add(partGraphics);
                return l;
            }
        }

        /// <summary>
        /// Part, PartGraphics and ExtrudedPartGraphics all return this same field, each typed
        /// differently.
        /// </summary>
        public DxfPartGraphics Part
        {
            get { return partGraphics; }
        }

        public EntityGraphics PartGraphics
        {
            get { return partGraphics; }
        }

        public IExtrudedPartEntity ExtrudedPartGraphics
        {
            get { return partGraphics; }
        }

        #endregion Fields

        #region Constructors

        public DxfPartObject()
        {

            type = ObjectType.Part;

            partGraphics = null;
        }

        public DxfPartObject(DxfPartGraphics part) : this()
        {
            partGraphics = part;
        }

        public DxfPartObject(DxfPartObject clone)
            : base(clone)
        {
            // The graphics are cloned and cast back, so the copy and its source share no graphics
            // instance; a null Part leaves the field at its null default.
            if (clone.Part != null) partGraphics = (DxfPartGraphics)clone.Part.Clone();
        }

        #endregion Constructors

        #region Methods

        public override object Clone()
        {
            return new DxfPartObject(this);
        }

        public bool Equals(DxfPartObject other)
        {
            return this == other;
        }

        public override bool Equals(object other)
        {
            return other is DxfPartObject && this == (DxfPartObject)other;
        }

        public override int GetHashCode()
        {
            // Hash comes from the graphics compared by ==, so equal parts hash alike.
            return (partGraphics == null) ? 0 : partGraphics.GetHashCode();
        }

        public static bool operator ==(DxfPartObject left, DxfPartObject right)
        {
            if ((object)left == null && (object)right == null) return true;
            if ((object)left == null) return false;
            if ((object)right == null) return false;

            // Compares the wrapped graphics with the EntityGraphics operator, so two objects
            // without graphics are equal, and one with graphics never equals one without.
            return left.Part == right.Part;
        }

        public static bool operator !=(DxfPartObject left, DxfPartObject right)
        {
            return !(left == right);
        }

        #endregion Methods
    }
}
