/*
 * Wraps a library SurfaceTreatment for the API ISurfaceTreatment interface and forwards each
 * property to the held object through a cast. Model objects and points come back inside new
 * wrappers on every read and go in by unwrapping value.Obj. Enums convert by member name, and
 * Color and Type can only be read here. When no library object is held, reads give fixed defaults
 * and writes are ignored.
 */
using System;
using static QuavoRio.Api.Model.TSurfaceTreatment;

namespace QuavoRio.V2020.Model
{
    [Serializable]
    public class TSurfaceTreatment : TModelObject, Api.Model.ISurfaceTreatment
    {

        public virtual string Class
        {
            get
            {
                return Obj == null ? string.Empty : ((global::Tekla.Structures.Model.SurfaceTreatment)Obj).Class;
            }
            set
            {
                if (Obj != null)
                    ((global::Tekla.Structures.Model.SurfaceTreatment)Obj).Class = value;
            }
        }

        public virtual SurfaceColorEnum Color
        {
            get
            {
                // The library color's name is parsed into SurfaceColorEnum, with WHITE when Obj is
                // null, and a name absent from the wrapper enum makes Parse throw. There is no
                // setter, so the color cannot be changed through this wrapper.
                return Obj == null ? SurfaceColorEnum.WHITE : (SurfaceColorEnum)Enum.Parse(typeof(SurfaceColorEnum), Enum.GetName(typeof(SurfaceColorEnum), ((global::Tekla.Structures.Model.SurfaceTreatment)Obj).Color));
            }
        }

        public virtual bool CutByFatherBooleans
        {
            get
            {
                // Without a held object this reads false.
                return Obj == null ? false : ((global::Tekla.Structures.Model.SurfaceTreatment)Obj).CutByFatherBooleans;
            }
            set
            {
                if (Obj != null)
                    ((global::Tekla.Structures.Model.SurfaceTreatment)Obj).CutByFatherBooleans = value;
            }
        }

        public virtual Api.Geometry3d.IPoint EndPoint
        {
            get
            {
                // Points are wrapped in Api.Geometry3d.TPoint here. The setter needs a non-null
                // value whose Obj is a library Point.
                return Obj == null ? null : new Api.Geometry3d.TPoint(((global::Tekla.Structures.Model.SurfaceTreatment)Obj).EndPoint);
            }
            set
            {
                if (Obj != null)
                    ((global::Tekla.Structures.Model.SurfaceTreatment)Obj).EndPoint = (global::Tekla.Structures.Geometry3d.Point)value.Obj;
            }
        }

        public virtual Api.Model.IPart Father
        {
            get
            {
                // A new TPart is built around whatever Father the library returns, so a null
                // father still yields a wrapper rather than null.
                return Obj == null ? null : new TPart(((global::Tekla.Structures.Model.SurfaceTreatment)Obj).Father);
            }
            set
            {
                // value.Obj is cast to the library Part, so value must be non-null and must wrap a
                // Part.
                if (Obj != null)
                    ((global::Tekla.Structures.Model.SurfaceTreatment)Obj).Father = (global::Tekla.Structures.Model.Part)value.Obj;
            }
        }

        public virtual Api.Model.IMaterial Material
        {
            get
            {
                return Obj == null ? null : new TMaterial(((global::Tekla.Structures.Model.SurfaceTreatment)Obj).Material);
            }
            set
            {
                if (Obj != null)
                    ((global::Tekla.Structures.Model.SurfaceTreatment)Obj).Material = (global::Tekla.Structures.Model.Material)value.Obj;
            }
        }

        public virtual string Name
        {
            get
            {
                return Obj == null ? string.Empty : ((global::Tekla.Structures.Model.SurfaceTreatment)Obj).Name;
            }
            set
            {
                if (Obj != null)
                    ((global::Tekla.Structures.Model.SurfaceTreatment)Obj).Name = value;
            }
        }

        public virtual Api.Model.IContour Polygon
        {
            get
            {
                // The API type is IContour, backed by a library Contour, even though the property
                // is named Polygon.
                return Obj == null ? null : new TContour(((global::Tekla.Structures.Model.SurfaceTreatment)Obj).Polygon);
            }
            set
            {
                if (Obj != null)
                    ((global::Tekla.Structures.Model.SurfaceTreatment)Obj).Polygon = (global::Tekla.Structures.Model.Contour)value.Obj;
            }
        }

        public virtual Api.Model.IPosition Position
        {
            get
            {
                // Model.TPosition names the V2020 position wrapper, which maps the library
                // Position enums by name.
                return Obj == null ? null : new Model.TPosition(((global::Tekla.Structures.Model.SurfaceTreatment)Obj).Position);
            }
            set
            {
                if (Obj != null)
                    ((global::Tekla.Structures.Model.SurfaceTreatment)Obj).Position = (global::Tekla.Structures.Model.Position)value.Obj;
            }
        }

        public virtual Api.Geometry3d.IPoint StartPoint
        {
            get
            {
                return Obj == null ? null : new Api.Geometry3d.TPoint(((global::Tekla.Structures.Model.SurfaceTreatment)Obj).StartPoint);
            }
            set
            {
                if (Obj != null)
                    ((global::Tekla.Structures.Model.SurfaceTreatment)Obj).StartPoint = (global::Tekla.Structures.Geometry3d.Point)value.Obj;
            }
        }

        public virtual double Thickness
        {
            get
            {
                return Obj == null ? 0 : ((global::Tekla.Structures.Model.SurfaceTreatment)Obj).Thickness;
            }
            set
            {
                if (Obj != null)
                    ((global::Tekla.Structures.Model.SurfaceTreatment)Obj).Thickness = value;
            }
        }

        public virtual SurfaceTypeEnum Type
        {
            get
            {
                // Type is read-only like Color, and SPECIAL_MIX is returned when no library object
                // is held.
                return Obj == null ? SurfaceTypeEnum.SPECIAL_MIX : (SurfaceTypeEnum)Enum.Parse(typeof(SurfaceTypeEnum), Enum.GetName(typeof(SurfaceTypeEnum), ((global::Tekla.Structures.Model.SurfaceTreatment)Obj).Type));
            }
        }

        public virtual string TypeName
        {
            get
            {
                return Obj == null ? string.Empty : ((global::Tekla.Structures.Model.SurfaceTreatment)Obj).TypeName;
            }
            set
            {
                if (Obj != null)
                    ((global::Tekla.Structures.Model.SurfaceTreatment)Obj).TypeName = value;
            }
        }

        /// <summary>
        /// Creates its own empty library SurfaceTreatment in the inherited obj field.
        /// </summary>
        public TSurfaceTreatment() { obj = new global::Tekla.Structures.Model.SurfaceTreatment(); }
        public TSurfaceTreatment(object obj) : base(obj) { }
    }
}
