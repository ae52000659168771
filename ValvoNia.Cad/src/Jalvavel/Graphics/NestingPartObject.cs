using Jalvavel.Graphics;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Jalvavel.Graphics
{
    /// <summary>Class containing the graphics data</summary>
    [DebuggerDisplay("Type={this.type}, NbEntities={this.Entities.Count}")]
    public sealed class NestingPartObject : GraphicsObject, IEquatable<NestingPartObject>
    {
        #region private fields

        /// <summary>Graphics of the grouping part</summary>
        private NestingPartGraphics part;

        #endregion

        #region Properties

        /// <summary>List of entities</summary>
        /// <value><see cref="GraphicsParameters"/></value>
        public override List<EntityGraphics> Entities
        {
            get
            {
                // A new list is built on every read, so adding to or removing from the returned
                // list never changes this object; it holds zero or one entity.
                var list = new List<EntityGraphics>();

                // Part
                if (this.part != null)
                {
                    list.Add(this.part);
                }

                return list;
            }
        }

        /// <summary>Gets Grouping part graphics</summary>
        public NestingPartGraphics Part
        {
            get
            {
                return this.part;
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Default constructor of the <see cref="NestingPartObject"/> class
        /// </summary>
        public NestingPartObject() : base()
        {
            this.type = ObjectType.NestingPart;
            // A null part makes Entities empty, so IsEmpty returns true and ComputeBinaries does
            // nothing.
            this.part = null;
        }

        /// <summary>Constructor of the <see cref="NestingPartObject"/> class</summary>
        /// <param name="part">Grouping part graphics</param>
        public NestingPartObject(NestingPartGraphics part) : this()
        {
            // The graphics are stored by reference, not copied; the caller and this object share
            // the same instance.
            this.part = part;
        }

        /// <summary>
        /// Copy constructor of the <see cref="NestingPartObject"/> class
        /// </summary>
        /// <param name="clone">The clone to copy</param>
        public NestingPartObject(NestingPartObject clone) : base(clone)
        {
            // A source with no part leaves this copy's part null, as the default constructor set
            // it.
            if (clone.Part != null)
            {
                // Cloned so the copy can be changed without touching the source's part graphics.
                this.part = (NestingPartGraphics)clone.Part.Clone();
            }
        }

        #endregion Constructor

        #region Public methods

        /// <summary>Creates a deep copy of this instance.</summary>
        /// <returns>Deep copy of the current instance</returns>
        public override object Clone()
        {
            return new NestingPartObject(this);
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="other">The object to compare with the current object.</param>
        /// <returns>
        /// <c>true</c> if the specified object  is equal to the current object;
        /// otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(NestingPartObject other)
        {
            // Delegates to operator ==, so two objects with the same part instance are equal and a
            // null argument is handled there.
            return this == other;
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="other">The object to compare with the current object.</param>
        /// <returns>
        /// <c>true</c> if the specified object  is equal to the current object;
        /// otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object other)
        {
            // A null or any other type gives false before the cast, so the cast never fails.
            return other is NestingPartObject && this == (NestingPartObject)other;
        }

        /// <summary>Serves as a hash function for a particular type.</summary>
        /// <returns>A hash code for the current <see cref="Object" />.</returns>
        public override int GetHashCode()
        {
            // Equality compares parts, so the hash is taken from the part as well.
            return (this.part == null) ? 0 : this.part.GetHashCode();
        }

        #endregion Public methods

        #region operators

        /// <summary>Implements the operator ==.</summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        /// <returns>
        /// The result of the operator.
        /// </returns>
        public static bool operator ==(NestingPartObject left, NestingPartObject right)
        {
            // Two null references count as equal; the checks below then ensure neither side is
            // null before Part is read.
            if (object.ReferenceEquals(left, null) && object.ReferenceEquals(right, null))
            {
                return true;
            }

            if (object.ReferenceEquals(left, null))
            {
                return false;
            }

            if (object.ReferenceEquals(right, null))
            {
                return false;
            }

            // Uses NestingPartGraphics's own == on the parts; a cloned object's part is a separate
            // instance, so it can compare unequal to its source unless that operator compares
            // content.
            return left.Part == right.Part;
        }

        /// <summary>Implements the operator !=.</summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        /// <returns>
        /// The result of the operator.
        /// </returns>
        public static bool operator !=(NestingPartObject left, NestingPartObject right)
        {
            // Defined through == so the two operators always give opposite results.
            return !(left == right);
        }

        #endregion operators
    }
}
