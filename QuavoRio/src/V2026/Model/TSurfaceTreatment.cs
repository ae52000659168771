/*
 * Wraps a library SurfaceTreatment as an Api.Model.ISurfaceTreatment. Points, father part,
 * material, contour and position are returned in new wrappers and unwrapped through Obj on
 * assignment, while strings, flags and thickness pass straight through. Color and Type are
 * read-only here and map to the Api enums by underlying number. With no wrapped object, getters
 * return empty, null, zero or fixed enum defaults, and setters do nothing.
 */
using System;

namespace QuavoRio.V2026.Model
{
	[Serializable]
	public class TSurfaceTreatment : TModelObject, Api.Model.ISurfaceTreatment, Api.Model.IModelObject, Api.Model.IObject, Api.ITekla
	{
		public virtual String Class
		{
			get
			{
				if (obj == null)
				{
					// Class is carried as a string here, so any text passes through without
					// checks.
					return String.Empty;
				}
				else
				{
					return ((global::Tekla.Structures.Model.SurfaceTreatment)obj).Class;
				}
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.SurfaceTreatment)obj).Class = value;
				}
			}
		}
		public virtual Api.Model.TSurfaceTreatment.SurfaceColorEnum Color
		{
			get
			{
				if (obj == null)
				{
					// WHITE is only the fallback when nothing is wrapped; it is not read from any
					// object.
					return Api.Model.TSurfaceTreatment.SurfaceColorEnum.WHITE;
				}
				else
				{
					// GetName finds the Api name for the library color's number and Parse returns
					// that member; a number with no Api name makes Parse throw. No setter exists,
					// so color cannot be changed through this type.
					return (Api.Model.TSurfaceTreatment.SurfaceColorEnum)Enum.Parse(typeof(Api.Model.TSurfaceTreatment.SurfaceColorEnum), Enum.GetName(typeof(Api.Model.TSurfaceTreatment.SurfaceColorEnum), ((global::Tekla.Structures.Model.SurfaceTreatment)obj).Color));
				}
			}
		}
		public virtual bool CutByFatherBooleans
		{
			get
			{
				if (obj == null)
				{
					return false;
				}
				else
				{
					return ((global::Tekla.Structures.Model.SurfaceTreatment)obj).CutByFatherBooleans;
				}
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.SurfaceTreatment)obj).CutByFatherBooleans = value;
				}
			}
		}
		public virtual Api.Geometry3d.IPoint EndPoint
		{
			get
			{
				if (obj == null)
				{
					return null;
				}
				else
				{
					return new Geometry3d.TPoint(((global::Tekla.Structures.Model.SurfaceTreatment)obj).EndPoint);
				}
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.SurfaceTreatment)obj).EndPoint = (global::Tekla.Structures.Geometry3d.Point)value.Obj;
				}
			}
		}
		public virtual Api.Model.IPart Father
		{
			get
			{
				if (obj == null)
				{
					return null;
				}
				else
				{
					// Each read wraps the father in a new TPart, and writes take the Part held by
					// the assigned wrapper.
					return new TPart((global::Tekla.Structures.Model.Part)((global::Tekla.Structures.Model.SurfaceTreatment)obj).Father);
				}
			}
			set
			{
				// A null value throws at value.Obj, and a wrapper that does not hold a library
				// Part throws at the cast.
				if (obj != null)
				{
					((global::Tekla.Structures.Model.SurfaceTreatment)obj).Father = (global::Tekla.Structures.Model.Part)value.Obj;
				}
			}
		}
		public virtual Api.Model.IMaterial Material
		{
			get
			{
				if (obj == null)
				{
					return null;
				}
				else
				{
					return new TMaterial((global::Tekla.Structures.Model.Material)((global::Tekla.Structures.Model.SurfaceTreatment)obj).Material);
				}
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.SurfaceTreatment)obj).Material = (global::Tekla.Structures.Model.Material)value.Obj;
				}
			}
		}
		public virtual String Name
		{
			get
			{
				if (obj == null)
				{
					return String.Empty;
				}
				else
				{
					return ((global::Tekla.Structures.Model.SurfaceTreatment)obj).Name;
				}
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.SurfaceTreatment)obj).Name = value;
				}
			}
		}
		public virtual Api.Model.IContour Polygon
		{
			get
			{
				if (obj == null)
				{
					return null;
				}
				else
				{
					// The polygon is carried as a Contour: it is wrapped in TContour on read and
					// unwrapped from the assigned IContour on write.
					return new TContour((global::Tekla.Structures.Model.Contour)((global::Tekla.Structures.Model.SurfaceTreatment)obj).Polygon);
				}
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.SurfaceTreatment)obj).Polygon = (global::Tekla.Structures.Model.Contour)value.Obj;
				}
			}
		}
		public virtual Api.Model.IPosition Position
		{
			get
			{
				if (obj == null)
				{
					return null;
				}
				else
				{
					// TPosition here is this namespace's wrapper class, so each read gets a new
					// V2026 TPosition around the library position.
					return new TPosition((global::Tekla.Structures.Model.Position)((global::Tekla.Structures.Model.SurfaceTreatment)obj).Position);
				}
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.SurfaceTreatment)obj).Position = (global::Tekla.Structures.Model.Position)value.Obj;
				}
			}
		}
		public virtual Api.Geometry3d.IPoint StartPoint
		{
			get
			{
				if (obj == null)
				{
					return null;
				}
				else
				{
					return new Geometry3d.TPoint(((global::Tekla.Structures.Model.SurfaceTreatment)obj).StartPoint);
				}
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.SurfaceTreatment)obj).StartPoint = (global::Tekla.Structures.Geometry3d.Point)value.Obj;
				}
			}
		}
		public virtual double Thickness
		{
			get
			{
				if (obj == null)
				{
					return 0.0;
				}
				else
				{
					return ((global::Tekla.Structures.Model.SurfaceTreatment)obj).Thickness;
				}
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.SurfaceTreatment)obj).Thickness = value;
				}
			}
		}
		public virtual Api.Model.TSurfaceTreatment.SurfaceTypeEnum Type
		{
			get
			{
				if (obj == null)
				{
					// SPECIAL_MIX is only the fallback when nothing is wrapped; like Color, Type
					// has no setter and maps by underlying number.
					return Api.Model.TSurfaceTreatment.SurfaceTypeEnum.SPECIAL_MIX;
				}
				else
				{
					return (Api.Model.TSurfaceTreatment.SurfaceTypeEnum)Enum.Parse(typeof(Api.Model.TSurfaceTreatment.SurfaceTypeEnum), Enum.GetName(typeof(Api.Model.TSurfaceTreatment.SurfaceTypeEnum), ((global::Tekla.Structures.Model.SurfaceTreatment)obj).Type));
				}
			}
		}
		public virtual String TypeName
		{
			get
			{
				if (obj == null)
				{
					return String.Empty;
				}
				else
				{
					return ((global::Tekla.Structures.Model.SurfaceTreatment)obj).TypeName;
				}
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.SurfaceTreatment)obj).TypeName = value;
				}
			}
		}

		public TSurfaceTreatment()
		: base()
		{
			// The parameterless base constructor gets no object, so a new library SurfaceTreatment
			// is assigned after it runs.
			obj = new global::Tekla.Structures.Model.SurfaceTreatment();
		}
		public TSurfaceTreatment(object obj)
		: base(obj)
		{
		}
	}
}
