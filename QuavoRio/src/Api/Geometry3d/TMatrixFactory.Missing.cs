using System.Collections;
using System;

namespace QuavoRio.Api.Geometry3d
{
    /// <summary>
    /// Written piece: the members of the interface that this wrapper base declared for the
    /// versions to override. The base holds no native object of its own, so what needs one is
    /// not supported here.
    /// </summary>
    public partial class TMatrixFactory
    {
        public virtual IMatrix ByCoordinateSystems(ICoordinateSystem CoordSys1, ICoordinateSystem CoordSys2) => throw new NotSupportedException("TMatrixFactory.ByCoordinateSystems: the version's wrapper does this");
        public virtual IMatrix FromCoordinateSystem(ICoordinateSystem CoordSys) => throw new NotSupportedException("TMatrixFactory.FromCoordinateSystem: the version's wrapper does this");
        public virtual IMatrix Rotate(double Angle, IVector Axis) => throw new NotSupportedException("TMatrixFactory.Rotate: the version's wrapper does this");
        public virtual IMatrix ToCoordinateSystem(ICoordinateSystem CoordSys) => throw new NotSupportedException("TMatrixFactory.ToCoordinateSystem: the version's wrapper does this");
    }
}
