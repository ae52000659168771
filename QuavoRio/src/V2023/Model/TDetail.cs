/*
 * Adapts a Tekla Detail, kept in the inherited obj, to the API detail and component interfaces.
 * Scalar properties pass through unchanged, the three enum properties are converted between API
 * and Tekla enum types, and UpVector and the reference point are wrapped in or unwrapped from the
 * V2023 geometry types. While obj is null the getters return fixed defaults and the setters do
 * nothing. The model operations and the primary-object and reference-point methods cast obj
 * directly, so they need it set.
 */
using System;
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Model;
using QuavoRio.V2023.Geometry3d;
using global::Tekla.Structures;

namespace QuavoRio.V2023.Model
{
	[Serializable]
	public class TDetail : TBaseComponent, IDetail, IBaseComponent, IModelObject, IObject, QuavoRio.Api.ITekla
	{
		public virtual QuavoRio.Api.AutoDirectionTypeEnum AutoDirectionType
		{
			get
			{
				if (obj != null)
				{
					// Enum.GetName is given the API enum type, so the Tekla value's number picks
					// the name of the API member with that number, and Parse then returns that
					// member; a number with no API member yields a null name and Parse throws.
					return (QuavoRio.Api.AutoDirectionTypeEnum)Enum.Parse(typeof(QuavoRio.Api.AutoDirectionTypeEnum), 
						Enum.GetName(typeof(QuavoRio.Api.AutoDirectionTypeEnum), ((global::Tekla.Structures.Model.Detail)obj).AutoDirectionType));
				}
				return QuavoRio.Api.AutoDirectionTypeEnum.AUTODIR_BASIC;
			}
			set
			{
				// The reverse mapping also goes by number: the API value selects the Tekla member
				// with the same underlying value.
				if (obj != null)
				{
					((global::Tekla.Structures.Model.Detail)obj).AutoDirectionType =
						(global::Tekla.Structures.AutoDirectionTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.AutoDirectionTypeEnum),
							Enum.GetName(typeof(global::Tekla.Structures.AutoDirectionTypeEnum), value));
				}
			}
		}

		public virtual int Class
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Model.Detail)obj).Class;
				}
				return 0;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.Detail)obj).Class = value;
				}
			}
		}

		public virtual string Code
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Model.Detail)obj).Code;
				}
				return string.Empty;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.Detail)obj).Code = value;
				}
			}
		}

		public virtual QuavoRio.Api.PositionTypeEnum PositionType
		{
			get
			{
				if (obj != null)
				{
					return (QuavoRio.Api.PositionTypeEnum)Enum.Parse(typeof(QuavoRio.Api.PositionTypeEnum), 
						Enum.GetName(typeof(QuavoRio.Api.PositionTypeEnum), ((global::Tekla.Structures.Model.Detail)obj).PositionType));
				}
				return QuavoRio.Api.PositionTypeEnum.MIDDLE_PLANE;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.Detail)obj).PositionType = (global::Tekla.Structures.PositionTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.PositionTypeEnum),
							Enum.GetName(typeof(global::Tekla.Structures.PositionTypeEnum), value));
				}
			}
		}

		/// <summary>
		/// There is no setter; the status can only be read back from the Detail.
		/// </summary>
		public virtual QuavoRio.Api.ConnectionStatusEnum Status
		{
			get
			{
				if (obj != null)
				{
					return (QuavoRio.Api.ConnectionStatusEnum)Enum.Parse(typeof(QuavoRio.Api.ConnectionStatusEnum), 
						Enum.GetName(typeof(QuavoRio.Api.ConnectionStatusEnum), ((global::Tekla.Structures.Model.Detail)obj).Status));
				}
				return QuavoRio.Api.ConnectionStatusEnum.STATUS_UNKNOWN;
			}
		}

		public virtual IVector UpVector
		{
			get
			{
				if (obj != null)
				{
					return new QuavoRio.V2023.Geometry3d.TVector(((global::Tekla.Structures.Model.Detail)obj).UpVector);
				}
				return null;
			}
			set
			{
				// value.Obj must hold a Tekla Vector; a null value throws NullReferenceException.
				if (obj != null)
				{
					((global::Tekla.Structures.Model.Detail)obj).UpVector = (global::Tekla.Structures.Geometry3d.Vector)value.Obj;
				}
			}
		}

		public TDetail()
		{
			obj = new global::Tekla.Structures.Model.Detail();
		}

		public TDetail(object obj)
			: base(obj)
		{
		}

		public override bool Delete()
		{
			return ((global::Tekla.Structures.Model.Detail)obj).Delete();
		}

		/// <summary>
		/// The primary object comes back as a plain TModelObject wrapper, whatever its Tekla type.
		/// </summary>
		public virtual IModelObject GetPrimaryObject()
		{
			return new TModelObject(((global::Tekla.Structures.Model.Detail)obj).GetPrimaryObject());
		}

		public virtual IPoint GetReferencePoint()
		{
			return new QuavoRio.V2023.Geometry3d.TPoint(((global::Tekla.Structures.Model.Detail)obj).GetReferencePoint());
		}

		public override bool Insert()
		{
			return ((global::Tekla.Structures.Model.Detail)obj).Insert();
		}

		public override bool Modify()
		{
			return ((global::Tekla.Structures.Model.Detail)obj).Modify();
		}

		public override bool Select()
		{
			return ((global::Tekla.Structures.Model.Detail)obj).Select();
		}

		/// <summary>
		/// M.Obj must be a Tekla ModelObject, or the cast throws InvalidCastException before the
		/// Detail is called.
		/// </summary>
		public virtual bool SetPrimaryObject(IModelObject M)
		{
			return ((global::Tekla.Structures.Model.Detail)obj).SetPrimaryObject((global::Tekla.Structures.Model.ModelObject)M.Obj);
		}

		public virtual bool SetReferencePoint(IPoint ReferencePoint)
		{
			return ((global::Tekla.Structures.Model.Detail)obj).SetReferencePoint((global::Tekla.Structures.Geometry3d.Point)ReferencePoint.Obj);
		}
	}
}
