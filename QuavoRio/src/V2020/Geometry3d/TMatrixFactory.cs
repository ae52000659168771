/*
 * Exposes Tekla's static MatrixFactory through an instance. Each method unwraps its coordinate
 * systems or vector through Obj, calls the matching static factory method and wraps the returned
 * Tekla Matrix in a new TMatrix. None of the factory methods reads obj, so the Matrix set by the
 * default constructor plays no part in them.
 */
using System;
using QuavoRio.Api.Geometry3d;

namespace QuavoRio.V2020.Geometry3d
{
    [Serializable]
    public class TMatrixFactory : Api.Geometry3d.TMatrixFactory
    {
        public TMatrixFactory() : base()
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
            // Angle and the unwrapped Axis go to Tekla unchanged; Axis must wrap a Tekla Vector.
            return new TMatrix(global::Tekla.Structures.Geometry3d.MatrixFactory.Rotate(Angle, (global::Tekla.Structures.Geometry3d.Vector)Axis.Obj));
        }

        public override IMatrix ToCoordinateSystem(ICoordinateSystem CoordSys)
        {
            return new TMatrix(global::Tekla.Structures.Geometry3d.MatrixFactory.ToCoordinateSystem((global::Tekla.Structures.Geometry3d.CoordinateSystem)CoordSys.Obj));
        }
    }
}
