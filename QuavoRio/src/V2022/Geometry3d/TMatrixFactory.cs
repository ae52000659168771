/*
 * Turns coordinate systems and rotations into TMatrix wrappers. Each method unwraps its arguments,
 * calls the static native MatrixFactory and wraps the returned native Matrix. The arguments must
 * wrap native CoordinateSystem or Vector objects, or the casts throw InvalidCastException.
 */
using System;
using QuavoRio.Api.Geometry3d;

namespace QuavoRio.V2022.Geometry3d
{
    [Serializable]
    public class TMatrixFactory : QuavoRio.Api.Geometry3d.TMatrixFactory
    {
        public TMatrixFactory()
        {
            obj = new global::Tekla.Structures.Geometry3d.Matrix();
        }
        public TMatrixFactory(object obj) : base(obj)
        {
        }
        public override IMatrix ByCoordinateSystems(ICoordinateSystem CoordSys1, ICoordinateSystem CoordSys2)
        {
            return new TMatrix(global::Tekla.Structures.Geometry3d.MatrixFactory.ByCoordinateSystems((global::Tekla.Structures.Geometry3d.CoordinateSystem)CoordSys1.Obj, (global::Tekla.Structures.Geometry3d.CoordinateSystem)CoordSys2.Obj));
        }
        public override IMatrix FromCoordinateSystem(ICoordinateSystem CoordSys)
        {
            return new TMatrix(global::Tekla.Structures.Geometry3d.MatrixFactory.FromCoordinateSystem((global::Tekla.Structures.Geometry3d.CoordinateSystem)CoordSys.Obj));
        }
        public override IMatrix Rotate(double Angle, IVector Axis)
        {
            // Angle and the unwrapped axis go to the native Rotate unchanged, so Angle is in
            // whatever unit that native call expects.
            return new TMatrix(global::Tekla.Structures.Geometry3d.MatrixFactory.Rotate(Angle, (global::Tekla.Structures.Geometry3d.Vector)Axis.Obj));
        }
        public override IMatrix ToCoordinateSystem(ICoordinateSystem CoordSys)
        {
            return new TMatrix(global::Tekla.Structures.Geometry3d.MatrixFactory.ToCoordinateSystem((global::Tekla.Structures.Geometry3d.CoordinateSystem)CoordSys.Obj));
        }
    }
}
