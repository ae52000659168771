/*
 * Wraps a surface treatment of the Tekla.Structures.Model library behind ISurfaceTreatment. Each
 * property casts obj to the library type and forwards, returning a fixed default or dropping the
 * write while nothing is wrapped. Related objects cross in both directions: reads build new TPart,
 * TMaterial, TContour, TPosition or TPoint wrappers around the library values, and writes unwrap
 * the incoming wrapper through its Obj. Color and Type have no setter and are converted by name
 * from the library's enums.
 */
using global::System;
using QuavoRio.Api;
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Model;

namespace QuavoRio.V2019.Model
{
    [Serializable()]
    public class TSurfaceTreatment : TModelObject, ISurfaceTreatment
    {
        public TSurfaceTreatment() : base()
        {
            // A default instance starts with a new library surface treatment, so its properties
            // work before any object is passed in.
            obj = new global::Tekla.Structures.Model.SurfaceTreatment();

        }

        public TSurfaceTreatment(object obj) : base(obj) { }

        public virtual String Class
        {
            get
            {
                if (obj == null) return String.Empty;
                return ((global::Tekla.Structures.Model.SurfaceTreatment)obj).Class;
            }
            set
            {
                if (obj == null) return;
                ((global::Tekla.Structures.Model.SurfaceTreatment)obj).Class = value;
            }
        }

        public virtual Api.Model.TSurfaceTreatment.SurfaceColorEnum Color
        {
            get
            {
                // WHITE is reported when nothing is wrapped. Otherwise the library color is turned
                // into its name and parsed into SurfaceColorEnum, so a color whose name the API
                // enum lacks makes Enum.Parse throw.
                if (obj == null) return Api.Model.TSurfaceTreatment.SurfaceColorEnum.WHITE;
                return (Api.Model.TSurfaceTreatment.SurfaceColorEnum)Enum.Parse(typeof(Api.Model.TSurfaceTreatment.SurfaceColorEnum), Enum.GetName(typeof(Api.Model.TSurfaceTreatment.SurfaceColorEnum), ((global::Tekla.Structures.Model.SurfaceTreatment)obj).Color));
            }
        }

        public virtual Boolean CutByFatherBooleans
        {
            get
            {
                if (obj == null) return false;
                return ((global::Tekla.Structures.Model.SurfaceTreatment)obj).CutByFatherBooleans;
            }
            set
            {
                if (obj == null) return;
                ((global::Tekla.Structures.Model.SurfaceTreatment)obj).CutByFatherBooleans = value;
            }
        }

        public virtual IPoint EndPoint
        {
            get
            {
                if (obj == null) return null;
                return new TPoint(((global::Tekla.Structures.Model.SurfaceTreatment)obj).EndPoint);
            }
            set
            {
                // The incoming point must be non-null and wrap a library Point; a null value
                // throws NullReferenceException when Obj is read, although a missing obj is
                // tolerated.
                if (obj == null) return;
                ((global::Tekla.Structures.Model.SurfaceTreatment)obj).EndPoint = (global::Tekla.Structures.Geometry3d.Point)value.Obj;
            }
        }

        public virtual IPart Father
        {
            get
            {
                if (obj == null) return null;
                // Each read wraps the library's Father in a new TPart, so two reads are never the
                // same wrapper instance.
                return new TPart(((global::Tekla.Structures.Model.SurfaceTreatment)obj).Father);
            }
            set
            {
                // Obj is cast to the library Part class, so a wrapper holding any subclass of Part
                // is accepted.
                if (obj == null) return;
                ((global::Tekla.Structures.Model.SurfaceTreatment)obj).Father = (global::Tekla.Structures.Model.Part)value.Obj;
            }
        }

        public virtual IMaterial Material
        {
            get
            {
                if (obj == null) return null;
                return new TMaterial(((global::Tekla.Structures.Model.SurfaceTreatment)obj).Material);
            }
            set
            {
                if (obj == null) return;
                ((global::Tekla.Structures.Model.SurfaceTreatment)obj).Material = (global::Tekla.Structures.Model.Material)value.Obj;
            }
        }

        public virtual String Name
        {
            get
            {
                if (obj == null) return String.Empty;
                return ((global::Tekla.Structures.Model.SurfaceTreatment)obj).Name;
            }
            set
            {
                if (obj == null) return;
                ((global::Tekla.Structures.Model.SurfaceTreatment)obj).Name = value;
            }
        }

        public virtual IContour Polygon
        {
            get
            {
                if (obj == null) return null;
                // The setter below casts to a library Contour, and the getter wraps that value in
                // TContour.
                return new TContour(((global::Tekla.Structures.Model.SurfaceTreatment)obj).Polygon);
            }
            set
            {
                if (obj == null) return;
                ((global::Tekla.Structures.Model.SurfaceTreatment)obj).Polygon = (global::Tekla.Structures.Model.Contour)value.Obj;
            }
        }
  
        public virtual IPosition Position
        {
            get
            {
                if (obj == null) return null;
                // TPosition here resolves to the wrapper in this namespace, which maps depth,
                // plane and rotation by name; each read yields a fresh wrapper.
                return new TPosition(((global::Tekla.Structures.Model.SurfaceTreatment)obj).Position);
            }
            set
            {
                if (obj == null) return;
                ((global::Tekla.Structures.Model.SurfaceTreatment)obj).Position = (global::Tekla.Structures.Model.Position)value.Obj;
            }
        }

        public virtual IPoint StartPoint
        {
            get
            {
                if (obj == null) return null;
                return new TPoint(((global::Tekla.Structures.Model.SurfaceTreatment)obj).StartPoint);
            }
            set
            {
                if (obj == null) return;
                ((global::Tekla.Structures.Model.SurfaceTreatment)obj).StartPoint = (global::Tekla.Structures.Geometry3d.Point)value.Obj;
            }
        }

        public virtual Double Thickness
        {
            get
            {
                // Thickness reads as 0 without a wrapped object; a value being set passes through
                // with no range check.
                if (obj == null) return 0;
                return ((global::Tekla.Structures.Model.SurfaceTreatment)obj).Thickness;
            }
            set
            {
                if (obj == null) return;
                ((global::Tekla.Structures.Model.SurfaceTreatment)obj).Thickness = value;
            }
        }

        public virtual Api.Model.TSurfaceTreatment.SurfaceTypeEnum Type
        {
            get
            {
                // SPECIAL_MIX is the answer when nothing is wrapped; like Color, the type has no
                // setter and crosses by name.
                if (obj == null) return Api.Model.TSurfaceTreatment.SurfaceTypeEnum.SPECIAL_MIX;
                return (Api.Model.TSurfaceTreatment.SurfaceTypeEnum)Enum.Parse(typeof(Api.Model.TSurfaceTreatment.SurfaceTypeEnum), Enum.GetName(typeof(Api.Model.TSurfaceTreatment.SurfaceTypeEnum), ((global::Tekla.Structures.Model.SurfaceTreatment)obj).Type));
            }
        }

        public virtual String TypeName
        {
            get
            {
                if (obj == null) return String.Empty;
                return ((global::Tekla.Structures.Model.SurfaceTreatment)obj).TypeName;
            }
            set
            {
                if (obj == null) return;
                ((global::Tekla.Structures.Model.SurfaceTreatment)obj).TypeName = value;
            }
        }
    }
}
