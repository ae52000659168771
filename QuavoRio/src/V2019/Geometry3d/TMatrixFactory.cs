/*
 * Exposes Tekla's static MatrixFactory methods as overridable instance methods. Each method
 * unwraps its coordinate systems or axis vector through Obj and calls the matching static Tekla
 * method. It then wraps the returned Tekla Matrix in a new TMatrix. None of these methods read
 * obj, so the Tekla Matrix stored by the default constructor plays no part in them.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace QuavoRio.V2019.Geometry3d
{
    [Serializable()]
    public class TMatrixFactory : QuavoRio.Api.Geometry3d.TMatrixFactory
    {
        public TMatrixFactory()
            : base()
        {
            obj = new global::Tekla.Structures.Geometry3d.Matrix();
        }

        public TMatrixFactory(object obj)
            : base(obj)
        { }

        public override Api.Geometry3d.IMatrix ByCoordinateSystems(Api.Geometry3d.ICoordinateSystem CoordSys1, Api.Geometry3d.ICoordinateSystem CoordSys2)
        {
            return new TMatrix(global::Tekla.Structures.Geometry3d.MatrixFactory.ByCoordinateSystems((global::Tekla.Structures.Geometry3d.CoordinateSystem)CoordSys1.Obj, (global::Tekla.Structures.Geometry3d.CoordinateSystem)CoordSys2.Obj));
        }

        public override Api.Geometry3d.IMatrix FromCoordinateSystem(Api.Geometry3d.ICoordinateSystem CoordSys)
        {
            return new TMatrix(global::Tekla.Structures.Geometry3d.MatrixFactory.FromCoordinateSystem((global::Tekla.Structures.Geometry3d.CoordinateSystem)CoordSys.Obj));
        }

        public override Api.Geometry3d.IMatrix Rotate(double Angle, Api.Geometry3d.IVector Axis)
        {
            // Angle and the Tekla vector behind Axis go to Tekla unchanged, so the angle unit is
            // whatever MatrixFactory.Rotate expects.
            return new TMatrix(global::Tekla.Structures.Geometry3d.MatrixFactory.Rotate(Angle, (global::Tekla.Structures.Geometry3d.Vector)Axis.Obj));
        }

        public override Api.Geometry3d.IMatrix ToCoordinateSystem(Api.Geometry3d.ICoordinateSystem CoordSys)
        {
            return new TMatrix(global::Tekla.Structures.Geometry3d.MatrixFactory.ToCoordinateSystem((global::Tekla.Structures.Geometry3d.CoordinateSystem)CoordSys.Obj));
        }
    }
}
