/*
 * Creates matrices that transform between two coordinate systems, to or from one system, or rotate
 * about an axis.
 */
namespace QuavoRio.Api.Geometry3d
{
    public interface IMatrixFactory : ITekla
    {
        IMatrix ByCoordinateSystems(ICoordinateSystem CoordSys1, ICoordinateSystem CoordSys2);
        IMatrix FromCoordinateSystem(ICoordinateSystem CoordSys);
        IMatrix Rotate(double Angle, IVector Axis);
        IMatrix ToCoordinateSystem(ICoordinateSystem CoordSys);
    }
}
