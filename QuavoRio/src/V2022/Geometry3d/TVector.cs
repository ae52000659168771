/*
 * Wraps a native Vector while reusing TPoint for X, Y, Z, Equals and hashing, which works because
 * those members cast obj to Point. Cross and GetNormal return new TVector wrappers around native
 * results. Dot, GetAngleBetween and both Normalize overloads pass straight to the native vector
 * and return its value.
 */
using System;
using QuavoRio.Api.Geometry3d;

namespace QuavoRio.V2022.Geometry3d
{
    [Serializable]
    public class TVector : TPoint, QuavoRio.Api.Geometry3d.IVector, QuavoRio.Api.Geometry3d.IPoint, QuavoRio.Api.ITekla
    {
        public TVector()
        {
            // The parameterless TPoint constructor runs first and creates a native Point, and this
            // assignment replaces it with a native Vector. The other typed constructors do the
            // same.
            obj = new global::Tekla.Structures.Geometry3d.Vector();
        }
        public TVector(IPoint Point)
        {
            obj = new global::Tekla.Structures.Geometry3d.Vector((global::Tekla.Structures.Geometry3d.Point)Point.Obj);
        }
        public TVector(double X, double Y, double Z)
        {
            obj = new global::Tekla.Structures.Geometry3d.Vector(X, Y, Z);
        }
        public TVector(object obj) : base(obj)
        {
        }
        public IVector Cross(IVector Vector)
        {
            // The argument must wrap a native Vector, so a TPoint around a plain Point fails the
            // cast with InvalidCastException.
            return new TVector(((global::Tekla.Structures.Geometry3d.Vector)obj).Cross((global::Tekla.Structures.Geometry3d.Vector)Vector.Obj));
        }
        public double Dot(IVector Vector)
        {
            return ((global::Tekla.Structures.Geometry3d.Vector)obj).Dot((global::Tekla.Structures.Geometry3d.Vector)Vector.Obj);
        }
        public double GetAngleBetween(IVector Vector)
        {
            return ((global::Tekla.Structures.Geometry3d.Vector)obj).GetAngleBetween((global::Tekla.Structures.Geometry3d.Vector)Vector.Obj);
        }
        public IVector GetNormal()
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
