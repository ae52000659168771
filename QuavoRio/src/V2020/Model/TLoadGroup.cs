/*
 * Wraps a native Tekla LoadGroup and, unlike most wrappers here, also keeps GroupName, Compatible
 * and Incompatible in its own fields. Each of those setters always stores the value in its field
 * and then writes it to the native object if one is held. Each of those getters reads the native
 * object when one is present and falls back to the field only when obj is null. The enum
 * properties convert between wrapper and native enum types by member name and return a fixed
 * member when obj is null. Delete, Insert, Modify and Select forward to the native object cast to
 * ModelObject.
 */
using System;
using Tekla.Structures;
using QuavoRio.Api;
using QuavoRio.Api.Model;

namespace QuavoRio.V2020.Model
{
	/// <summary>
	/// Wraps a native LoadGroup; its properties are read from and written to the native object.
	/// </summary>
	[Serializable]
	public class TLoadGroup : TModelObject,ILoadGroup
	{
		// API methods

        private int ct;
        /// <summary>
        /// Backing fields for GroupName, Compatible and Incompatible, used when no native object
        /// is held.
        /// </summary>
        private string cu;
        /// <summary>
        /// Written on every Incompatible assignment, even when a native object is held, but read
        /// back only while obj is null.
        /// </summary>
        private int cv;
        public virtual QuavoRio.Api.Model.TLoadGroup.Colors Color
		{
			get
			{
				if(obj == null)return QuavoRio.Api.Model.TLoadGroup.Colors.BLACK;
				// The conversion pairs wrapper and native colors by member name through
				// Enum.GetName and Enum.Parse.
				return (QuavoRio.Api.Model.TLoadGroup.Colors)Enum.Parse(typeof(QuavoRio.Api.Model.TLoadGroup.Colors),Enum.GetName(typeof(QuavoRio.Api.Model.TLoadGroup.Colors),((global::Tekla.Structures.Model.LoadGroup)obj).Color));
			}
			set
			{
				if(obj != null)((global::Tekla.Structures.Model.LoadGroup)obj).Color = (global::Tekla.Structures.Model.LoadGroup.Colors)Enum.Parse(typeof(global::Tekla.Structures.Model.LoadGroup.Colors),Enum.GetName(typeof(global::Tekla.Structures.Model.LoadGroup.Colors),value));
			}
		}
		public virtual int Compatible
		{
			get
			{
				// Kept in this wrapper only when no native object is held.
				if(obj == null)return ct;
				return ((global::Tekla.Structures.Model.LoadGroup)obj).Compatible;
			}
            // Example: with obj null, setting 3 stores ct = 3 and a later read returns 3; with a
            // native object, the 3 also reaches the native Compatible, and later reads come from
            // the native side, so ct can differ from the returned value once the native value
            // changes.
            set { ct = value; if(obj != null)((global::Tekla.Structures.Model.LoadGroup)obj).Compatible = value; }
        }
		public virtual QuavoRio.Api.Model.TLoadGroup.LoadGroupDirection Direction
		{
			get
			{
				if(obj == null)return QuavoRio.Api.Model.TLoadGroup.LoadGroupDirection.DIR_X;
				return (QuavoRio.Api.Model.TLoadGroup.LoadGroupDirection)Enum.Parse(typeof(QuavoRio.Api.Model.TLoadGroup.LoadGroupDirection),Enum.GetName(typeof(QuavoRio.Api.Model.TLoadGroup.LoadGroupDirection),((global::Tekla.Structures.Model.LoadGroup)obj).Direction));
			}
			set
			{
				if(obj != null)((global::Tekla.Structures.Model.LoadGroup)obj).Direction = (global::Tekla.Structures.Model.LoadGroup.LoadGroupDirection)Enum.Parse(typeof(global::Tekla.Structures.Model.LoadGroup.LoadGroupDirection),Enum.GetName(typeof(global::Tekla.Structures.Model.LoadGroup.LoadGroupDirection),value));
			}
		}
		/// <summary>
		/// With obj null and no earlier assignment this returns null from cu, not string.Empty as
		/// the other string properties in these wrappers do.
		/// </summary>
		public virtual string GroupName
		{
			get
			{
				// Kept in this wrapper only when no native object is held.
				if(obj == null)return cu;
				return ((global::Tekla.Structures.Model.LoadGroup)obj).GroupName;
			}
            set { cu = value; if(obj != null)((global::Tekla.Structures.Model.LoadGroup)obj).GroupName = value; }
		}
		public virtual QuavoRio.Api.Model.TLoadGroup.LoadGroupType GroupType
		{
			get
			{
				// The value is converted by member name, as for Color.
				if(obj == null)return QuavoRio.Api.Model.TLoadGroup.LoadGroupType.ACI_DEAD_LOAD;
				return (QuavoRio.Api.Model.TLoadGroup.LoadGroupType)Enum.Parse(typeof(QuavoRio.Api.Model.TLoadGroup.LoadGroupType),Enum.GetName(typeof(QuavoRio.Api.Model.TLoadGroup.LoadGroupType),((global::Tekla.Structures.Model.LoadGroup)obj).GroupType));
			}
			set
			{
				if(obj != null)((global::Tekla.Structures.Model.LoadGroup)obj).GroupType = (global::Tekla.Structures.Model.LoadGroup.LoadGroupType)Enum.Parse(typeof(global::Tekla.Structures.Model.LoadGroup.LoadGroupType),Enum.GetName(typeof(global::Tekla.Structures.Model.LoadGroup.LoadGroupType),value));
			}
		}
		/// <summary>
		/// Like Compatible, this value is kept in the wrapper only when no native object is held.
		/// </summary>
		public virtual int Incompatible
		{
			get
			{
				if(obj == null)return cv;
				return ((global::Tekla.Structures.Model.LoadGroup)obj).Incompatible;
			}
            set { cv = value; if(obj != null)((global::Tekla.Structures.Model.LoadGroup)obj).Incompatible = value; }
        }

		/// <summary>
		/// Creates a fresh native LoadGroup, so the fields start at 0, null and 0 but are not read
		/// while this native object is held.
		/// </summary>
		public TLoadGroup( )
		{
			obj = new global::Tekla.Structures.Model.LoadGroup();
		}

		public TLoadGroup( object obj ) : base(obj)
		{
		}

		public override bool Delete()
		{
			// The intermediate cast requires obj to be a native LoadGroup; the other model
			// operations below use the same cast chain.
			return ((global::Tekla.Structures.Model.ModelObject)(global::Tekla.Structures.Model.LoadGroup)obj).Delete();
		}

		public override bool Insert()
		{
			return ((global::Tekla.Structures.Model.ModelObject)(global::Tekla.Structures.Model.LoadGroup)obj).Insert();
		}

		public override bool Modify()
		{
			return ((global::Tekla.Structures.Model.ModelObject)(global::Tekla.Structures.Model.LoadGroup)obj).Modify();
		}

		public override bool Select()
		{
			return ((global::Tekla.Structures.Model.ModelObject)(global::Tekla.Structures.Model.LoadGroup)obj).Select();
		}
	}
}
