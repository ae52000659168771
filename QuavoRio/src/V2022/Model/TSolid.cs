/*
 * Exposes a Tekla Solid read-only through the QuavoRio TSolid base type. The bounding points and
 * the face and edge enumerators are wrapped in V2022 types. The Intersect overloads and
 * IntersectAllFaces, however, return the API's ArrayList and IEnumerator as they come, and nothing
 * here wraps their items. Only the object constructor exists.
 */
namespace QuavoRio.V2022.Model
{
    using QuavoRio.Api.Geometry3d;
    using QuavoRio.Api.Solid;
    using System;
    using System.Collections;

    [Serializable]
    public class TSolid : QuavoRio.Api.Model.TSolid
    {
        public override IPoint MaximumPoint
        {
            get
            {
                // Returns null only when obj is null. Otherwise each read builds a new TPoint, and
                // MinimumPoint below works the same way.
                return obj == null ? null : new QuavoRio.V2022.Geometry3d.TPoint((object)(obj as global::Tekla.Structures.Model.Solid).MaximumPoint);
            }
        }

        public override IPoint MinimumPoint
        {
            get
            {
                return obj == null ? null : new QuavoRio.V2022.Geometry3d.TPoint((object)(obj as global::Tekla.Structures.Model.Solid).MinimumPoint);
            }
        }

        public TSolid(object obj) : base(obj)
        {
        }

        public override IFaceEnumerator GetFaceEnumerator()
        {
            // Each call obtains a new Tekla enumerator and wraps it in the V2022 TFaceEnumerator.
            // GetEdgeEnumerator does the same for edges.
            return new QuavoRio.V2022.Solid.TFaceEnumerator((obj as global::Tekla.Structures.Model.Solid).GetFaceEnumerator());
        }

        public override IEdgeEnumerator GetEdgeEnumerator()
        {
            return new QuavoRio.V2022.Solid.TEdgeEnumerator((obj as global::Tekla.Structures.Model.Solid).GetEdgeEnumerator());
        }

        public override ArrayList Intersect(ILineSegment Line)
        {
            // Every argument is unwrapped through its Obj, so a null argument throws before the
            // API is reached. The returned list is passed back unchanged, and the other overloads
            // follow the same pattern.
            return (obj as global::Tekla.Structures.Model.Solid).Intersect((global::Tekla.Structures.Geometry3d.LineSegment)Line.Obj);
        }

        public override ArrayList Intersect(IPoint Point1, IPoint Point2)
        {
            return (obj as global::Tekla.Structures.Model.Solid).Intersect((global::Tekla.Structures.Geometry3d.Point)Point1.Obj, (global::Tekla.Structures.Geometry3d.Point)Point2.Obj);
        }

        public override ArrayList Intersect(IPoint Point1, IPoint Point2, IPoint Point3)
        {
            return (obj as global::Tekla.Structures.Model.Solid).Intersect((global::Tekla.Structures.Geometry3d.Point)Point1.Obj, (global::Tekla.Structures.Geometry3d.Point)Point2.Obj, (global::Tekla.Structures.Geometry3d.Point)Point3.Obj);
        }

        public override IEnumerator IntersectAllFaces(IPoint Point1, IPoint Point2, IPoint Point3)
        {
            return (obj as global::Tekla.Structures.Model.Solid).IntersectAllFaces((global::Tekla.Structures.Geometry3d.Point)Point1.Obj, (global::Tekla.Structures.Geometry3d.Point)Point2.Obj, (global::Tekla.Structures.Geometry3d.Point)Point3.Obj);
        }
    }
}
