/*
 * Wraps a native Tekla Structures model plane, held in the inherited obj field, and exposes its
 * origin and two axis vectors through the Api geometry interfaces. Each read wraps the native
 * point or vector in a new TPoint or TVector. Each write casts the value's Obj back to the native
 * type. When obj is null, getters return null and setters do nothing.
 */
using System;

namespace QuavoRio.V2019i.Model
{
    /// <summary>
    /// Geometria de planos.
    /// </summary>
    [Serializable]
    public class TPlane: Api.Model.TPlane
    {
        /// <summary>
        /// Vector del eje X.
        /// </summary>
        public override Api.Geometry3d.IVector AxisX
        {
            get
            {
                if (obj == null)
                    return null;
                return new Geometry3d.TVector(((global::Tekla.Structures.Model.Plane)obj).AxisX);
            }
            set
            {
                // The value must be non-null and its Obj a native Geometry3d.Vector, or this line
                // throws before the plane changes.
                if (obj != null)
                    ((global::Tekla.Structures.Model.Plane)obj).AxisX = (global::Tekla.Structures.Geometry3d.Vector)value.Obj;
            }
        }
        /// <summary>
        /// Vector del eje Y.
        /// </summary>
        public override Api.Geometry3d.IVector AxisY
        {
            get
            {
                if (obj == null)
                    return null;
                return new Geometry3d.TVector(((global::Tekla.Structures.Model.Plane)obj).AxisY);
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.Plane)obj).AxisY = (global::Tekla.Structures.Geometry3d.Vector)value.Obj;
            }
        }
        /// <summary>
        /// Ejes del sistema de coordenadas.
        /// </summary>
        public override Api.Geometry3d.IPoint Origin
        {
            get
            {
                if (obj == null)
                    return null;
                return new Geometry3d.TPoint(((global::Tekla.Structures.Model.Plane)obj).Origin);
            }
            set
            {
                // The value's Obj must be a native Geometry3d.Point, or the cast throws.
                if (obj != null)
                    ((global::Tekla.Structures.Model.Plane)obj).Origin = (global::Tekla.Structures.Geometry3d.Point)value.Obj;
            }
        }
        /// <summary>
        /// Constructor.
        /// </summary>
        public TPlane() : base()
        {
            // Creating the native plane here means the properties work right away, instead of
            // returning null or doing nothing.
            obj = new global::Tekla.Structures.Model.Plane();
        }
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="obj">Objeto del entorno de tekla.</param>
        public TPlane(object obj) : base(obj)
        {
        }
    }
}
