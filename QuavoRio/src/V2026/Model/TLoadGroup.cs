/*
 * Keeps a native LoadGroup in obj and gives three of its properties, Compatible, Incompatible and
 * GroupName, a private copy as well: their setters always store into the field and also forward
 * when a native object is present, while their getters read the native object when present and the
 * field otherwise. The three enum properties have no backing field, so while obj is null they
 * return fixed defaults and their setters discard the value. Delete, Insert, Modify and Select
 * forward without a null check.
 */
using System;
using QuavoRio.Api.Model;

namespace QuavoRio.V2026.Model
{
    /// <summary>
    /// Wraps a native LoadGroup. Its properties pass through to it.
    /// </summary>
    [Serializable()]
    public class TLoadGroup : TModelObject, ILoadGroup
    {
        #region Fields
        /// <summary>
        /// These fields hold the values only while no native LoadGroup is wrapped.
        /// </summary>
        private int compatible; int incompatible; string groupName;
        #endregion
        #region Properties
        /// <summary>
        /// While obj is null this returns BLACK whatever was assigned, because the setter has
        /// nowhere to store the value; conversion between the two Colors enums goes through
        /// Enum.GetName and Enum.Parse rather than a cast.
        /// </summary>
        public virtual global::QuavoRio.Api.Model.TLoadGroup.Colors Color 
        { 
            get 
            {
                if (null == obj) return global::QuavoRio.Api.Model.TLoadGroup.Colors.BLACK;
                global::Tekla.Structures.Model.LoadGroup o = (global::Tekla.Structures.Model.LoadGroup)obj;
                return (global::QuavoRio.Api.Model.TLoadGroup.Colors)System.Enum.Parse(typeof(global::QuavoRio.Api.Model.TLoadGroup.Colors),
                    System.Enum.GetName(typeof(global::QuavoRio.Api.Model.TLoadGroup.Colors), o.Color));
            } 
            set 
            {
                if (null == obj) return;
                global::Tekla.Structures.Model.LoadGroup o = (global::Tekla.Structures.Model.LoadGroup)obj;
                o.Color = (global::Tekla.Structures.Model.LoadGroup.Colors)System.Enum.Parse(typeof(global::Tekla.Structures.Model.LoadGroup.Colors),
                    System.Enum.GetName(typeof(global::Tekla.Structures.Model.LoadGroup.Colors), value));
            } 
        }
		/// <summary>
		/// Worked case with obj null: setting Compatible to 3 stores 3 in the field and reading
		/// returns 3. With a native object the field is still updated, but the getter reads the
		/// native value, so the field only matters while obj is null.
		/// </summary>
		public virtual int Compatible { get { return obj == null ? compatible : ((global::Tekla.Structures.Model.LoadGroup)obj).Compatible; } set { compatible = value; if (obj != null) ((global::Tekla.Structures.Model.LoadGroup)obj).Compatible = value; } }

        /// <summary>
        /// Defaults to DIR_X while obj is null, and assignments are dropped then, as with Color.
        /// </summary>
        public virtual global::QuavoRio.Api.Model.TLoadGroup.LoadGroupDirection Direction 
        { 
            get 
            {
                if (null == obj) return global::QuavoRio.Api.Model.TLoadGroup.LoadGroupDirection.DIR_X;
                global::Tekla.Structures.Model.LoadGroup o = (global::Tekla.Structures.Model.LoadGroup)obj;
                return (global::QuavoRio.Api.Model.TLoadGroup.LoadGroupDirection)System.Enum.Parse(typeof(global::QuavoRio.Api.Model.TLoadGroup.LoadGroupDirection),
                    System.Enum.GetName(typeof(global::QuavoRio.Api.Model.TLoadGroup.LoadGroupDirection), o.Direction));
            } 
            set 
            {
                if (null == obj) return;
                global::Tekla.Structures.Model.LoadGroup o = (global::Tekla.Structures.Model.LoadGroup)obj;
                o.Direction = (global::Tekla.Structures.Model.LoadGroup.LoadGroupDirection)System.Enum.Parse(typeof(global::Tekla.Structures.Model.LoadGroup.LoadGroupDirection),
                    System.Enum.GetName(typeof(global::Tekla.Structures.Model.LoadGroup.LoadGroupDirection), value));
            } 
        }
        /// <summary>
        /// Same field-plus-forward pattern as Compatible; with obj null and nothing assigned yet
        /// the getter returns null, since the string field starts unset.
        /// </summary>
        public virtual string GroupName { get { return obj == null ? groupName : ((global::Tekla.Structures.Model.LoadGroup)obj).GroupName; } set { groupName = value; if (obj != null) ((global::Tekla.Structures.Model.LoadGroup)obj).GroupName = value; } }

        /// <summary>
        /// Defaults to ACI_DEAD_LOAD without a native object and uses the same GetName and Parse
        /// conversion as Color.
        /// </summary>
        public virtual global::QuavoRio.Api.Model.TLoadGroup.LoadGroupType GroupType 
        { 
            get 
            {
                if (null == obj) return global::QuavoRio.Api.Model.TLoadGroup.LoadGroupType.ACI_DEAD_LOAD;
                global::Tekla.Structures.Model.LoadGroup o = (global::Tekla.Structures.Model.LoadGroup)obj;
                return (global::QuavoRio.Api.Model.TLoadGroup.LoadGroupType)System.Enum.Parse(typeof(global::QuavoRio.Api.Model.TLoadGroup.LoadGroupType),
                    System.Enum.GetName(typeof(global::QuavoRio.Api.Model.TLoadGroup.LoadGroupType), o.GroupType));
            } 
            set 
            {
                if (null == obj) return;
                global::Tekla.Structures.Model.LoadGroup o = (global::Tekla.Structures.Model.LoadGroup)obj;
                o.GroupType = (global::Tekla.Structures.Model.LoadGroup.LoadGroupType)System.Enum.Parse(typeof(global::Tekla.Structures.Model.LoadGroup.LoadGroupType), 
                    System.Enum.GetName(typeof(global::Tekla.Structures.Model.LoadGroup.LoadGroupType), value));
            }
        }
		/// <summary>
		/// Follows the Compatible pattern with its own field.
		/// </summary>
		public virtual int Incompatible { get { return obj == null ? incompatible : ((global::Tekla.Structures.Model.LoadGroup)obj).Incompatible; } set { incompatible = value; if (obj != null) ((global::Tekla.Structures.Model.LoadGroup)obj).Incompatible = value; } }
        #endregion
        /// <summary>
        /// The default constructor creates a native LoadGroup, so after it the properties always go
        /// to the native object.
        /// </summary>
        public TLoadGroup() { this.obj = new global::Tekla.Structures.Model.LoadGroup(); }
        public TLoadGroup(object obj) : base(obj){}
        public override bool Delete() { return ((global::Tekla.Structures.Model.LoadGroup)obj).Delete(); }
        public override bool Insert() { return ((global::Tekla.Structures.Model.LoadGroup)obj).Insert(); }
        public override bool Modify() { return ((global::Tekla.Structures.Model.LoadGroup)obj).Modify(); }
        public override bool Select() { return ((global::Tekla.Structures.Model.LoadGroup)obj).Select(); }
    }
}
