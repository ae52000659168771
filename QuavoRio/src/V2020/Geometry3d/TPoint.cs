/*
 * Wraps a Tekla Point with coordinate properties, equality, hashing, text and translation in
 * place. Coordinate getters return 0 and setters do nothing while obj is null; the other methods
 * cast obj directly. TVector derives from this class and puts a Tekla Vector in obj, so these
 * members also serve vectors.
 */
using System;
using Tekla.Structures.Geometry3d;

namespace QuavoRio.V2020.Geometry3d
{
    [Serializable]
    public class TPoint : Api.Geometry3d.TPoint
    {
        public override double X
        {
            get
            {
                if (obj == null) return 0;
                return ((Point)obj).X;
            }
            set
            {
                if (obj == null) return;
                ((Point)obj).X = value;
            }
        }

        public override double Y
        {
            get
            {
                if (obj == null) return 0;
                return ((Point)obj).Y;
            }
            set
            {
                if (obj == null) return;
                ((Point)obj).Y = value;
            }
        }

        public override double Z
        {
            get
            {
                if (obj == null) return 0;
                return ((Point)obj).Z;
            }
            set
            {
                if (obj == null) return;
                ((Point)obj).Z = value;
            }
        }

        public TPoint() : base()
        {
            obj = new Point();
        }

        public TPoint(Api.Geometry3d.IPoint Point) : base()
        {
            // Builds a fresh Tekla Point from the argument's Point, so the new object does not
            // share its Point with the argument.
            obj = new global::Tekla.Structures.Geometry3d.Point((global::Tekla.Structures.Geometry3d.Point)Point.Obj);
        }

        public TPoint(double X, double Y) : base()
        {
            // The two-argument form leaves Z to Tekla's two-argument Point constructor.
            obj = new Point(X, Y);
        }

        public TPoint(double X, double Y, double Z) : base()
        {
            obj = new Point(X, Y, Z);
        }

        public TPoint(object obj) : base(obj)
        {
        }

        public override bool Equals(object obj)
        {
            // A point wrapper is unwrapped first, so it is compared by its coordinates.
            var other = obj as Api.Geometry3d.IPoint;
            // The parameter is reused to hold the unwrapped value, while this.obj still names the
            // wrapped Point. An argument that is not an IPoint reaches Tekla's Equals unchanged.
            if (other != null) obj = other.Obj;
            return ((Point)this.obj).Equals(obj);
        }

        public override int GetHashCode()
        {
            return ((Point)obj).GetHashCode();
        }

        public override string ToString()
        {
            return ((Point)obj).ToString();
        }

        public override void Translate(double X, double Y, double Z)
        {
            ((Point)obj).Translate(X, Y, Z);
        }

        public override void Zero()
        {
            ((Point)obj).Zero();
        }
    }
}
