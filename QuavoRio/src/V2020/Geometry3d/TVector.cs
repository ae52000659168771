/*
 * Wraps a Tekla Vector. It reuses TPoint for coordinates, equality and translation and adds the
 * vector operations. The value constructors first run TPoint's default constructor, which makes a
 * Point, and then replace obj with a Tekla Vector. Methods that take another vector unwrap its Obj
 * and cast it to a Tekla Vector, and vector results come back as new TVector objects.
 */
using System;

using QuavoRio.Api.Geometry3d;
using Tekla.Structures.Geometry3d;


namespace QuavoRio.V2020.Geometry3d
{
    [Serializable]
    public class TVector : TPoint, IVector
    {
        public TVector() : base()
        {
            obj = new global::Tekla.Structures.Geometry3d.Vector();
        }

        public TVector(Api.Geometry3d.IPoint Point) : base()
        {
            obj = new global::Tekla.Structures.Geometry3d.Vector((global::Tekla.Structures.Geometry3d.Point)Point.Obj);
        }

        public TVector(double X, double Y, double Z) : base()
        {
            obj = new global::Tekla.Structures.Geometry3d.Vector(X, Y, Z);
        }

        public TVector(object obj) : base(obj)
        {
        }

        public Api.Geometry3d.IVector Cross(Api.Geometry3d.IVector Vector)
        {
            // The argument must wrap a Tekla Vector; a TPoint around a plain Point fails the cast.
            return new TVector(((global::Tekla.Structures.Geometry3d.Vector)obj).Cross((global::Tekla.Structures.Geometry3d.Vector)Vector.Obj));
        }

        public double Dot(Api.Geometry3d.IVector Vector)
        {
            return ((global::Tekla.Structures.Geometry3d.Vector)obj).Dot((global::Tekla.Structures.Geometry3d.Vector)Vector.Obj);
        }

        public double GetAngleBetween(Api.Geometry3d.IVector Vector)
        {
            return ((global::Tekla.Structures.Geometry3d.Vector)obj).GetAngleBetween((global::Tekla.Structures.Geometry3d.Vector)Vector.Obj);
        }

        public Api.Geometry3d.IVector GetNormal()
        {
            return new TVector(((global::Tekla.Structures.Geometry3d.Vector)obj).GetNormal());
        }

        public double Normalize()
        {
            return ((global::Tekla.Structures.Geometry3d.Vector)obj).Normalize();
        }

        public double Normalize(double NewLength)
        {
            return ((global::Tekla.Structures.Geometry3d.Vector)obj).Normalize(NewLength);
        }

        public override string ToString()
        {
            return ((global::Tekla.Structures.Geometry3d.Vector)obj).ToString();
        }
    }
}
