/*
 * Extends TPoint to wrap a Tekla Vector, so the inherited X, Y, Z and point members work on the
 * vector's coordinates. The vector operations forward to Tekla. Cross and GetNormal wrap their
 * Tekla result in a new TVector, while Dot, GetAngleBetween and Normalize return Tekla's numbers
 * directly.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace QuavoRio.V2019.Geometry3d
{
    [Serializable()]
    public class TVector : TPoint, Api.Geometry3d.IVector
    {
        public TVector()
            : base()
        {
            // base() has already stored a Tekla Point in obj; this line replaces it with a Vector.
            obj = new global::Tekla.Structures.Geometry3d.Vector();
        }

        public TVector(Api.Geometry3d.IPoint Point)
        {
            obj = new global::Tekla.Structures.Geometry3d.Vector((global::Tekla.Structures.Geometry3d.Point)Point.Obj);
        }

        public TVector(double X, double Y, double Z)
        {
            obj = new global::Tekla.Structures.Geometry3d.Vector(X, Y, Z);
        }

        public TVector(object obj)
            : base(obj)
        { }

        public Api.Geometry3d.IVector Cross(Api.Geometry3d.IVector Vector)
        {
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
            // Works on this wrapper's own Tekla vector and returns the number Tekla gives; the
            // NewLength overload passes the wanted length through.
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
