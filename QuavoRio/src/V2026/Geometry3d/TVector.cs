/*
 * Extends TPoint with vector operations by holding a core Vector in obj. The inherited coordinate,
 * equality and translation members therefore act on that vector, and the vector methods cast obj
 * to the core Vector. Results that are vectors come back as new TVector wrappers.
 */
using System;
using QuavoRio.Api.Geometry3d;

using Core = global::Tekla.Structures.Geometry3d;
using Tekla = QuavoRio.Api.Geometry3d;

namespace QuavoRio.V2026.Geometry3d
{
    [global::System.Serializable]
    public class TVector: TPoint, Api.Geometry3d.IVector
    {
        /// <summary>
        /// The implicit TPoint() base call runs first and sets obj to a core point, which this line
        /// then replaces with a core vector.
        /// </summary>
        public TVector() { obj = new Core.Vector(); }
        public TVector(Api.Geometry3d.IPoint Point) { obj = new Core.Vector((Core.Point)Point.Obj); }
        public TVector(double X, double Y, double Z) { obj = new Core.Vector(X, Y, Z); }
        public TVector(object obj) : base(obj) { }
    
        public IVector Cross(IVector Vector)
        {
            // The argument is unwrapped to its core vector, and the core cross product is wrapped
            // in a new TVector.
            return new TVector(((Core.Vector)obj).Cross((Core.Vector)Vector.Obj));
        }

        public double Dot(IVector Vector)
        {
            return ((Core.Vector)obj).Dot((Core.Vector)Vector.Obj);
        }

        public double GetAngleBetween(IVector Vector)
        {
            return ((Core.Vector)obj).GetAngleBetween((Core.Vector)Vector.Obj);
        }

        public IVector GetNormal()
        {
            return new TVector(((Core.Vector)obj).GetNormal());
        }

        public double Normalize()
        {
            return ((Core.Vector)obj).Normalize();
        }

        public double Normalize(double NewLength)
        {
            return ((Core.Vector)obj).Normalize(NewLength);
        }

        public override string ToString()
        {
            return ((Core.Vector)obj).ToString();
        }
    }
}
