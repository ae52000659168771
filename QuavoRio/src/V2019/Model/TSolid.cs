/*
 * Gives read access to a solid of the Tekla.Structures.Model library: its maximum and minimum
 * points, its face and edge enumerators, and intersections with a line segment or with two or
 * three points. Only the two point properties check for a missing object; the other members cast
 * obj and call the library directly. The points and the face and edge enumerators come back
 * wrapped for the API, while intersection results are returned as the library's own collections.
 */
using global::System;
using global::System.Collections;
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Solid;

namespace QuavoRio.V2019.Model
{
    [Serializable()]
    public class TSolid : Api.Model.TSolid
    {
        /// <summary>
        /// With no parameterless constructor, a solid is only built around an object handed in.
        /// </summary>
        public TSolid(object obj) : base(obj) { }

        public override IPoint MaximumPoint
        {
            get
            {
                if (obj == null) return null;
                // Each read wraps the library's point in a new TPoint; null comes back only when
                // nothing is wrapped.
                return new V2019.Geometry3d.TPoint(((global::Tekla.Structures.Model.Solid)obj).MaximumPoint);
            }
        }

        public override IPoint MinimumPoint
        {
            get
            {
                if (obj == null) return null;
                return new V2019.Geometry3d.TPoint(((global::Tekla.Structures.Model.Solid)obj).MinimumPoint);
            }
        }

        public override IFaceEnumerator GetFaceEnumerator()
        {
            // The library's face enumerator is wrapped, so callers step through faces via
            // IFaceEnumerator; with obj null this throws NullReferenceException.
            return new V2019.Solid.TFaceEnumerator(((global::Tekla.Structures.Model.Solid)obj).GetFaceEnumerator());

        }

        public override IEdgeEnumerator GetEdgeEnumerator()
        {
            return new V2019.Solid.TEdgeEnumerator(((global::Tekla.Structures.Model.Solid)obj).GetEdgeEnumerator());
        }

        public override ArrayList Intersect(ILineSegment Line)
        {
            // The ArrayList goes back exactly as the library returns it; this code wraps none of
            // its items.
            return ((global::Tekla.Structures.Model.Solid)obj).Intersect((global::Tekla.Structures.Geometry3d.LineSegment)Line.Obj);
        }

        public override ArrayList Intersect(IPoint Point1, IPoint Point2)
        {
            // Both points must be non-null wrappers holding library Points, otherwise reading Obj
            // or the cast throws.
            return ((global::Tekla.Structures.Model.Solid)obj).Intersect((global::Tekla.Structures.Geometry3d.Point)Point1.Obj, (global::Tekla.Structures.Geometry3d.Point)Point2.Obj);
        }

        public override ArrayList Intersect(IPoint Point1, IPoint Point2, IPoint Point3)
        {
            return ((global::Tekla.Structures.Model.Solid)obj).Intersect((global::Tekla.Structures.Geometry3d.Point)Point1.Obj, (global::Tekla.Structures.Geometry3d.Point)Point2.Obj, (global::Tekla.Structures.Geometry3d.Point)Point3.Obj);
        }

        public override IEnumerator IntersectAllFaces(IPoint Point1, IPoint Point2, IPoint Point3)
        {
            // Unlike GetFaceEnumerator, this returns the library's enumerator itself, so nothing
            // it yields passes through an API wrapper.
            return ((global::Tekla.Structures.Model.Solid)obj).IntersectAllFaces((global::Tekla.Structures.Geometry3d.Point)Point1.Obj, (global::Tekla.Structures.Geometry3d.Point)Point2.Obj, (global::Tekla.Structures.Geometry3d.Point)Point3.Obj);

        }
    }
}
