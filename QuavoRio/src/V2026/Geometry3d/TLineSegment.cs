/*
 * Represents a line segment between two points. Its geometry queries (equality, hash, direction
 * and length) are answered by the core segment held in obj, with points and direction vectors
 * passed across as wrappers.
 */
using System;
using QuavoRio.Api.Geometry3d;

using Core = global::Tekla.Structures.Geometry3d;
using Tekla = QuavoRio.Api.Geometry3d;

namespace QuavoRio.V2026.Geometry3d
{
    /// <summary>
    /// Wraps a Core.LineSegment. Getters return V2026 TPoint wrappers, as TCoordinateSystem.Origin
    /// does.
    /// </summary>
    [global::System.Serializable]
    public class TLineSegment: Api.Geometry3d.TLineSegment
    {
        /// <summary>
        /// Setters store value.Obj, so the core segment takes the point object that the wrapper
        /// holds.
        /// </summary>
        public override Api.Geometry3d.IPoint Point1 { get { return obj == null ? null : new TPoint(((Core.LineSegment)obj).Point1); } set { if (obj != null) ((Core.LineSegment)obj).Point1 = (Core.Point)value.Obj; } }
        public override Api.Geometry3d.IPoint Point2 { get { return obj == null ? null : new TPoint(((Core.LineSegment)obj).Point2); } set { if (obj != null) ((Core.LineSegment)obj).Point2 = (Core.Point)value.Obj; } }

        public TLineSegment() { obj = new Core.LineSegment(); }
        public TLineSegment(Api.Geometry3d.IPoint Point1, Api.Geometry3d.IPoint Point2) { obj = new Core.LineSegment((Core.Point)Point1.Obj, (Core.Point)Point2.Obj); }
        public TLineSegment(object obj) : base(obj) { }
    
        /// <summary>
        /// Compares the core segment with o; another TLineSegment wrapper is compared by its Obj.
        /// </summary>
        public override bool Equals(object o)
        {
            TLineSegment other = o as TLineSegment;
            // Any other argument, including a bare core segment or null, goes to core Equals
            // unchanged.
            return ((Core.LineSegment)obj).Equals(other != null ? other.obj : o);
        }

        public override Api.Geometry3d.IVector GetDirectionVector()
        {
            return new TVector(((Core.LineSegment)obj).GetDirectionVector());
        }

        public override int GetHashCode()
        {
            // The hash comes from the core segment, so it stays consistent with Equals, which also
            // defers to the core.
            return ((Core.LineSegment)obj).GetHashCode();
        }

        public override double Length()
        {
            return ((Core.LineSegment)obj).Length();
        }
    }
}
