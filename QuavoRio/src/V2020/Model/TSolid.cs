/*
 * Wraps a library Solid for read-only geometric queries. Bounding points and face and edge
 * enumerators come back as new wrappers. The Intersect overloads and IntersectAllFaces hand back
 * the library's own ArrayList or IEnumerator, so their items are library objects, not wrappers.
 * Only the bounding points handle a missing library object.
 */
using System;
using System.Collections;
using QuavoRio.Api.Geometry3d;

namespace QuavoRio.V2020.Model
{
    [Serializable]
    public class TSolid : Api.Model.TSolid
    {

        public override IPoint MaximumPoint
        {
            get
            {
                // Each read wraps the library point anew, and gives null without Obj.
                return Obj == null ? null : new Geometry3d.TPoint(((global::Tekla.Structures.Model.Solid)Obj).MaximumPoint);
            }
        }

        public override IPoint MinimumPoint
        {
            get
            {
                return Obj == null ? null : new Geometry3d.TPoint(((global::Tekla.Structures.Model.Solid)Obj).MinimumPoint);
            }
        }

        public TSolid(object obj) : base(obj) { }

        public override Api.Solid.IFaceEnumerator GetFaceEnumerator()
        {
            // The library face enumerator is wrapped once when this is called, so iteration goes
            // through V2020.Solid.TFaceEnumerator.
            return new V2020.Solid.TFaceEnumerator(((global::Tekla.Structures.Model.Solid)Obj).GetFaceEnumerator());
        }

        public override Api.Solid.IEdgeEnumerator GetEdgeEnumerator()
        {
            return new V2020.Solid.TEdgeEnumerator(((global::Tekla.Structures.Model.Solid)Obj).GetEdgeEnumerator());
        }

        public override ArrayList Intersect(Api.Geometry3d.ILineSegment Line)
        {
            // Line must be non-null and its Obj must be a library LineSegment, because the cast is
            // unchecked.
            return ((global::Tekla.Structures.Model.Solid)Obj).Intersect((global::Tekla.Structures.Geometry3d.LineSegment)Line.Obj);
        }

        public override ArrayList Intersect(Api.Geometry3d.IPoint Point1, Api.Geometry3d.IPoint Point2)
        {
            return ((global::Tekla.Structures.Model.Solid)Obj).Intersect((global::Tekla.Structures.Geometry3d.Point)Point1.Obj, (global::Tekla.Structures.Geometry3d.Point)Point2.Obj);
        }

        /// <summary>
        /// All three points must be non-null wrappers around library Points, and they are passed on
        /// in the given order.
        /// </summary>
        public override ArrayList Intersect(Api.Geometry3d.IPoint Point1, Api.Geometry3d.IPoint Point2, Api.Geometry3d.IPoint Point3)
        {
            return ((global::Tekla.Structures.Model.Solid)Obj).Intersect((global::Tekla.Structures.Geometry3d.Point)Point1.Obj, (global::Tekla.Structures.Geometry3d.Point)Point2.Obj, (global::Tekla.Structures.Geometry3d.Point)Point3.Obj);
        }

        public override IEnumerator IntersectAllFaces(Api.Geometry3d.IPoint Point1, Api.Geometry3d.IPoint Point2, Api.Geometry3d.IPoint Point3)
        {
            return ((global::Tekla.Structures.Model.Solid)Obj).IntersectAllFaces((global::Tekla.Structures.Geometry3d.Point)Point1.Obj, (global::Tekla.Structures.Geometry3d.Point)Point2.Obj, (global::Tekla.Structures.Geometry3d.Point)Point3.Obj);
        }
    }
}
