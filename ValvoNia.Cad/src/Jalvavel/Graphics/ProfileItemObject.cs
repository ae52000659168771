using System;
using System.Collections.Generic;

namespace Jalvavel.Graphics
{
    /// <summary>
    /// Holds at most one ProfileItemGraphics; equality compares that held item with the
    /// EntityGraphics == operator, not the object itself.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("Type={this.type}, NbEntities={this.Entities.Count}")]
    public class ProfileItemObject :  GraphicsObject, ICloneable, IEquatable<ProfileItemObject>
    {
        #region Attributes
        protected ProfileItemGraphics profileItem;
        #endregion

        #region Properties
        /// <summary>
        /// Builds a fresh list on every read, so adding to or removing from the returned list
        /// leaves the held item unchanged.
        /// </summary>
        public override List<EntityGraphics> Entities
        {
            get
            {
                List<EntityGraphics> entities = new List<EntityGraphics>();
                
                if (this.profileItem != null)
                    entities.Add(this.profileItem);

                return entities;        
            }
        }

        public ProfileItemGraphics ProfileItem
        {
            get
            {
                return this.profileItem;
            }

            set
            {
                this.profileItem = value;
            }
        }
        #endregion

        #region Constructors
        public ProfileItemObject() : base()
        {
            this.type = ObjectType.ProfileItem;

            this.profileItem = null;
        }

        public ProfileItemObject(ProfileItemGraphics profileItem) : this()
        {
            this.profileItem = profileItem;
        }

        /// <summary>
        /// Deep-copies the held item so disposing the copy does not dispose the source's item.
        /// </summary>
        public ProfileItemObject(ProfileItemObject clone) : base(clone)
        {


            if (clone.ProfileItem != null)
                this.profileItem = (ProfileItemGraphics)clone.ProfileItem.Clone();
        }
        #endregion

        #region Virtual Functions
        /// <summary>
        /// Disposes the held item before the base, then clears the field so a second Dispose does
        /// not dispose it again.
        /// </summary>
        public override void Dispose()
        {
            if (this.profileItem != null)
                this.profileItem.Dispose();

            this.profileItem = null; 

            base.Dispose();
        }

        #endregion

        #region Cloneable
        public override object Clone()
        {
            return new ProfileItemObject(this);
        }

        #endregion

        #region Equatable
        public bool Equals(ProfileItemObject other)
        {
            return this == other;
        }

        public override bool Equals(object other)
        {
            return (other is ProfileItemObject) && (this == (ProfileItemObject)other);
        }

        /// <summary>
        /// Equality compares the held items with the EntityGraphics == operator, so the hash is
        /// taken from the held item as well.
        /// </summary>
        public override int GetHashCode()
        {
            return (this.profileItem == null) ? 0 : this.profileItem.GetHashCode();
        }

        #endregion

        #region Operators
        /// <summary>
        /// Both null are equal; one null is not. Otherwise equal when the held items compare equal,
        /// even when they are different instances.
        /// </summary>
        public static bool operator ==(ProfileItemObject left, ProfileItemObject right)
        {
            if (object.ReferenceEquals(left, null) && (object.ReferenceEquals(right, null)))
                return true;

            if (object.ReferenceEquals(left, null))
                return false;

            if (object.ReferenceEquals(right, null))
                return false;

            // Compares with the == operator of EntityGraphics, which looks at the items' binary
            // data; two holders of null items compare equal.
            return left.ProfileItem == right.ProfileItem;
        }

        public static bool operator !=(ProfileItemObject left, ProfileItemObject right)
        {
            return !(left == right); 
        }
        #endregion
    }
}
