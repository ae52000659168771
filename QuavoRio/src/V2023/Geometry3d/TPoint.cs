/*
 * Wraps a Tekla Structures Point and forwards equality, hashing, text, translation and zeroing to
 * it. The coordinate properties read 0 and ignore writes when no point is wrapped, but the other
 * members cast obj directly and need one. TVector derives from this class and reuses these
 * coordinate accessors on its inner vector.
 */
using System;
using QuavoRio.Api.Geometry3d;

namespace QuavoRio.V2023.Geometry3d
{
    [Serializable]
    public class TPoint : QuavoRio.Api.Geometry3d.TPoint
    {
        public override double X
        {
            get
            {
                // Zero stands in for a missing point, so here a wrapper with null obj cannot be
                // told apart from one at the origin.
                if (obj == null) { return 0; }
                return ((global::Tekla.Structures.Geometry3d.Point)obj).X;
            }
            set
            {
                if (obj != null)
                { ((global::Tekla.Structures.Geometry3d.Point)obj).X = value; }
            }
        }
        public override double Y
        {
            get
            {
                if (obj == null) { return 0; }
                return ((global::Tekla.Structures.Geometry3d.Point)obj).Y;
            }
            set
            {
                if (obj != null)
                { ((global::Tekla.Structures.Geometry3d.Point)obj).Y = value; }
            }
        }
        public override double Z
        {
            get
            {
                if (obj == null) { return 0; }
                return ((global::Tekla.Structures.Geometry3d.Point)obj).Z;
            }
            set
            {
                if (obj != null)
                { ((global::Tekla.Structures.Geometry3d.Point)obj).Z = value; }
            }
        }

        public TPoint() : base() { obj = new global::Tekla.Structures.Geometry3d.Point(); }
        /// <summary>
        /// Builds a new inner Point from the argument's inner point; the argument must be non-null
        /// and wrap a Tekla Point.
        /// </summary>
        public TPoint(IPoint Point)
        { obj = new global::Tekla.Structures.Geometry3d.Point((global::Tekla.Structures.Geometry3d.Point)Point.Obj); }
        public TPoint(double X, double Y) { obj = new global::Tekla.Structures.Geometry3d.Point(X, Y); }
        public TPoint(double X, double Y, double Z) { obj = new global::Tekla.Structures.Geometry3d.Point(X, Y, Z); }
        public TPoint(object obj) : base(obj) { }
        /// <summary>
        /// A point wrapper argument is unwrapped, so the comparison is made against its inner point.
        /// </summary>
        public override bool Equals(object obj) { return ((global::Tekla.Structures.Geometry3d.Point)this.obj).Equals(obj is QuavoRio.Api.Geometry3d.IPoint ? ((QuavoRio.Api.Geometry3d.IPoint)obj).Obj : obj); }
        /// <summary>
        /// The hash comes from the inner point, matching Equals, which also compares inner points.
        /// </summary>
        public override int GetHashCode() { return ((global::Tekla.Structures.Geometry3d.Point)obj).GetHashCode(); }
        public override string ToString() { return ((global::Tekla.Structures.Geometry3d.Point)obj).ToString(); }
        /// <summary>
        /// Moves this wrapper's inner point itself, so every wrapper around that same inner point
        /// sees the change.
        /// </summary>
        public override void Translate(double X, double Y, double Z)
        { ((global::Tekla.Structures.Geometry3d.Point)obj).Translate(X, Y, Z); }
        public override void Zero() { ((global::Tekla.Structures.Geometry3d.Point)obj).Zero(); }
    }
}
