/*
 * Wraps a core CoordinateSystem. Its origin and X and Y axes are handed out as TPoint and TVector
 * wrappers, and unwrapped core objects are written back.
 */
using System;
using QuavoRio.Api.Geometry3d;

using Core = global::Tekla.Structures.Geometry3d;
using Tekla = QuavoRio.Api.Geometry3d;

namespace QuavoRio.V2026.Geometry3d
{
    [global::System.Serializable]
    public class TCoordinateSystem: Api.Geometry3d.TCoordinateSystem
    {
        /// <summary>
        /// Each read builds a new wrapper over the core value. Setters unwrap value.Obj, so a null
        /// value throws instead of clearing the axis.
        /// </summary>
        public override Api.Geometry3d.IVector AxisX { get { return obj == null ? null : new TVector(((Core.CoordinateSystem)obj).AxisX); } set { if (obj != null) ((Core.CoordinateSystem)obj).AxisX = (Core.Vector)value.Obj; } }
        public override Api.Geometry3d.IVector AxisY { get { return obj == null ? null : new TVector(((Core.CoordinateSystem)obj).AxisY); } set { if (obj != null) ((Core.CoordinateSystem)obj).AxisY = (Core.Vector)value.Obj; } }
        public override Api.Geometry3d.IPoint Origin { get { return obj == null ? null : new TPoint(((Core.CoordinateSystem)obj).Origin); } set { if (obj != null) ((Core.CoordinateSystem)obj).Origin = (Core.Point)value.Obj; } }

        public TCoordinateSystem() { obj = new Core.CoordinateSystem(); }
        /// <summary>
        /// The three arguments are unwrapped and passed to the core constructor in origin, X, Y
        /// order.
        /// </summary>
        public TCoordinateSystem(Api.Geometry3d.IPoint Origin, Api.Geometry3d.IVector AxisX, Api.Geometry3d.IVector AxisY) { obj = new Core.CoordinateSystem((Core.Point)Origin.Obj, (Core.Vector)AxisX.Obj, (Core.Vector)AxisY.Obj); }
        public TCoordinateSystem(object obj) : base(obj) { }
    }
}
