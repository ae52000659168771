/*
 * Wraps a native Point. X, Y and Z read 0 and ignore writes when no native point is held, while
 * the other members cast obj directly. Equals, GetHashCode and ToString defer to the native point,
 * and Equals unwraps any IPoint argument first, so equality is the native point's rather than
 * wrapper identity. TVector derives from this class and uses these members over its native Vector.
 */
using System;
using QuavoRio.Api.Geometry3d;

namespace QuavoRio.V2022.Geometry3d
{
    [Serializable]
    public class TPoint : QuavoRio.Api.Geometry3d.TPoint
    {
        public override double X
        {
            get
            {
                // Returning 0 makes a wrapper with no native point read as the origin on every
                // axis.
                if(obj == null)
                    return 0;

                return ((global::Tekla.Structures.Geometry3d.Point)obj).X;
            }
            set
            {
                if(obj != null)
                    ((global::Tekla.Structures.Geometry3d.Point)obj).X = value;
            }
        }
        public override double Y
        {
            get
            {
                if(obj == null)
                    return 0;

                return ((global::Tekla.Structures.Geometry3d.Point)obj).Y;
            }
            set
            {
                if(obj != null)
                    ((global::Tekla.Structures.Geometry3d.Point)obj).Y = value;
            }
        }
        public override double Z
        {
            get
            {
                if(obj == null)
                    return 0;

                return ((global::Tekla.Structures.Geometry3d.Point)obj).Z;
            }
            set
            {
                if(obj != null)
                    ((global::Tekla.Structures.Geometry3d.Point)obj).Z = value;
            }
        }
        public TPoint()
        {
            obj = new global::Tekla.Structures.Geometry3d.Point();
        }
        public TPoint(IPoint Point)
        {
            obj = new global::Tekla.Structures.Geometry3d.Point((global::Tekla.Structures.Geometry3d.Point)Point.Obj);
        }
        public TPoint(double X, double Y)
        {
            // The two-value constructor leaves Z to the native Point(X, Y) constructor.
            obj = new global::Tekla.Structures.Geometry3d.Point(X, Y);
        }
        public TPoint(double X, double Y, double Z)
        {
            obj = new global::Tekla.Structures.Geometry3d.Point(X, Y, Z);
        }
        public TPoint(object obj) : base(obj)
        {
        }
        /// <summary>
        /// The parameter hides the field, so this.obj names the native point. A point wrapper
        /// argument goes to native Equals unwrapped.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Any IPoint is unwrapped, so a TVector and a TPoint are compared through their native
            // objects. A non-point argument, or null, is passed on unchanged.
            return ((global::Tekla.Structures.Geometry3d.Point)this.obj).Equals(obj is Api.Geometry3d.IPoint ? ((Api.Geometry3d.IPoint)obj).Obj : obj);
        }
        public override int GetHashCode()
        {
            // Hashes the native point, which is the same object Equals compares.
            return ((global::Tekla.Structures.Geometry3d.Point)obj).GetHashCode();
        }
        public override string ToString()
        {
            return ((global::Tekla.Structures.Geometry3d.Point)obj).ToString();
        }
        /// <summary>
        /// Translate and Zero change the wrapped native point in place, so every wrapper sharing
        /// that native object sees the change.
        /// </summary>
        public override void Translate(double X, double Y, double Z)
        {
            ((global::Tekla.Structures.Geometry3d.Point)obj).Translate(X, Y, Z);
        }
        public override void Zero()
        {
            ((global::Tekla.Structures.Geometry3d.Point)obj).Zero();
        }
    }
}
