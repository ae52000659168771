/*
 * Presents a Tekla Solid through the QuavoRio TSolid API, with one constructor that adopts an
 * existing Tekla object. The bounding points come back as new TPoint wrappers, and the face and
 * edge enumerators are wrapped in the V2025 enumerator classes. The Intersect family unwraps each
 * QuavoRio argument through its Obj and hands back Tekla's ArrayList or IEnumerator unchanged.
 */
using System.Collections;

namespace QuavoRio.V2025.Model
{

    [System.Serializable]
    public class TSolid : global::QuavoRio.Api.Model.TSolid
    {

        public override global::QuavoRio.Api.Geometry3d.IPoint MaximumPoint
        {
            // Read-only. Each read wraps the Tekla point in a new TPoint, and null comes back when
            // nothing is wrapped.
            get { return this.obj != null ? (global::QuavoRio.Api.Geometry3d.IPoint)new global::QuavoRio.V2025.Geometry3d.TPoint((object)((global::Tekla.Structures.Model.Solid)this.obj).MaximumPoint) : (global::QuavoRio.Api.Geometry3d.IPoint)null; }
        }

        public override global::QuavoRio.Api.Geometry3d.IPoint MinimumPoint
        {
            get { return this.obj != null ? (global::QuavoRio.Api.Geometry3d.IPoint)new global::QuavoRio.V2025.Geometry3d.TPoint((object)((global::Tekla.Structures.Model.Solid)this.obj).MinimumPoint) : (global::QuavoRio.Api.Geometry3d.IPoint)null; }
        }

        public TSolid(object obj)
          : base(obj)
        {
        }

        /// <summary>
        /// Unlike the point properties, this method and those below have no fallback for a missing
        /// object, so a wrapped Solid must be present.
        /// </summary>
        public override global::QuavoRio.Api.Solid.IFaceEnumerator GetFaceEnumerator()
        {
            return (global::QuavoRio.Api.Solid.IFaceEnumerator)new global::QuavoRio.V2025.Solid.TFaceEnumerator(((global::Tekla.Structures.Model.Solid)this.obj).GetFaceEnumerator());
        }

        public override global::QuavoRio.Api.Solid.IEdgeEnumerator GetEdgeEnumerator()
        {
            return (global::QuavoRio.Api.Solid.IEdgeEnumerator)new global::QuavoRio.V2025.Solid.TEdgeEnumerator(((global::Tekla.Structures.Model.Solid)this.obj).GetEdgeEnumerator());
        }

        /// <summary>
        /// The returned ArrayList is Tekla's own, so its elements are Tekla objects, not QuavoRio
        /// wrappers. Callers must cast them to Tekla types or wrap them.
        /// </summary>
        public override ArrayList Intersect(global::QuavoRio.Api.Geometry3d.ILineSegment Line)
        {
            return ((global::Tekla.Structures.Model.Solid)this.obj).Intersect((global::Tekla.Structures.Geometry3d.LineSegment)Line.Obj);
        }

        public override ArrayList Intersect(
          global::QuavoRio.Api.Geometry3d.IPoint Point1,
          global::QuavoRio.Api.Geometry3d.IPoint Point2)
        {
            return ((global::Tekla.Structures.Model.Solid)this.obj).Intersect((global::Tekla.Structures.Geometry3d.Point)Point1.Obj, (global::Tekla.Structures.Geometry3d.Point)Point2.Obj);
        }

        public override ArrayList Intersect(
          global::QuavoRio.Api.Geometry3d.IPoint Point1,
          global::QuavoRio.Api.Geometry3d.IPoint Point2,
          global::QuavoRio.Api.Geometry3d.IPoint Point3)
        {
            return ((global::Tekla.Structures.Model.Solid)this.obj).Intersect((global::Tekla.Structures.Geometry3d.Point)Point1.Obj, (global::Tekla.Structures.Geometry3d.Point)Point2.Obj, (global::Tekla.Structures.Geometry3d.Point)Point3.Obj);
        }

        /// <summary>
        /// The enumerator is likewise Tekla's and yields Tekla objects. Every point argument must
        /// be non-null, with a Tekla Point as its Obj.
        /// </summary>
        public override IEnumerator IntersectAllFaces(
          global::QuavoRio.Api.Geometry3d.IPoint Point1,
          global::QuavoRio.Api.Geometry3d.IPoint Point2,
          global::QuavoRio.Api.Geometry3d.IPoint Point3)
        {
            return ((global::Tekla.Structures.Model.Solid)this.obj).IntersectAllFaces((global::Tekla.Structures.Geometry3d.Point)Point1.Obj, (global::Tekla.Structures.Geometry3d.Point)Point2.Obj, (global::Tekla.Structures.Geometry3d.Point)Point3.Obj);
        }
    }
}
