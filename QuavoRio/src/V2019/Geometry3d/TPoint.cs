/*
 * Wraps a Tekla Point held in the inherited obj field and exposes its X, Y and Z coordinates.
 * Coordinate reads return 0 and writes are ignored when obj is null, so such a wrapper reads as
 * the origin. The other members cast obj directly and need it set. TVector derives from this class
 * and puts a Tekla Vector in obj, which these members still read as a Point.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace QuavoRio.V2019.Geometry3d
{
    [Serializable()]
    public class TPoint : QuavoRio.Api.Geometry3d.TPoint
    {
        public override double X
        {
            get
            {
                if (obj != null)
                    return ((global::Tekla.Structures.Geometry3d.Point)obj).X;
                else
                    return 0;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Geometry3d.Point)obj).X = value;
            }
        }

        public override double Y
        {
            get
            {
                if (obj != null)
                    return ((global::Tekla.Structures.Geometry3d.Point)obj).Y;
                else
                    return 0;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Geometry3d.Point)obj).Y = value;
            }
        }

        public override double Z
        {
            get
            {
                if (obj != null)
                    return ((global::Tekla.Structures.Geometry3d.Point)obj).Z;
                else
                    return 0;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Geometry3d.Point)obj).Z = value;
            }
        }

        public TPoint()
            : base()
        {
            obj = new global::Tekla.Structures.Geometry3d.Point();
        }

        public TPoint(Api.Geometry3d.IPoint Point)
        {
            // Gives this wrapper its own new Tekla Point made from the one behind Point. Point may
            // also be a TVector, whose Tekla Vector passes the Point cast.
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

        public TPoint(object obj)
            : base(obj)
        { }

        public override bool Equals(object obj)
        {
            // Any IPoint argument, TVector included, is unwrapped so that Tekla compares its point
            // with another Tekla object. Other objects, such as a raw Tekla Point, pass through as
            // they are.
            object other = obj is Api.Geometry3d.IPoint ? ((Api.Geometry3d.IPoint)obj).Obj : obj;
            return ((global::Tekla.Structures.Geometry3d.Point)this.obj).Equals(other);
        }

        public override int GetHashCode()
        {
            return ((global::Tekla.Structures.Geometry3d.Point)obj).GetHashCode();
        }

        public override string ToString()
        {
            return ((global::Tekla.Structures.Geometry3d.Point)obj).ToString();
        }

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
