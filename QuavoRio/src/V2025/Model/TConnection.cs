/*
 * Wraps a Tekla Connection, exposing its settings as QuavoRio properties and forwarding model
 * operations and primary and secondary object handling to it. Enum properties are translated
 * between the QuavoRio and Tekla enums by underlying number through Enum.GetName and Enum.Parse.
 * Every property read returns a fixed fallback when obj is null, and writes are then dropped,
 * while the methods cast obj without a null check. Secondary objects are handled asymmetrically:
 * GetSecondaryObjects returns the Tekla list as is, while SetSecondaryObjects expects TModelObject
 * wrappers.
 */
using global::QuavoRio.Api.Model;
using global::Tekla.Structures.Model;
using global::Tekla.Structures.Model.UI;
using Newtonsoft.Json;
using QuavoRio.V2025.Model;
using System;
using System.Collections;

namespace QuavoRio.V2025.Model
{
	[Serializable]
	public class TConnection : TBaseComponent, IConnection
	{
		public virtual global::QuavoRio.Api.AutoDirectionTypeEnum AutoDirectionType
		{
			get
			{
				if (obj == null)
				{
					return global::QuavoRio.Api.AutoDirectionTypeEnum.AUTODIR_BASIC;
				}
				// If the Tekla value's number has no member in the QuavoRio enum, GetName returns
				// null and Parse then throws ArgumentNullException.
				return (global::QuavoRio.Api.AutoDirectionTypeEnum)Enum.Parse(
					typeof(global::QuavoRio.Api.AutoDirectionTypeEnum),
					Enum.GetName(typeof(global::QuavoRio.Api.AutoDirectionTypeEnum), ((global::Tekla.Structures.Model.Connection)obj).AutoDirectionType));
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.Connection)obj).AutoDirectionType = (global::Tekla.Structures.AutoDirectionTypeEnum)Enum.Parse(
						typeof(global::Tekla.Structures.AutoDirectionTypeEnum),
						Enum.GetName(typeof(global::Tekla.Structures.AutoDirectionTypeEnum), value));
				}
			}
		}

		public virtual int Class
		{
			get
			{
				if (obj == null)
				{
					return 0;
				}
				return ((global::Tekla.Structures.Model.Connection)obj).Class;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.Connection)obj).Class = value;
				}
			}
		}

		public virtual string Code
		{
			get
			{
				if (obj == null)
				{
					// An empty wrapper reports an empty code rather than null, so callers can
					// compare it without a null check.
					return string.Empty;
				}
				return ((global::Tekla.Structures.Model.Connection)obj).Code;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.Connection)obj).Code = value;
				}
			}
		}

		public virtual global::QuavoRio.Api.PositionTypeEnum PositionType
		{
			get
			{
				if (obj == null)
				{
					return global::QuavoRio.Api.PositionTypeEnum.MIDDLE_PLANE;
				}
				return (global::QuavoRio.Api.PositionTypeEnum)Enum.Parse(
					typeof(global::QuavoRio.Api.PositionTypeEnum),
					Enum.GetName(typeof(global::QuavoRio.Api.PositionTypeEnum), ((global::Tekla.Structures.Model.Connection)obj).PositionType));
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.Connection)obj).PositionType = (global::Tekla.Structures.PositionTypeEnum)Enum.Parse(
						typeof(global::Tekla.Structures.PositionTypeEnum),
						Enum.GetName(typeof(global::Tekla.Structures.PositionTypeEnum), value));
				}
			}
		}

		public virtual global::QuavoRio.Api.ConnectionStatusEnum Status
		{
			get
			{
				if (obj == null)
				{
					return global::QuavoRio.Api.ConnectionStatusEnum.STATUS_UNKNOWN;
				}
				// Status has no setter; it gives only the mapped Tekla value, or STATUS_UNKNOWN
				// for a null obj.
				return (global::QuavoRio.Api.ConnectionStatusEnum)Enum.Parse(
					typeof(global::QuavoRio.Api.ConnectionStatusEnum),
					Enum.GetName(typeof(global::QuavoRio.Api.ConnectionStatusEnum), ((global::Tekla.Structures.Model.Connection)obj).Status));
			}
		}

		public virtual Api.Geometry3d.IVector UpVector
		{
			get
			{
				if (obj == null)
				{
					return null;
				}
				// Each read wraps the Tekla vector in a new TVector instance.
				return new global::QuavoRio.V2025.Geometry3d.TVector(((global::Tekla.Structures.Model.Connection)obj).UpVector);
			}
			// The value must not be null, since its Obj is read, and that Obj must be a Tekla
			// Vector.
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.Connection)obj).UpVector = (global::Tekla.Structures.Geometry3d.Vector)value.Obj;
				}
			}
		}


		public TConnection() { obj = new global::Tekla.Structures.Model.Connection(); }
		public TConnection(object obj) : base(obj) { }
		public override bool Delete() =>
			((ModelObject)(global::Tekla.Structures.Model.Connection)obj).Delete();
		/// <summary>
		/// The primary object always comes back as a plain TModelObject, whatever its concrete
		/// Tekla type, unlike the type-specific wrapping used for clash data.
		/// </summary>
		public virtual IModelObject GetPrimaryObject() =>
			new TModelObject(((global::Tekla.Structures.Model.Connection)obj).GetPrimaryObject());
		/// <summary>
		/// The list holds what Tekla returns, not QuavoRio wrappers, so its items must be wrapped
		/// in TModelObject before being passed back to SetSecondaryObjects.
		/// </summary>
		public virtual ArrayList GetSecondaryObjects() =>
			((global::Tekla.Structures.Model.Connection)obj).GetSecondaryObjects();
		public override bool Insert() =>
			((ModelObject)(global::Tekla.Structures.Model.Connection)obj).Insert();
		public override bool Modify() =>
			((ModelObject)(global::Tekla.Structures.Model.Connection)obj).Modify();
		public override bool Select() =>
			((ModelObject)(global::Tekla.Structures.Model.Connection)obj).Select();
		public virtual bool SetPrimaryObject(IModelObject M) =>
			((global::Tekla.Structures.Model.Connection)obj).SetPrimaryObject((ModelObject)M.Obj);
		public virtual bool SetSecondaryObject(IModelObject M) =>
			((global::Tekla.Structures.Model.Connection)obj).SetSecondaryObject((ModelObject)M.Obj);
		/// <summary>
		/// Unwraps each element into a new ArrayList and sets them in one Tekla call. Every element
		/// must be a TModelObject, or the foreach cast throws InvalidCastException, and an empty
		/// list passes an empty ArrayList to Tekla.
		/// </summary>
		public virtual bool SetSecondaryObjects(ArrayList Secondaries)
		{
			ArrayList array = new ArrayList();
			foreach (TModelObject @object in Secondaries)
			{
				array.Add((ModelObject)@object.Obj);
			}
			return ((global::Tekla.Structures.Model.Connection)obj).SetSecondaryObjects(array);
		}
	}
}
