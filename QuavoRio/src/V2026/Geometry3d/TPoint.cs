/*
 * Wraps a core Point, forwarding coordinate access, equality, hashing, text form, translation and
 * zeroing to it. TVector derives from this class, so these members also serve vectors whose obj
 * holds a core Vector.
 */
using System;

using Core = global::Tekla.Structures.Geometry3d;
using Tekla = QuavoRio.Api.Geometry3d;

namespace QuavoRio.V2026.Geometry3d
{
    [global::System.Serializable]
    public class TPoint: Api.Geometry3d.TPoint
    {
        /// <summary>
        /// When no core point is held, coordinates read 0 and writes are ignored.
        /// </summary>
        public override double X { get { return obj == null ? 0 : ((Core.Point)obj).X; } set { if (obj != null) ((Core.Point)obj).X = value; } }
        public override double Y { get { return obj == null ? 0 : ((Core.Point)obj).Y; } set { if (obj != null) ((Core.Point)obj).Y = value; } }
        public override double Z { get { return obj == null ? 0 : ((Core.Point)obj).Z; } set { if (obj != null) ((Core.Point)obj).Z = value; } }
    
        public TPoint() { obj = new Core.Point(); }
        /// <summary>
        /// Builds a new core point from the other point's core object, so the two wrappers do not
        /// share one core point.
        /// </summary>
        public TPoint(Api.Geometry3d.IPoint Point) { obj = new Core.Point((Core.Point)Point.Obj); }
        /// <summary>
        /// The two-coordinate form leaves Z to the core constructor.
        /// </summary>
        public TPoint(double X, double Y) { obj = new Core.Point(X, Y); }
        public TPoint(double X, double Y, double Z) { obj = new Core.Point(X, Y, Z); }
        public TPoint(object obj) : base(obj) { }
    
        /// <summary>
        /// The parameter hides the field, so this.obj is the wrapped point. A point wrapper
        /// argument goes to core Equals unwrapped.
        /// </summary>
        public override bool Equals(object obj)
        {
            return ((Core.Point)this.obj).Equals(obj is Api.Geometry3d.IPoint ? ((Api.Geometry3d.IPoint)obj).Obj : obj);
        }

        public override int GetHashCode()
        {
            // The hash comes from the core point, matching the core-based Equals above.
            return ((Core.Point)obj).GetHashCode();
        }

        public override string ToString()
        {
            return ((Core.Point)obj).ToString();
        }

        /// <summary>
        /// Moves this core point in place; no new point is returned.
        /// </summary>
        public override void Translate(double X, double Y, double Z)
        {
            ((Core.Point)obj).Translate(X, Y, Z);
        }

        public override void Zero()
        {
            ((Core.Point)obj).Zero();
        }
    }
}
