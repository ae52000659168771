using System;
using Tekla.Structures;
using QuavoRio.Api;
using QuavoRio.Api.Model;

namespace QuavoRio.V2020.Model
{
	/// <summary>
	/// Wraps a native LoadGroup; only colour, direction and group type reach the native object.
	/// </summary>
	[Serializable]
	public class TLoadGroup : TModelObject,ILoadGroup
	{
		// API methods

        private int ct;
        /// <summary>
        /// Backing fields for GroupName, Compatible and Incompatible, which live only in this
        /// wrapper.
        /// </summary>
        private string cu;
        private int cv;
        /// <summary>
        /// Values are mapped by name; a name that is missing from either enum makes the parse
        /// throw.
        /// </summary>
        public virtual QuavoRio.Api.Model.TLoadGroup.Colors Color
		{
			get
			{
				// Reads as black when no native object is held.
				if(obj == null)return QuavoRio.Api.Model.TLoadGroup.Colors.BLACK;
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
				// Kept in this wrapper only, so Insert and Modify never send it to the model.
				return ct;
			}
            set { ct = value; }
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
		public virtual string GroupName
		{
			get
			{
				// Kept in this wrapper only; a group read from the model starts with null here,
				// whatever its name in the model.
				return cu;
			}
            set { cu = value; }
		}
		public virtual QuavoRio.Api.Model.TLoadGroup.LoadGroupType GroupType
		{
			get
			{
				// This default cannot be told apart from a real dead-load group.
				if(obj == null)return QuavoRio.Api.Model.TLoadGroup.LoadGroupType.ACI_DEAD_LOAD;
				return (QuavoRio.Api.Model.TLoadGroup.LoadGroupType)Enum.Parse(typeof(QuavoRio.Api.Model.TLoadGroup.LoadGroupType),Enum.GetName(typeof(QuavoRio.Api.Model.TLoadGroup.LoadGroupType),((global::Tekla.Structures.Model.LoadGroup)obj).GroupType));
			}
			set
			{
				if(obj != null)((global::Tekla.Structures.Model.LoadGroup)obj).GroupType = (global::Tekla.Structures.Model.LoadGroup.LoadGroupType)Enum.Parse(typeof(global::Tekla.Structures.Model.LoadGroup.LoadGroupType),Enum.GetName(typeof(global::Tekla.Structures.Model.LoadGroup.LoadGroupType),value));
			}
		}
		/// <summary>
		/// Like Compatible, this value lives only in the wrapper and is lost on a new wrapper.
		/// </summary>
		public virtual int Incompatible
		{
			get
			{
				return cv;
			}
            set { cv = value; }
        }

		public TLoadGroup( )
		{
			obj = new global::Tekla.Structures.Model.LoadGroup();
		}

		public TLoadGroup( object obj ) : base(obj)
		{
		}

		public override bool Delete()
		{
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
