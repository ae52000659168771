/*
 * Wraps a Tekla Structures SurfaceTreatment in the inherited obj field and exposes its settings
 * through the API interface. Each property checks obj first: reads fall back to an empty string,
 * false, 0, null or a fixed enum constant, and writes are dropped when nothing is wrapped. Points,
 * the father part, material, contour and position come back in new wrapper objects on each read.
 * On write they are unwrapped by casting the argument's Obj to the library type. Color and Type
 * are read-only here.
 */
using System;

namespace QuavoRio.V2024.Model
{
    /// <summary>
    /// Represents a surface treatment which is attached to a part as a container. Plane surface
    /// treatment covers a certain surface area on the container.
    /// </summary>
    [System.Serializable]
    public class TSurfaceTreatment : TModelObject, Api.Model.ISurfaceTreatment
    {
        #region Properties

        public virtual string Class
        {
            get { return obj!=null ? ((global::Tekla.Structures.Model.SurfaceTreatment)obj).Class : string.Empty; }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.SurfaceTreatment)obj).Class = value;
            }
        }
        /// <summary>
        /// The library color is passed to Enum.GetName with the API enum type, which looks it up by
        /// numeric value, and the resulting name is then parsed. The two enums therefore match only
        /// through equal numbers. A number with no API name yields null, which makes Enum.Parse
        /// throw. WHITE is returned only when no object is wrapped.
        /// </summary>
        public virtual Api.Model.TSurfaceTreatment.SurfaceColorEnum Color
        {
            get { return obj != null ? (Api.Model.TSurfaceTreatment.SurfaceColorEnum)Enum.Parse(typeof(Api.Model.TSurfaceTreatment.SurfaceColorEnum), Enum.GetName(typeof(Api.Model.TSurfaceTreatment.SurfaceColorEnum), ((global::Tekla.Structures.Model.SurfaceTreatment)obj).Color)) : Api.Model.TSurfaceTreatment.SurfaceColorEnum.WHITE; }
        }
        public virtual bool CutByFatherBooleans
        {
            get { return obj != null ? ((global::Tekla.Structures.Model.SurfaceTreatment)obj).CutByFatherBooleans : false; }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.SurfaceTreatment)obj).CutByFatherBooleans = value;
            }
        }
        public virtual Api.Geometry3d.IPoint EndPoint
        {
            // Reads return a new Api TPoint around the library point. The setter casts value.Obj
            // to the library Point, so a null value throws NullReferenceException even when obj is
            // set.
            get { return obj != null ? new Api.Geometry3d.TPoint(((global::Tekla.Structures.Model.SurfaceTreatment)obj).EndPoint) : null; }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.SurfaceTreatment)obj).EndPoint = (global::Tekla.Structures.Geometry3d.Point)value.Obj;
            }
        }
        /// <summary>
        /// The library's Father is wrapped in a new TPart on every read. Writing requires value.Obj
        /// to be a library Part; otherwise the cast throws InvalidCastException.
        /// </summary>
        public virtual Api.Model.IPart Father
        {
            get { return obj != null ? new TPart(((global::Tekla.Structures.Model.SurfaceTreatment)obj).Father) : null; }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.SurfaceTreatment)obj).Father = (global::Tekla.Structures.Model.Part)value.Obj;
            }
        }
        public virtual Api.Model.IMaterial Material
        {
            get { return obj != null ? new TMaterial(((global::Tekla.Structures.Model.SurfaceTreatment)obj).Material) : null; }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.SurfaceTreatment)obj).Material = (global::Tekla.Structures.Model.Material)value.Obj;
            }
        }
        public virtual string Name
        {
            get { return obj != null ? ((global::Tekla.Structures.Model.SurfaceTreatment)obj).Name : string.Empty; }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.SurfaceTreatment)obj).Name = value;
            }
        }
        /// <summary>
        /// Each read wraps the library Contour in a new TContour, and a written value must wrap a
        /// library Contour.
        /// </summary>
        public virtual Api.Model.IContour Polygon
        {
            get { return obj != null ? new TContour(((global::Tekla.Structures.Model.SurfaceTreatment)obj).Polygon) : null; }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.SurfaceTreatment)obj).Polygon = (global::Tekla.Structures.Model.Contour)value.Obj;
            }
        }
        public virtual Api.Model.IPosition Position
        {
            get { return obj != null ? new TPosition(((global::Tekla.Structures.Model.SurfaceTreatment)obj).Position) : null; }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.SurfaceTreatment)obj).Position = (global::Tekla.Structures.Model.Position)value.Obj;
            }
        }
        public virtual Api.Geometry3d.IPoint StartPoint
        {
            get { return obj != null ? new Api.Geometry3d.TPoint(((global::Tekla.Structures.Model.SurfaceTreatment)obj).StartPoint) : null; }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.SurfaceTreatment)obj).StartPoint = (global::Tekla.Structures.Geometry3d.Point)value.Obj;
            }
        }
        /// <summary>
        /// Reads 0 when nothing is wrapped, which looks the same here as a real zero thickness.
        /// </summary>
        public virtual double Thickness
        {
            get { return obj != null ? ((global::Tekla.Structures.Model.SurfaceTreatment)obj).Thickness : 0; }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.SurfaceTreatment)obj).Thickness = value;
            }
        }
        /// <summary>
        /// Converted by numeric value in the same way as Color. SPECIAL_MIX is only the fallback
        /// for an unwrapped instance, not a value read from the model.
        /// </summary>
        public virtual Api.Model.TSurfaceTreatment.SurfaceTypeEnum Type
        {
            get { return obj != null ? (Api.Model.TSurfaceTreatment.SurfaceTypeEnum)Enum.Parse(typeof(Api.Model.TSurfaceTreatment.SurfaceTypeEnum), Enum.GetName(typeof(Api.Model.TSurfaceTreatment.SurfaceTypeEnum), ((global::Tekla.Structures.Model.SurfaceTreatment)obj).Type)) : Api.Model.TSurfaceTreatment.SurfaceTypeEnum.SPECIAL_MIX; }
        }
        public virtual string TypeName
        {
            get { return obj != null ? ((global::Tekla.Structures.Model.SurfaceTreatment)obj).TypeName : string.Empty; }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.SurfaceTreatment)obj).TypeName = value;
            }
        }
        #endregion

        #region Constructor
        public TSurfaceTreatment()
        {
            // The parameterless form always builds a surface treatment, not yet inserted
            // into the model.
            obj = new global::Tekla.Structures.Model.SurfaceTreatment();
        }

        /// <summary>
        /// Wraps an existing object instead of creating one. Every member casts obj to
        /// SurfaceTreatment, so any other type fails with InvalidCastException on first use.
        /// </summary>
        public TSurfaceTreatment(object obj) : base(obj)
        { }
        #endregion
    }
}
