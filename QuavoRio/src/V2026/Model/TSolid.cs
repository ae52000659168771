/*
 * Wraps a library Solid as Api.Model.TSolid, giving its bounding points, face and edge enumerators
 * and intersection queries. Only the wrapping constructor is declared. Inputs are unwrapped
 * through their Obj properties. Enumerators and points are returned in wrappers, but the results
 * of Intersect and IntersectAllFaces are returned as the library gives them.
 */
using System;
using System. Collections;

namespace QuavoRio.V2026.Model
{
	[Serializable]
	public class TSolid : Api.Model.TSolid
	{
		public override Api.Geometry3d.IPoint MaximumPoint
		{
			get
			{
				if (obj == null)
				{
					return null;
				}
				else
				{
					// The points are read-only here, and each read wraps the library point in a
					// new TPoint.
					return new Geometry3d.TPoint(((global::Tekla.Structures.Model.Solid)obj).MaximumPoint);
				}
			}
		}
		public override Api.Geometry3d.IPoint MinimumPoint
		{
			get
			{
				if (obj == null)
				{
					return null;
				}
				else
				{
					return new Geometry3d.TPoint(((global::Tekla.Structures.Model.Solid)obj).MinimumPoint);
				}
			}
		}

		public TSolid(object obj)
		: base(obj)
		{
		}

		public override Api.Solid.IFaceEnumerator GetFaceEnumerator()
		{
			// Unlike the properties, these methods do not check obj for null.
			return new Solid.TFaceEnumerator(((global::Tekla.Structures.Model.Solid)obj).GetFaceEnumerator());
		}
		public override Api.Solid.IEdgeEnumerator GetEdgeEnumerator()
		{
			return new Solid.TEdgeEnumerator(((global::Tekla.Structures.Model.Solid)obj).GetEdgeEnumerator());
		}
		public override ArrayList Intersect(Api.Geometry3d.ILineSegment Line)
		{
			// The ArrayList comes back unwrapped, so its elements are library objects rather than
			// Api types.
			return ((global::Tekla.Structures.Model.Solid)obj).Intersect((global::Tekla.Structures.Geometry3d.LineSegment)Line.Obj);
		}
		public override ArrayList Intersect(Api.Geometry3d.IPoint Point1, Api.Geometry3d.IPoint Point2)
		{
			return ((global::Tekla.Structures.Model.Solid)obj).Intersect((global::Tekla.Structures.Geometry3d.Point)Point1.Obj, (global::Tekla.Structures.Geometry3d.Point)Point2.Obj);
		}
		public override ArrayList Intersect(Api.Geometry3d.IPoint Point1, Api.Geometry3d.IPoint Point2, Api.Geometry3d.IPoint Point3)
		{
			// The three points are unwrapped in order, and any null argument throws at its Obj
			// access.
			return ((global::Tekla.Structures.Model.Solid)obj).Intersect((global::Tekla.Structures.Geometry3d.Point)Point1.Obj, (global::Tekla.Structures.Geometry3d.Point)Point2.Obj, (global::Tekla.Structures.Geometry3d.Point)Point3.Obj);
		}
		public override IEnumerator IntersectAllFaces(Api.Geometry3d.IPoint Point1, Api.Geometry3d.IPoint Point2, Api.Geometry3d.IPoint Point3)
		{
			return ((global::Tekla.Structures.Model.Solid)obj).IntersectAllFaces((global::Tekla.Structures.Geometry3d.Point)Point1.Obj, (global::Tekla.Structures.Geometry3d.Point)Point2.Obj, (global::Tekla.Structures.Geometry3d.Point)Point3.Obj);
		}
	}
}
