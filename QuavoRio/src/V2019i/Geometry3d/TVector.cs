/*
 * Exposes a host 3D vector, reusing TPoint for its coordinates, equality, Translate and Zero,
 * which cast obj to the host point type. Cross and GetNormal return new wrappers around host
 * results. Both Normalize overloads instead change the held host vector in place and pass the
 * host's double result back.
 */
using System;

namespace QuavoRio.V2019i.Geometry3d
{
    using Api=QuavoRio.Api.Geometry3d;

    [Serializable]
    public class TVector : TPoint, Api.IVector
    {
        /// <summary>
        /// base() first runs TPoint's parameterless constructor, which sets obj to a host point;
        /// the assignment below then replaces it with a host vector.
        /// </summary>
        public TVector()
            : base()
        {
            obj = new global::Tekla.Structures.Geometry3d.Vector();
        }
        public TVector(Api.IPoint Point)
            : base()
        {
            obj = new global::Tekla.Structures.Geometry3d.Vector((global::Tekla.Structures.Geometry3d.Point)Point.Obj);
        }
        public TVector(double X, double Y, double Z)
            : base()
        {
            obj = new global::Tekla.Structures.Geometry3d.Vector(X, Y, Z);
        }
        public TVector(object obj)
            : base(obj)
        {
        }
        public Api.IVector Cross(Api.IVector Vector)
        {
            // The (object) cast picks the constructor that holds the host vector as it is, instead
            // of converting it from a point.
            return new TVector((object)((global::Tekla.Structures.Geometry3d.Vector)obj).Cross((global::Tekla.Structures.Geometry3d.Vector)Vector.Obj));
        }
        public double Dot(Api.IVector Vector)
        {
            return ((global::Tekla.Structures.Geometry3d.Vector)obj).Dot((global::Tekla.Structures.Geometry3d.Vector)Vector.Obj);
        }
        public double GetAngleBetween(Api.IVector Vector)
        {
            return ((global::Tekla.Structures.Geometry3d.Vector)obj).GetAngleBetween((global::Tekla.Structures.Geometry3d.Vector)Vector.Obj);
        }
        public Api.IVector GetNormal()
        {
            return new TVector((object)((global::Tekla.Structures.Geometry3d.Vector)obj).GetNormal());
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
