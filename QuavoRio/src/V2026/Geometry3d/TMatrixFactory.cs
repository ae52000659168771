/*
 * Builds transformation matrices by calling the static core MatrixFactory methods with unwrapped
 * coordinate systems or an axis vector. Each result is wrapped in a new TMatrix.
 */
using System;
using QuavoRio.Api.Geometry3d;

using Core = global::Tekla.Structures.Geometry3d;
using Tekla = QuavoRio.Api.Geometry3d;

namespace QuavoRio.V2026.Geometry3d
{
    [global::System.Serializable]
    public class TMatrixFactory: Api.Geometry3d.TMatrixFactory
    {
        public TMatrixFactory() { obj = new Core.Matrix(); }
        public TMatrixFactory(object obj) : base(obj) { }
    
        /// <summary>
        /// None of these methods read this instance's obj. The argument order is kept for the core
        /// call, so CoordSys1 and CoordSys2 keep their roles.
        /// </summary>
        public override Api.Geometry3d.IMatrix ByCoordinateSystems(Api.Geometry3d.ICoordinateSystem CoordSys1, Api.Geometry3d.ICoordinateSystem CoordSys2)
        {
            return new TMatrix(Core.MatrixFactory.ByCoordinateSystems((Core.CoordinateSystem)CoordSys1.Obj, (Core.CoordinateSystem)CoordSys2.Obj));
        }

        public override Api.Geometry3d.IMatrix FromCoordinateSystem(Api.Geometry3d.ICoordinateSystem CoordSys)
        {
            return new TMatrix(Core.MatrixFactory.FromCoordinateSystem((Core.CoordinateSystem)CoordSys.Obj));
        }

        /// <summary>
        /// Angle and the unwrapped axis go to the core Rotate as given, with no unit conversion
        /// here.
        /// </summary>
        public override Api.Geometry3d.IMatrix Rotate(double Angle, Api.Geometry3d.IVector Axis)
        {
            return new TMatrix(Core.MatrixFactory.Rotate(Angle, (Core.Vector)Axis.Obj));
        }

        public override Api.Geometry3d.IMatrix ToCoordinateSystem(Api.Geometry3d.ICoordinateSystem CoordSys)
        {
            return new TMatrix(Core.MatrixFactory.ToCoordinateSystem((Core.CoordinateSystem)CoordSys.Obj));
        }
    }
}
