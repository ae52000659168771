/*
 * Wraps a Tekla Structures Vector and adds vector operations to the point wrapper it derives from.
 * The inherited X, Y and Z accessors cast obj to Point, so they rely on the inner Vector being
 * castable to Point. Cross and GetNormal return new TVector wrappers, while Dot, GetAngleBetween
 * and Normalize return the Tekla results directly.
 */
using System;
using QuavoRio.Api.Geometry3d;

namespace QuavoRio.V2023.Geometry3d
{
    [Serializable]
    public class TVector : TPoint, IVector
    {
        public TVector() : base() { obj = new global::Tekla.Structures.Geometry3d.Vector(); }
        /// <summary>
        /// TPoint's parameterless constructor runs first and sets a Point, which this line replaces
        /// with a Vector.
        /// </summary>
        public TVector(IPoint Point)
        { obj = new global::Tekla.Structures.Geometry3d.Vector((global::Tekla.Structures.Geometry3d.Point)Point.Obj); }
        public TVector(double X, double Y, double Z)
        { obj = new global::Tekla.Structures.Geometry3d.Vector(X, Y, Z); }
        public TVector(object obj) : base(obj) { }
		
        public IVector Cross(IVector Vector)
        { return new TVector(((global::Tekla.Structures.Geometry3d.Vector)obj).Cross((global::Tekla.Structures.Geometry3d.Vector)Vector.Obj)); }
        public double Dot(IVector Vector)
        { return ((global::Tekla.Structures.Geometry3d.Vector)obj).Dot((global::Tekla.Structures.Geometry3d.Vector)Vector.Obj); }
        public double GetAngleBetween(IVector Vector)
        { return ((global::Tekla.Structures.Geometry3d.Vector)obj).GetAngleBetween((global::Tekla.Structures.Geometry3d.Vector)Vector.Obj); }
        public IVector GetNormal()
        { return new TVector(((global::Tekla.Structures.Geometry3d.Vector)obj).GetNormal()); }
        public double Normalize() { return ((global::Tekla.Structures.Geometry3d.Vector)obj).Normalize(); }
        public double Normalize(double NewLength) { return ((global::Tekla.Structures.Geometry3d.Vector)obj).Normalize(NewLength); }
        public override string ToString() { return ((global::Tekla.Structures.Geometry3d.Vector)obj).ToString(); }
    }
}
