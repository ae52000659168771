/*
 * Wraps a native CoordinateSystem made of an origin point and X and Y axis vectors. The getters
 * return new TPoint or TVector wrappers around the native members, or null when no native object
 * is held. The setters unwrap the value through Obj and do nothing when obj is null. The
 * three-argument constructor unwraps and casts each argument before building the native system.
 */
using System;
using QuavoRio.Api.Geometry3d;

namespace QuavoRio.V2022.Geometry3d
{
    [Serializable]
    public class TCoordinateSystem : QuavoRio.Api.Geometry3d.TCoordinateSystem
    {
        public override IVector AxisX
        {
            get
            {
                if(obj == null)
                    return null;

                // A new TVector is made on every read, so two reads never return the same wrapper
                // object.
                return new TVector(((global::Tekla.Structures.Geometry3d.CoordinateSystem)obj).AxisX);
            }
            set
            {
                if(obj != null)
                    ((global::Tekla.Structures.Geometry3d.CoordinateSystem)obj).AxisX = (global::Tekla.Structures.Geometry3d.Vector)value.Obj;
            }
        }
        public override IVector AxisY
        {
            get
            {
                if(obj == null)
                    return null;

                return new TVector(((global::Tekla.Structures.Geometry3d.CoordinateSystem)obj).AxisY);
            }
            set
            {
                if(obj != null)
                    ((global::Tekla.Structures.Geometry3d.CoordinateSystem)obj).AxisY = (global::Tekla.Structures.Geometry3d.Vector)value.Obj;
            }
        }
        public override IPoint Origin
        {
            get
            {
                if(obj == null)
                    return null;

                return new TPoint(((global::Tekla.Structures.Geometry3d.CoordinateSystem)obj).Origin);
            }
            set
            {
                if(obj != null)
                    ((global::Tekla.Structures.Geometry3d.CoordinateSystem)obj).Origin = (global::Tekla.Structures.Geometry3d.Point)value.Obj;
            }
        }
        public TCoordinateSystem()
        {
            obj = new global::Tekla.Structures.Geometry3d.CoordinateSystem();
        }
        public TCoordinateSystem(IPoint Origin, IVector AxisX, IVector AxisY)
        {
            obj = new global::Tekla.Structures.Geometry3d.CoordinateSystem((global::Tekla.Structures.Geometry3d.Point)Origin.Obj, (global::Tekla.Structures.Geometry3d.Vector)AxisX.Obj, (global::Tekla.Structures.Geometry3d.Vector)AxisY.Obj);
        }
        public TCoordinateSystem(object obj) : base(obj)
        {
        }
    }
}
