/*
 * Wraps a Tekla CoordinateSystem and exposes its origin and two axes as TPoint and TVector
 * objects. Getters wrap the current Tekla value in a new object, and setters store the value's
 * unwrapped Obj. Getters return null and setters do nothing while obj is null.
 */
using System;

using Tekla.Structures.Geometry3d;


namespace QuavoRio.V2020.Geometry3d
{
    [Serializable]
    public class TCoordinateSystem : Api.Geometry3d.TCoordinateSystem
    {
        public override Api.Geometry3d.IVector AxisX
        {
            get
            {
                if (obj == null) return null;
                return new TVector(((CoordinateSystem)obj).AxisX);
            }
            set
            {
                // The new axis must wrap a Tekla Vector; a TPoint holding a plain Point fails the
                // cast.
                if (obj == null) return;
                ((CoordinateSystem)obj).AxisX = (Vector)value.Obj;
            }
        }

        public override Api.Geometry3d.IVector AxisY
        {
            get
            {
                if (obj == null) return null;
                return new TVector(((CoordinateSystem)obj).AxisY);
            }
            set
            {
                if (obj == null) return;
                ((CoordinateSystem)obj).AxisY = (Vector)value.Obj;
            }
        }

        public override Api.Geometry3d.IPoint Origin
        {
            get
            {
                if (obj == null) return null;
                return new TPoint(((CoordinateSystem)obj).Origin);
            }
            set
            {
                if (obj == null) return;
                ((CoordinateSystem)obj).Origin = (Point)value.Obj;
            }
        }

        public TCoordinateSystem() : base()
        {
            obj = new CoordinateSystem();
        }

        public TCoordinateSystem(Api.Geometry3d.IPoint Origin, Api.Geometry3d.IVector AxisX, Api.Geometry3d.IVector AxisY) : base()
        {
            // All three arguments are unwrapped through Obj; Origin must wrap a Tekla Point and
            // both axes must wrap a Tekla Vector.
            obj = new CoordinateSystem((global::Tekla.Structures.Geometry3d.Point)Origin.Obj, (global::Tekla.Structures.Geometry3d.Vector)AxisX.Obj, (global::Tekla.Structures.Geometry3d.Vector)AxisY.Obj);
        }

        public TCoordinateSystem(object obj) : base(obj)
        {
        }
    }
}
