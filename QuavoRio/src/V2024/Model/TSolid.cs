/*
 * Wraps a Tekla Structures Solid kept in the inherited obj field; the only constructor takes an
 * existing object. The point properties and enumerators come back in new API wrapper objects on
 * every call. The Intersect overloads and IntersectAllFaces unwrap their API arguments through
 * .Obj. They return the library's own ArrayList or IEnumerator without wrapping its items.
 */
using System;
using System.Collections;

namespace QuavoRio.V2024.Model
{
    [System.Serializable]
    public class TSolid : Api.Model.TSolid
    {
        #region Properties

        /// <summary>
        /// Each read builds a fresh TPoint around the library point, so two reads give two distinct
        /// wrapper objects. With no wrapped Solid it yields null.
        /// </summary>
        public override Api.Geometry3d.IPoint MaximumPoint
        {
            get
            {
                return obj != null ? new Geometry3d.TPoint(((global::Tekla.Structures.Model.Solid)obj).MaximumPoint) : null;
            }
        }

        public override Api.Geometry3d.IPoint MinimumPoint
        {
            get
            {
                return obj != null ? new Geometry3d.TPoint(((global::Tekla.Structures.Model.Solid)obj).MinimumPoint) : null;
            }
        }
        #endregion

        #region Constructor

        public TSolid(object obj) : base(obj)
        { }

        #endregion

        #region Methods

        /// <summary>
        /// The library's face enumerator is wrapped in a TFaceEnumerator. There is no null check
        /// here, so obj must be set.
        /// </summary>
        public override Api.Solid.IFaceEnumerator GetFaceEnumerator()
        {
            return new Solid.TFaceEnumerator(((global::Tekla.Structures.Model.Solid)obj).GetFaceEnumerator());
        }

        public override Api.Solid.IEdgeEnumerator GetEdgeEnumerator()
        {
            return new Solid.TEdgeEnumerator(((global::Tekla.Structures.Model.Solid)obj).GetEdgeEnumerator());
        }

        /// <summary>
        /// Each argument's Obj must hold the matching library geometry type, and a null argument
        /// throws before the library call. The items in the returned list are the library's own
        /// objects, not API wrappers.
        /// </summary>
        public override ArrayList Intersect(Api.Geometry3d.ILineSegment Line)
        {
            return ((global::Tekla.Structures.Model.Solid)obj).Intersect((global::Tekla.Structures.Geometry3d.LineSegment)Line.Obj);
        }
        public override ArrayList Intersect(Api.Geometry3d.IPoint Point1, Api.Geometry3d.IPoint Point2)
        {
            return ((global::Tekla.Structures.Model.Solid)obj).Intersect((global::Tekla.Structures.Geometry3d.Point)Point1.Obj, (global::Tekla.Structures.Geometry3d.Point)Point2.Obj);
        }
        public override ArrayList Intersect(Api.Geometry3d.IPoint Point1, Api.Geometry3d.IPoint Point2, Api.Geometry3d.IPoint Point3)
        {
            return ((global::Tekla.Structures.Model.Solid)obj).Intersect((global::Tekla.Structures.Geometry3d.Point)Point1.Obj, (global::Tekla.Structures.Geometry3d.Point)Point2.Obj, (global::Tekla.Structures.Geometry3d.Point)Point3.Obj);
        }

        public override IEnumerator IntersectAllFaces(Api.Geometry3d.IPoint Point1, Api.Geometry3d.IPoint Point2, Api.Geometry3d.IPoint Point3)
        {
            return ((global::Tekla.Structures.Model.Solid)obj).IntersectAllFaces((global::Tekla.Structures.Geometry3d.Point)Point1.Obj, (global::Tekla.Structures.Geometry3d.Point)Point2.Obj, (global::Tekla.Structures.Geometry3d.Point)Point3.Obj);
        }
        #endregion
    }
}
