/*
 * Wraps a library Connection and forwards insert, modify, select and delete to it, along with the
 * primary and secondary objects the connection joins. Properties read through to the wrapped
 * object and return fixed defaults when none is wrapped, and setters then do nothing. Enum
 * properties are converted between the Api enums and the library enums.
 */
using System;
using System.Collections;

namespace QuavoRio.V2021.Model
{
	[Serializable]
	public class TConnection : TBaseComponent, Api.Model.IConnection
	{
		public TConnection() { obj = new global::Tekla.Structures.Model.Connection(); }
		public TConnection(object obj) : base(obj) { }
		public override bool Delete()
		{
			return ((global::Tekla.Structures.Model.Connection)obj).Delete();
		}
		/// <summary>
		/// The result is always a plain TModelObject wrapper, whatever concrete type the primary
		/// object has.
		/// </summary>
		public virtual Api.Model.IModelObject GetPrimaryObject()
		{
			return new TModelObject(((global::Tekla.Structures.Model.Connection)obj).GetPrimaryObject());
		}
		/// <summary>
		/// Returns the library list as it is, so its items are library objects, not the
		/// TModelObject wrappers that SetSecondaryObjects takes.
		/// </summary>
		public virtual ArrayList GetSecondaryObjects()
		{
			return ((global::Tekla.Structures.Model.Connection)obj).GetSecondaryObjects();
		}
		public override bool Insert()
		{
			return ((global::Tekla.Structures.Model.Connection)obj).Insert();
		}
		public override bool Modify()
		{
			return ((global::Tekla.Structures.Model.Connection)obj).Modify();
		}
		public override bool Select()
		{
			return ((global::Tekla.Structures.Model.Connection)obj).Select();
		}
		/// <summary>
		/// The argument's Obj must be a library ModelObject, and a null argument throws before the
		/// connection is reached.
		/// </summary>
		public virtual bool SetPrimaryObject(Api.Model.IModelObject M)
		{
			return ((global::Tekla.Structures.Model.Connection)obj).SetPrimaryObject((global::Tekla.Structures.Model.ModelObject)M.Obj);
		}
		public virtual bool SetSecondaryObject(Api.Model.IModelObject M)
		{
			return ((global::Tekla.Structures.Model.Connection)obj).SetSecondaryObject((global::Tekla.Structures.Model.ModelObject)M.Obj);
		}
		/// <summary>
		/// Each element must be a TModelObject or a subclass of it. The elements are unwrapped into
		/// a new list before being handed to the connection.
		/// </summary>
		public virtual bool SetSecondaryObjects(ArrayList Secondaries)
		{
			ArrayList alist = new ArrayList();
			foreach (TModelObject O in Secondaries) alist.Add((global::Tekla.Structures.Model.ModelObject)O.Obj);
			return ((global::Tekla.Structures.Model.Connection)obj).SetSecondaryObjects(alist);
		}
		/// <summary>
		/// identifier for the automatic direction calculation method to be used
		/// </summary>
		public virtual Api.AutoDirectionTypeEnum AutoDirectionType
		{
			get
			{
				// Enum.GetName looks up the source value's number among the target enum's members,
				// and Enum.Parse turns that name back into a member, so the conversion keeps the
				// numeric value. For example, a library value numbered 2 becomes whichever Api
				// member is numbered 2, and if the target defines no such number GetName returns
				// null and Parse throws ArgumentNullException.
				return ((obj == null) ? Api.AutoDirectionTypeEnum.AUTODIR_BASIC : (Api.AutoDirectionTypeEnum)Enum.Parse(typeof(Api.AutoDirectionTypeEnum), Enum.GetName(typeof(Api.AutoDirectionTypeEnum), ((global::Tekla.Structures.Model.Connection)obj).AutoDirectionType)));
			}
			set
			{
				if (obj != null) ((global::Tekla.Structures.Model.Connection)obj).AutoDirectionType = (global::Tekla.Structures.AutoDirectionTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.AutoDirectionTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.AutoDirectionTypeEnum), value));
			}
		}
		/// <summary>
		/// class
		/// </summary>
		public virtual int Class
		{
			get
			{
				return ((obj == null) ? 0 : ((global::Tekla.Structures.Model.Connection)obj).Class);
			}
			set
			{
				if (obj != null) ((global::Tekla.Structures.Model.Connection)obj).Class = value;
			}
		}
		/// <summary>
		/// Catalogue code
		/// </summary>
		public virtual string Code
		{
			// Reads as an empty string, not null, when no connection is wrapped.
			get
			{
				return ((obj == null) ? string.Empty : ((global::Tekla.Structures.Model.Connection)obj).Code);
			}
			set
			{
				if (obj != null) ((global::Tekla.Structures.Model.Connection)obj).Code = value;
			}
		}
		/// <summary>
		/// target position for the Connection components
		/// </summary>
		public virtual Api.PositionTypeEnum PositionType
		{
			get
			{
				return ((obj == null) ? Api.PositionTypeEnum.MIDDLE_PLANE : (Api.PositionTypeEnum)Enum.Parse(typeof(Api.PositionTypeEnum), Enum.GetName(typeof(Api.PositionTypeEnum), ((global::Tekla.Structures.Model.Connection)obj).PositionType)));
			}
			set
			{
				if (obj != null) ((global::Tekla.Structures.Model.Connection)obj).PositionType = (global::Tekla.Structures.PositionTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.PositionTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.PositionTypeEnum), value));
			}
		}
		/// <summary>
		/// status of the connection (inserted or not etc)
		/// </summary>
		public virtual Api.ConnectionStatusEnum Status
		{
			// Read-only. It gives STATUS_UNKNOWN when no connection is wrapped, and otherwise
			// converts by number as AutoDirectionType does.
			get
			{
				return ((obj == null) ? Api.ConnectionStatusEnum.STATUS_UNKNOWN : (Api.ConnectionStatusEnum)Enum.Parse(typeof(Api.ConnectionStatusEnum), Enum.GetName(typeof(Api.ConnectionStatusEnum), ((global::Tekla.Structures.Model.Connection)obj).Status)));
			}
		}
		/// <summary>
		/// an UpVector is a vector that points towards the top of the component when inserted
		/// (if it is drawn on a horizontal plane)
		/// </summary>
		public virtual Api.Geometry3d.IVector UpVector
		{
			get
			{
				// Each read wraps the library vector in a new TVector. Assigning null throws when
				// a connection is wrapped, because value.Obj is dereferenced.
				return ((obj == null) ? null : new Geometry3d.TVector(((global::Tekla.Structures.Model.Connection)obj).UpVector));
			}
			set
			{
				if (obj != null) ((global::Tekla.Structures.Model.Connection)obj).UpVector = (global::Tekla.Structures.Geometry3d.Vector)value.Obj;
			}
		}
	}
}
