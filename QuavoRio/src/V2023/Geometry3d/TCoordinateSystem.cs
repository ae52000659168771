/*
 * Wraps a Tekla Structures CoordinateSystem, an origin point plus X and Y axis vectors. Getters
 * wrap the inner values in new TPoint or TVector objects on each read. Setters unwrap the given
 * value's Obj and cast it to the Tekla type. With no inner object, getters return null and setters
 * do nothing.
 */
using System;
using QuavoRio.Api.Geometry3d;

namespace QuavoRio.V2023.Geometry3d
{
    [Serializable]
    public class TCoordinateSystem : QuavoRio.Api.Geometry3d.TCoordinateSystem
    {
        public override IVector AxisX
        { 
            get
            {
                if (obj == null) { return null; }
                return new TVector(((global::Tekla.Structures.Geometry3d.CoordinateSystem)obj).AxisX);
            }
            set
            {
                // A null value throws here because its Obj is read before assignment; the same
                // holds for AxisY and Origin.
                if (obj != null)
                { ((global::Tekla.Structures.Geometry3d.CoordinateSystem)obj).AxisX = (global::Tekla.Structures.Geometry3d.Vector)value.Obj;  }
            }
        }
        public override IVector AxisY
        {
            get
            {
                if (obj == null) { return null; }
                return new TVector(((global::Tekla.Structures.Geometry3d.CoordinateSystem)obj).AxisY);
            }
            set
            {
                if (obj != null)
                { ((global::Tekla.Structures.Geometry3d.CoordinateSystem)obj).AxisY = (global::Tekla.Structures.Geometry3d.Vector)value.Obj; }
            }
        }
        public override IPoint Origin
        {
            get
            {
                if (obj == null) { return null; }
                return new TPoint(((global::Tekla.Structures.Geometry3d.CoordinateSystem)obj).Origin);
            }
            set
            {
                if (obj != null)
                { ((global::Tekla.Structures.Geometry3d.CoordinateSystem)obj).Origin = (global::Tekla.Structures.Geometry3d.Point)value.Obj; }
            }
        }
        public TCoordinateSystem() : base() { obj = new global::Tekla.Structures.Geometry3d.CoordinateSystem(); }
        /// <summary>
        /// All three arguments must be non-null, with a Tekla Point and Tekla Vectors in their Obj,
        /// or the casts fail.
        /// </summary>
        public TCoordinateSystem(IPoint Origin, IVector AxisX, IVector AxisY)
        { obj = new global::Tekla.Structures.Geometry3d.CoordinateSystem((global::Tekla.Structures.Geometry3d.Point)Origin.Obj, (global::Tekla.Structures.Geometry3d.Vector)AxisX.Obj, (global::Tekla.Structures.Geometry3d.Vector)AxisY.Obj); }
        public TCoordinateSystem(object obj) : base(obj) { }
    }
}
