/*
 * Wraps a Tekla 3D point and forwards coordinate access and operations to it. The coordinate
 * properties tolerate a missing Tekla point by returning 0 and ignoring writes. Equals,
 * GetHashCode, ToString, Translate and Zero cast obj without a check and need a wrapped point. The
 * copy constructor builds a separate Tekla point from the other wrapper's, so changing one does
 * not move the other.
 */
using System;

namespace QuavoRio.V2024.Geometry3d
{
    [Serializable]
    public class TPoint : QuavoRio.Api.Geometry3d.TPoint
    {
        public override double X
        {
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Geometry3d.Point)obj).X = value;
            }
            get
            {
                if (obj == null)
                    return default;
                return ((global::Tekla.Structures.Geometry3d.Point)obj).X;
            }
        }
        public override double Y
        {

            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Geometry3d.Point)obj).Y = value;
            }
            get
            {
                if (obj == null)
                    return default;
                return ((global::Tekla.Structures.Geometry3d.Point)obj).Y;
            }
        }
        public override double Z
        {
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Geometry3d.Point)obj).Z = value;
            }
            get
            {
                if (obj == null)
                    return default;
                return ((global::Tekla.Structures.Geometry3d.Point)obj).Z;
            }
        }

        public TPoint()
        {
            obj = new global::Tekla.Structures.Geometry3d.Point();
        }

        public TPoint(QuavoRio.Api.Geometry3d.IPoint Point)
        {
            obj = new global::Tekla.Structures.Geometry3d.Point((global::Tekla.Structures.Geometry3d.Point)Point.Obj);
        }

        public TPoint(double X, double Y)
        {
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
        /// Compares the wrapped Tekla point with the argument, a point wrapper by its own wrapped
        /// object.
        /// </summary>
        public override bool Equals(object obj)
        {
            // The parameter named obj hides the field, hence this.obj. A point wrapper is
            // unwrapped first, so a TPoint equals another TPoint, or a bare Tekla point, whenever
            // Tekla's Point.Equals says so. Anything else is handed to Tekla as given.
            return ((global::Tekla.Structures.Geometry3d.Point)this.obj).Equals(obj is QuavoRio.Api.Geometry3d.IPoint ? ((QuavoRio.Api.Geometry3d.IPoint)obj).Obj : obj);
        }
        public override int GetHashCode()
        {
            // Hashing the Tekla point keeps hash codes in line with the Tekla-based Equals above.
            return ((global::Tekla.Structures.Geometry3d.Point)obj).GetHashCode();
        }
        public override string ToString()
        {
            return ((global::Tekla.Structures.Geometry3d.Point)obj).ToString();
        }
        /// <summary>
        /// Translate and Zero change the wrapped Tekla point in place, so every wrapper built
        /// around that same object sees the change.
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
