/*
 * Forwards matrix construction to the host's static MatrixFactory. Each method unwraps its
 * coordinate system or vector arguments through Obj, calls the matching host factory method and
 * wraps the returned host matrix in a new TMatrix.
 */
using System;
using Tekla.Structures.Geometry3d;

namespace QuavoRio.V2019i.Geometry3d
{
    [Serializable]
    public class TMatrixFactory : Api.Geometry3d.TMatrixFactory
    {
        public TMatrixFactory():base()
        {
            obj=new Matrix();
        }
        public TMatrixFactory(object obj):base(obj)
        {
        }
        public override Api.Geometry3d.IMatrix ByCoordinateSystems(Api.Geometry3d.ICoordinateSystem CoordSys1, Api.Geometry3d.ICoordinateSystem CoordSys2)
        {
            // CoordSys1 and CoordSys2 reach the host in the order given; an argument whose Obj is
            // not a host CoordinateSystem makes the cast throw InvalidCastException.
            return new TMatrix((object)MatrixFactory.ByCoordinateSystems((CoordinateSystem)CoordSys1.Obj, (CoordinateSystem)CoordSys2.Obj));
        }
        public override Api.Geometry3d.IMatrix FromCoordinateSystem(Api.Geometry3d.ICoordinateSystem CoordSys)
        {
            return new TMatrix((object)MatrixFactory.FromCoordinateSystem((CoordinateSystem)CoordSys.Obj));
        }
        public override Api.Geometry3d.IMatrix Rotate(double Angle, Api.Geometry3d.IVector Axis)
        {
            return new TMatrix((object)MatrixFactory.Rotate(Angle, (Vector)Axis.Obj));
        }
        public override Api.Geometry3d.IMatrix ToCoordinateSystem(Api.Geometry3d.ICoordinateSystem CoordSys)
        {
            return new TMatrix((object)MatrixFactory.ToCoordinateSystem((CoordinateSystem)CoordSys.Obj));
        }
    }
}
