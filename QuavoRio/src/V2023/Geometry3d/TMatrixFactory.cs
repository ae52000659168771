/*
 * Produces TMatrix transforms from coordinate systems or a rotation. It calls the static Tekla
 * Structures MatrixFactory methods and wraps each result in a new TMatrix. Each argument's Obj is
 * cast to the Tekla CoordinateSystem or Vector, so arguments must be non-null wrappers of those
 * types. The methods read nothing from this instance's obj.
 */
using System;
using QuavoRio.Api.Geometry3d;

namespace QuavoRio.V2023.Geometry3d
{
    [Serializable]
    public class TMatrixFactory : QuavoRio.Api.Geometry3d.TMatrixFactory
    {
        public TMatrixFactory() : base() { obj = new global::Tekla.Structures.Geometry3d.Matrix(); }
        public TMatrixFactory(object obj) : base(obj) { }
        public override IMatrix ByCoordinateSystems(ICoordinateSystem CoordSys1, ICoordinateSystem CoordSys2)
        { return new TMatrix(global::Tekla.Structures.Geometry3d.MatrixFactory.ByCoordinateSystems(
            (global::Tekla.Structures.Geometry3d.CoordinateSystem)CoordSys1.Obj,
            (global::Tekla.Structures.Geometry3d.CoordinateSystem)CoordSys2.Obj)); }
        public override IMatrix FromCoordinateSystem(ICoordinateSystem CoordSys)
        { return new TMatrix(global::Tekla.Structures.Geometry3d.MatrixFactory.FromCoordinateSystem(
            (global::Tekla.Structures.Geometry3d.CoordinateSystem)CoordSys.Obj)); }
        /// <summary>
        /// Angle goes through unchanged, in whatever unit MatrixFactory.Rotate expects.
        /// </summary>
        public override IMatrix Rotate(double Angle, IVector Axis)
        { return new TMatrix(global::Tekla.Structures.Geometry3d.MatrixFactory.Rotate(Angle,
            (global::Tekla.Structures.Geometry3d.Vector)Axis.Obj)); }
        public override IMatrix ToCoordinateSystem(ICoordinateSystem CoordSys)
        { return new TMatrix(global::Tekla.Structures.Geometry3d.MatrixFactory.ToCoordinateSystem(
            (global::Tekla.Structures.Geometry3d.CoordinateSystem)CoordSys.Obj)); }
    }
}
