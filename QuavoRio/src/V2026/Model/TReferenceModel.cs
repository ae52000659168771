/*
 * Wraps a library ReferenceModel as an Api.Model.IReferenceModel and forwards its filename,
 * position, scale and visibility to the wrapped object. The three GUID properties always read
 * Guid.Empty and discard assignments. The constructors create a new reference model, build one
 * from a filename, point and scale, or wrap an existing object, and Insert, Modify, Select and
 * Delete forward to it.
 */
using System;

namespace QuavoRio.V2026.Model
{
	[Serializable]
	public class TReferenceModel : TModelObject, Api.Model.IReferenceModel, Api.Model.IModelObject, Api.Model.IObject, Api.ITekla
	{
		public virtual String Filename
		{
			get
			{
				if (obj == null)
				{
					return String.Empty;
				}
				else
				{
					return ((global::Tekla.Structures.Model.ReferenceModel)obj).Filename;
				}
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.ReferenceModel)obj).Filename = value;
				}
			}
		}
		public virtual Guid ModelGUID
		{
			get
			{
				// Guid.Empty is returned here even when an object is wrapped, and the setter drops
				// its value.
				return Guid.Empty;
			}
			set
			{
			}
		}
		public virtual Api.Geometry3d.IPoint Position
		{
			get
			{
				if (obj == null)
				{
					return null;
				}
				else
				{
					// Each read builds a new TPoint wrapper around the library point.
					return new Geometry3d.TPoint(((global::Tekla.Structures.Model.ReferenceModel)obj).Position);
				}
			}
			set
			{
				// value must be non-null because value.Obj is read, and the cast throws if it does
				// not hold a library Point.
				if (obj != null)
				{
					((global::Tekla.Structures.Model.ReferenceModel)obj).Position = (global::Tekla.Structures.Geometry3d.Point)value.Obj;
				}
			}
		}
		public virtual Guid ProjectGUID
		{
			get
			{
				return Guid.Empty;
			}
			set
			{
			}
		}
		public virtual double Scale
		{
			get
			{
				if (obj == null)
				{
					return 0.0;
				}
				else
				{
					return ((global::Tekla.Structures.Model.ReferenceModel)obj).Scale;
				}
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.ReferenceModel)obj).Scale = value;
				}
			}
		}
		public virtual Guid VersionGUID
		{
			get
			{
				return Guid.Empty;
			}
			set
			{
			}
		}
		public virtual QuavoRio.Api.Model.TReferenceModel.VisibilityEnum Visibility
		{
			get
			{
				if (obj == null)
				{
					return Api.Model.TReferenceModel.VisibilityEnum.HIDDEN;
				}
				else
				{
					// Maps by underlying number as in TPosition: GetName finds the Api name for
					// the library value's number and Parse returns that member, throwing if the
					// number has no Api name.
					return (Api.Model.TReferenceModel.VisibilityEnum)Enum.Parse(typeof(Api.Model.TReferenceModel.VisibilityEnum), Enum.GetName(typeof(Api.Model.TReferenceModel.VisibilityEnum), ((global::Tekla.Structures.Model.ReferenceModel)obj).Visibility));
				}
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.ReferenceModel)obj).Visibility = (global::Tekla.Structures.Model.ReferenceModel.VisibilityEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.ReferenceModel.VisibilityEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.ReferenceModel.VisibilityEnum), value));
				}
			}
		}

		public TReferenceModel()
		: base()
		{
			obj = new global::Tekla.Structures.Model.ReferenceModel();
		}
		public TReferenceModel(String Filename, Api.Geometry3d.IPoint Position, double Scale)
		: base()
		{
			// Position must be non-null and wrap a library Point, or this throws before any object
			// is created.
			obj = new global::Tekla.Structures.Model.ReferenceModel((global::System.String)Filename, (global::Tekla.Structures.Geometry3d.Point)Position.Obj, (global::System.Double)Scale);
		}

		public TReferenceModel(object obj)
		: base(obj)
		{
		}

		public override bool Delete()
		{
			// Casts through ReferenceModel, so a different wrapped type throws
			// InvalidCastException.
			return ((global::Tekla.Structures.Model.ModelObject)(global::Tekla.Structures.Model.ReferenceModel)obj).Delete();
		}
		public override bool Insert()
		{
			return ((global::Tekla.Structures.Model.ModelObject)(global::Tekla.Structures.Model.ReferenceModel)obj).Insert();
		}
		public override bool Modify()
		{
			return ((global::Tekla.Structures.Model.ModelObject)(global::Tekla.Structures.Model.ReferenceModel)obj).Modify();
		}
		public override bool Select()
		{
			return ((global::Tekla.Structures.Model.ModelObject)(global::Tekla.Structures.Model.ReferenceModel)obj).Select();
		}
	}
}
