/*
 * Exposes a Tekla CoordinateSystem, held in the inherited obj field, through an origin property
 * and two axis properties. Reads wrap the current Tekla point or vector in a new TPoint or
 * TVector. Writes unwrap the given wrapper through Obj and store its Tekla object. With obj null,
 * reads return null and writes are dropped.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace QuavoRio.V2019.Geometry3d
{
    [Serializable()]
    public class TCoordinateSystem : QuavoRio.Api.Geometry3d.TCoordinateSystem
    {
        public override Api.Geometry3d.IVector AxisX
        {
            get
            {
                if (obj != null)
                    return new TVector(((global::Tekla.Structures.Geometry3d.CoordinateSystem)obj).AxisX);
                else
                    return null;
            }

            // value must wrap a Tekla Vector, or the cast throws InvalidCastException; a null
            // value throws NullReferenceException when Obj is read.
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Geometry3d.CoordinateSystem)obj).AxisX = (global::Tekla.Structures.Geometry3d.Vector)value.Obj;
            }
        }

        public override Api.Geometry3d.IVector AxisY
        {
            get
            {
                if (obj != null)
                    return new TVector(((global::Tekla.Structures.Geometry3d.CoordinateSystem)obj).AxisY);
                else
                    return null;
            }

            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Geometry3d.CoordinateSystem)obj).AxisY = (global::Tekla.Structures.Geometry3d.Vector)value.Obj;
            }
        }

        public override Api.Geometry3d.IPoint Origin
        {
            get
            {
                if (obj != null)
                    return new TPoint(((global::Tekla.Structures.Geometry3d.CoordinateSystem)obj).Origin);
                else
                    return null;
            }

            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Geometry3d.CoordinateSystem)obj).Origin = (global::Tekla.Structures.Geometry3d.Point)value.Obj;
            }
        }

        public TCoordinateSystem()
            : base()
        {
            obj = new global::Tekla.Structures.Geometry3d.CoordinateSystem();
        }

        /// <summary>
        /// AxisX and AxisY must wrap Tekla Vector objects, as a TVector does. A plain TPoint holds
        /// a Tekla Point, which fails the Vector cast.
        /// </summary>
        public TCoordinateSystem(Api.Geometry3d.IPoint Origin, Api.Geometry3d.IVector AxisX, Api.Geometry3d.IVector AxisY)
        {
            obj = new global::Tekla.Structures.Geometry3d.CoordinateSystem((global::Tekla.Structures.Geometry3d.Point)Origin.Obj, (global::Tekla.Structures.Geometry3d.Vector)AxisX.Obj, (global::Tekla.Structures.Geometry3d.Vector)AxisY.Obj);
        }

        public TCoordinateSystem(object obj)
            : base(obj)
        { }
    }
}
