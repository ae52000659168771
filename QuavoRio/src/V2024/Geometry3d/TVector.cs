/*
 * Wraps a Tekla vector, reusing TPoint's coordinate members and adding vector arithmetic. Each
 * operation unwraps the argument's Obj as a Tekla vector, and vector results come back in new
 * TVector objects. The argument must hold a Tekla Vector rather than only a Point, or the cast
 * throws.
 */
using System;

namespace QuavoRio.V2024.Geometry3d
{
    [Serializable]
    public class TVector : TPoint, QuavoRio.Api.Geometry3d.IVector
    {
        /// <summary>
        /// The implicit TPoint() base call first creates a Tekla point, which this assignment then
        /// replaces with a vector; the IPoint and coordinate constructors work the same way.
        /// </summary>
        public TVector()
        {
            obj = new global::Tekla.Structures.Geometry3d.Vector();
        }

        public TVector(QuavoRio.Api.Geometry3d.IPoint Point)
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

        /// <summary>
        /// Cross returns a new wrapper around Tekla's result, separate from both input wrappers.
        /// </summary>
        public QuavoRio.Api.Geometry3d.IVector Cross(QuavoRio.Api.Geometry3d.IVector Vector)
        {
            return new TVector(((global::Tekla.Structures.Geometry3d.Vector)obj).Cross((global::Tekla.Structures.Geometry3d.Vector)Vector.Obj));
        }

        public double Dot(QuavoRio.Api.Geometry3d.IVector Vector)
        {
            return ((global::Tekla.Structures.Geometry3d.Vector)obj).Dot((global::Tekla.Structures.Geometry3d.Vector)Vector.Obj);
        }

        public double GetAngleBetween(QuavoRio.Api.Geometry3d.IVector Vector)
        {
            return ((global::Tekla.Structures.Geometry3d.Vector)obj).GetAngleBetween((global::Tekla.Structures.Geometry3d.Vector)Vector.Obj);
        }

        public QuavoRio.Api.Geometry3d.IVector GetNormal()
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
