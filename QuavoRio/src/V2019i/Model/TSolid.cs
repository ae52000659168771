/*
 * Presents a Tekla Solid through the QuavoRio solid API. The bounding points and the face and edge
 * enumerators are wrapped in QuavoRio types. The Intersect overloads and IntersectAllFaces unwrap
 * their point or segment arguments and return Tekla's collections as they are. The only
 * constructor takes an existing object, so an instance cannot be created empty.
 */
using System;
using System.Collections;
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Model;
using QuavoRio.Api.Solid;
using QuavoRio.V2019i.Solid;

namespace QuavoRio.V2019i.Model
{
    [Serializable]
    public class TSolid : QuavoRio.Api.Model.TSolid
    {
        /// <summary>
        /// Read-only. Returns null instead of a point when no object is attached, so callers need
        /// to check before using it; MinimumPoint behaves the same way.
        /// </summary>
        public override IPoint MaximumPoint
        {
            get
            {
                if (obj != null)
                    return new Geometry3d.TPoint(((global::Tekla.Structures.Model.Solid)obj).MaximumPoint);
                else
                    return null;
            }
        }
        public override IPoint MinimumPoint
        {
            get
            {
                if (obj != null)
                    return new Geometry3d.TPoint(((global::Tekla.Structures.Model.Solid)obj).MinimumPoint);
                else
                    return null;
            }
        }

        public TSolid(object obj) :base(obj)
        {

        }

        /// <summary>
        /// Wraps Tekla's enumerator in TFaceEnumerator so callers receive an IFaceEnumerator.
        /// Unlike the bounding points, this requires obj to be set.
        /// </summary>
        public override IFaceEnumerator GetFaceEnumerator()
        {
            return new QuavoRio.V2019i.Solid.TFaceEnumerator(((global::Tekla.Structures.Model.Solid)obj).GetFaceEnumerator());
        }
        public override IEdgeEnumerator GetEdgeEnumerator()
        {
            return new QuavoRio.V2019i.Solid.TEdgeEnumerator(((global::Tekla.Structures.Model.Solid)obj).GetEdgeEnumerator());
        }
        /// <summary>
        /// The returned ArrayList is the one Tekla produced, and its items are not wrapped here.
        /// Line must be non-null and must wrap a Tekla LineSegment.
        /// </summary>
        public override ArrayList Intersect(ILineSegment Line)
        {
            return ((global::Tekla.Structures.Model.Solid)obj).Intersect((global::Tekla.Structures.Geometry3d.LineSegment)Line.Obj);
        }
        public override ArrayList Intersect(IPoint Point1, IPoint Point2)
        {
            return ((global::Tekla.Structures.Model.Solid)obj).Intersect((global::Tekla.Structures.Geometry3d.Point)Point1.Obj,(global::Tekla.Structures.Geometry3d.Point)Point2.Obj);
        }
        public override ArrayList Intersect(IPoint Point1, IPoint Point2, IPoint Point3)
        {
            return ((global::Tekla.Structures.Model.Solid)obj).Intersect((global::Tekla.Structures.Geometry3d.Point)Point1.Obj, (global::Tekla.Structures.Geometry3d.Point)Point2.Obj, (global::Tekla.Structures.Geometry3d.Point)Point3.Obj);
        }
        /// <summary>
        /// Also returns Tekla's enumerator directly. All three points must be non-null and must
        /// wrap Tekla Points.
        /// </summary>
        public override IEnumerator IntersectAllFaces(IPoint Point1, IPoint Point2, IPoint Point3)
        {
            return ((global::Tekla.Structures.Model.Solid)obj).IntersectAllFaces((global::Tekla.Structures.Geometry3d.Point)Point1.Obj,(global::Tekla.Structures.Geometry3d.Point)Point2.Obj,(global::Tekla.Structures.Geometry3d.Point)Point3.Obj);
        }
    }
}
