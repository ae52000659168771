/*
 * Wraps a Tekla LineSegment and exposes its two endpoints, direction, length, equality and hash.
 * Endpoint getters wrap the Tekla point in a new TPoint, and setters store the value's unwrapped
 * Tekla Point. The remaining methods delegate to the segment in obj.
 */
using QuavoRio.Api.Geometry3d;
using Tekla.Structures.Geometry3d;

namespace QuavoRio.V2020.Geometry3d
{
    [System.Serializable]
    public class TLineSegment : Api.Geometry3d.TLineSegment
    {
        public override Api.Geometry3d.IPoint Point1
        {
            get
            {
                if (obj == null) return null;
                // Wraps the endpoint in the V2020 TPoint, which reads its coordinates.
                return new TPoint(((LineSegment)obj).Point1);
            }
            set
            {
                // A set made while obj is null is dropped, matching the getter, which returns null
                // in that state.
                if (obj == null) return;
                ((LineSegment)obj).Point1 = (Point)value.Obj;
            }
        }

        public override Api.Geometry3d.IPoint Point2
        {
            get
            {
                if (obj == null) return null;
                return new TPoint(((LineSegment)obj).Point2);
            }
            set
            {
                if (obj == null) return;
                ((LineSegment)obj).Point2 = (Point)value.Obj;
            }
        }

        public TLineSegment() : base()
        {
            obj = new LineSegment();
        }

        public TLineSegment(Api.Geometry3d.IPoint Point1, Api.Geometry3d.IPoint Point2) : base()
        {
            obj = new LineSegment((global::Tekla.Structures.Geometry3d.Point)Point1.Obj, (global::Tekla.Structures.Geometry3d.Point)Point2.Obj);
        }

        public TLineSegment(object obj) : base(obj)
        {
        }

        public override bool Equals(object o)
        {
            // The comparison is delegated to the Tekla segment; another TLineSegment wrapper
            // is unwrapped first so that its wrapped segment is compared.
            var other = o as TLineSegment;
            // When o is not a TLineSegment it is passed on as it is, so comparing with a raw Tekla
            // LineSegment also goes to Tekla's Equals.
            return ((LineSegment)obj).Equals(other != null ? other.obj : o);
        }

        public override IVector GetDirectionVector()
        {
            return new TVector(((LineSegment)obj).GetDirectionVector());
        }

        public override int GetHashCode()
        {
            // Hashing is taken from the wrapped segment, the same object that Equals compares.
            return ((LineSegment)obj).GetHashCode();
        }

        public override double Length()
        {
            return ((LineSegment)obj).Length();
        }
    }
}
