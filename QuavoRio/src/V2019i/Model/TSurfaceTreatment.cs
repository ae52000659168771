/*
 * Wraps a Tekla SurfaceTreatment as an ISurfaceTreatment. Scalar and string properties pass
 * straight through to the Tekla object. Object-valued properties are wrapped on read and taken
 * from value.Obj on write, while Color and Type are read-only enum conversions. Every property
 * checks obj for null first, returning a default or skipping the write. The parameterless
 * constructor attaches a new Tekla SurfaceTreatment; the other hands an existing object to the
 * base.
 */
using System;
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Model;

namespace QuavoRio.V2019i.Model
{
    [Serializable]
    public class TSurfaceTreatment : TModelObject, ISurfaceTreatment
    {
        public virtual string Class {
            get {
                if (obj != null)
                    return ((global::Tekla.Structures.Model.SurfaceTreatment)obj).Class;
                else
                    return string.Empty;

            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.SurfaceTreatment)obj).Class = value;
            }
         }
        /// <summary>
        /// Read-only. Converted from the Tekla color with Enum.GetName and Enum.Parse, defaulting
        /// to WHITE when unattached. A color with no name in SurfaceColorEnum makes Parse throw.
        /// </summary>
        public virtual QuavoRio.Api.Model.TSurfaceTreatment.SurfaceColorEnum Color
        {
            get
            {
                if (obj != null)
                    return (QuavoRio.Api.Model.TSurfaceTreatment.SurfaceColorEnum)Enum.Parse(typeof(QuavoRio.Api.Model.TSurfaceTreatment.SurfaceColorEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TSurfaceTreatment.SurfaceColorEnum), ((global::Tekla.Structures.Model.SurfaceTreatment)obj).Color));
                else
                    return QuavoRio.Api.Model.TSurfaceTreatment.SurfaceColorEnum.WHITE;
            }
        }
        /// <summary>
        /// Returns false when unattached, which cannot be told apart from a real false value.
        /// </summary>
        public virtual bool CutByFatherBooleans
        {
            get
            {
                if (obj != null)
                    return ((global::Tekla.Structures.Model.SurfaceTreatment)obj).CutByFatherBooleans;
                else
                    return false;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.SurfaceTreatment)obj).CutByFatherBooleans = value;
            }
        }
        public virtual IPoint EndPoint
        {
            get
            {
                if (obj != null)
                    return new TPoint(((global::Tekla.Structures.Model.SurfaceTreatment)obj).EndPoint);
                else
                    return null;
            }
            // Point and object setters dereference value.Obj, so a null value is not accepted.
            // Here Obj must be a Tekla Point, or the cast throws InvalidCastException.
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.SurfaceTreatment)obj).EndPoint = (global::Tekla.Structures.Geometry3d.Point)value.Obj;
            }
        }
        /// <summary>
        /// Each read wraps the Tekla father in a new TPart with no caching, so repeated reads give
        /// separate wrapper objects.
        /// </summary>
        public virtual IPart Father
        {
            get
            {
                if (obj != null)
                    return new TPart(((global::Tekla.Structures.Model.SurfaceTreatment)obj).Father);
                else
                    return null;
            }
            // value.Obj must be a Tekla Part for the cast to succeed.
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.SurfaceTreatment)obj).Father = (global::Tekla.Structures.Model.Part)value.Obj;
            }
        }
        public virtual IMaterial Material
        {
            get
            {
                if (obj != null)
                    return new TMaterial(((global::Tekla.Structures.Model.SurfaceTreatment)obj).Material);
                else
                    return null;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.SurfaceTreatment)obj).Material = (global::Tekla.Structures.Model.Material)value.Obj;
            }
        }
        public virtual string Name {
            get
            {
                if (obj != null)
                    return ((global::Tekla.Structures.Model.SurfaceTreatment)obj).Name;
                else
                    return string.Empty;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.SurfaceTreatment)obj).Name = value;
            }
        }
        /// <summary>
        /// The Tekla polygon is wrapped in TContour on read. On write, value.Obj is cast to a Tekla
        /// Contour.
        /// </summary>
        public virtual IContour Polygon { get {
                if (obj != null)
                    return new TContour(((global::Tekla.Structures.Model.SurfaceTreatment)obj).Polygon);
                else
                    return null;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.SurfaceTreatment)obj).Polygon = (global::Tekla.Structures.Model.Contour)value.Obj;
            }
        }
        /// <summary>
        /// TPosition here resolves to the wrapper in this namespace, not the API type, because
        /// types in the enclosing namespace take precedence over using directives.
        /// </summary>
        public virtual IPosition Position
        {
            get
            {
                if (obj != null)
                    return new TPosition(((global::Tekla.Structures.Model.SurfaceTreatment)obj).Position);
                else
                    return null;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.SurfaceTreatment)obj).Position = (global::Tekla.Structures.Model.Position)value.Obj;
            }
        }
        public virtual IPoint StartPoint
        {
            get
            {
                if (obj != null)
                    return new TPoint(((global::Tekla.Structures.Model.SurfaceTreatment)obj).StartPoint);
                else
                    return null;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.SurfaceTreatment)obj).StartPoint = (global::Tekla.Structures.Geometry3d.Point)value.Obj;
            }
        }
        /// <summary>
        /// Plain numeric pass-through. Returns 0 when unattached, the same as a real zero
        /// thickness.
        /// </summary>
        public virtual double Thickness
        {
            get {
                if (obj != null)
                    return ((global::Tekla.Structures.Model.SurfaceTreatment)obj).Thickness;
                else
                    return 0.0D;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.SurfaceTreatment)obj).Thickness = value;
            }
        }
        /// <summary>
        /// Read-only like Color, using the same name-based conversion, with SPECIAL_MIX as the
        /// unattached default.
        /// </summary>
        public virtual QuavoRio.Api.Model.TSurfaceTreatment.SurfaceTypeEnum Type
        {
            get
            {
                if (obj != null)
                    return (QuavoRio.Api.Model.TSurfaceTreatment.SurfaceTypeEnum)Enum.Parse(typeof(QuavoRio.Api.Model.TSurfaceTreatment.SurfaceTypeEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TSurfaceTreatment.SurfaceTypeEnum), ((global::Tekla.Structures.Model.SurfaceTreatment)obj).Type));
                else
                    return QuavoRio.Api.Model.TSurfaceTreatment.SurfaceTypeEnum.SPECIAL_MIX;
            }
        }
        public virtual string TypeName
        {
            get
            {
                if (obj != null)
                    return ((global::Tekla.Structures.Model.SurfaceTreatment)obj).TypeName;
                else
                    return string.Empty;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.SurfaceTreatment)obj).TypeName = value;
            }
        }
        /// <summary>
        /// Creates a new Tekla SurfaceTreatment so property writes on a freshly built wrapper are
        /// stored rather than ignored.
        /// </summary>
        public TSurfaceTreatment()
        {
            obj = new global::Tekla.Structures.Model.SurfaceTreatment();
        }
        public TSurfaceTreatment(object obj) :base(obj)
        {}
    }
}
