/*
 * Wraps a Tekla Structures LineSegment between two points, exposing its endpoints, direction and
 * length. Getters return fresh TPoint wrappers and setters unwrap the given point's Obj; both
 * tolerate a null inner segment. Equality, hashing, direction and length are computed by the inner
 * segment. Those members cast obj directly, so they need a wrapped segment.
 */
using System;
using QuavoRio.Api.Geometry3d;

namespace QuavoRio.V2023.Geometry3d
{
    [Serializable]
    public class TLineSegment : QuavoRio.Api.Geometry3d.TLineSegment
    {
        /// <summary>
        /// The points that come back are wrapped in this namespace's TPoint.
        /// </summary>
        public override IPoint Point1
        {
            get
            {
                if (obj == null) { return null; }
                return new TPoint(((global::Tekla.Structures.Geometry3d.LineSegment)obj).Point1);
            }
            set
            {
                if (obj != null)
                { ((global::Tekla.Structures.Geometry3d.LineSegment)obj).Point1 = (global::Tekla.Structures.Geometry3d.Point)value.Obj; }
            }
        }
        public override IPoint Point2
        {
            get
            {
                if (obj == null) { return null; }
                return new TPoint(((global::Tekla.Structures.Geometry3d.LineSegment)obj).Point2);
            }
            set
            {
                if (obj != null)
                { ((global::Tekla.Structures.Geometry3d.LineSegment)obj).Point2 = (global::Tekla.Structures.Geometry3d.Point)value.Obj; }
            }
        }
        public TLineSegment() : base() { obj = new global::Tekla.Structures.Geometry3d.LineSegment(); }
        /// <summary>
        /// Both points must be non-null wrappers whose Obj is a Tekla Point.
        /// </summary>
        public TLineSegment(IPoint Point1, IPoint Point2)
        { obj = new global::Tekla.Structures.Geometry3d.LineSegment((global::Tekla.Structures.Geometry3d.Point)Point1.Obj, (global::Tekla.Structures.Geometry3d.Point)Point2.Obj); }
        public TLineSegment(object obj) : base(obj) { }
        /// <summary>
        /// Forwards the argument to the application's Equals, another wrapper as its inner segment.
        /// </summary>
        public override bool Equals(object o) { TLineSegment other = o as TLineSegment; return ((global::Tekla.Structures.Geometry3d.LineSegment)obj).Equals(other != null ? other.obj : o); }
        /// <summary>
        /// The direction comes back in a new TVector around the inner segment's result.
        /// </summary>
        public override IVector GetDirectionVector()
        { return new TVector(((global::Tekla.Structures.Geometry3d.LineSegment)obj).GetDirectionVector()); }
        /// <summary>
        /// Like Equals, the hash is taken from the inner segment rather than from the wrapper
        /// instance.
        /// </summary>
        public override int GetHashCode() { return ((global::Tekla.Structures.Geometry3d.LineSegment)obj).GetHashCode(); }
        public override double Length() { return ((global::Tekla.Structures.Geometry3d.LineSegment)obj).Length(); }
    }
}
