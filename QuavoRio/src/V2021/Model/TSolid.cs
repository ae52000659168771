/*
 * Gives read-only access to a library Solid through the API solid type. Each read of a bounding
 * point wraps it in a new TPoint, and the face and edge enumerators are wrapped in TFaceEnumerator
 * and TEdgeEnumerator. The Intersect overloads and IntersectAllFaces unwrap their point or segment
 * arguments. They hand back the library's ArrayList or IEnumerator as it comes, so the elements
 * are library types, not API wrappers.
 */
using QuavoRio.V2021.Geometry3d;
using QuavoRio.V2021.Solid;
using System;
using System.Collections;

namespace QuavoRio.V2021.Model
{
  [Serializable]
  public class TSolid : QuavoRio.Api.Model.TSolid
  {
    public override QuavoRio.Api.Geometry3d.IPoint MaximumPoint
    {
      get
      {
        return this.obj != null ? (QuavoRio.Api.Geometry3d.IPoint) new TPoint((object) ((global::Tekla.Structures.Model.Solid) this.obj).MaximumPoint) : (QuavoRio.Api.Geometry3d.IPoint) null;
      }
    }

    public override QuavoRio.Api.Geometry3d.IPoint MinimumPoint
    {
      get
      {
        return this.obj != null ? (QuavoRio.Api.Geometry3d.IPoint) new TPoint((object) ((global::Tekla.Structures.Model.Solid) this.obj).MinimumPoint) : (QuavoRio.Api.Geometry3d.IPoint) null;
      }
    }

    /// <summary>
    /// This is the only constructor, so a solid is always wrapped from an object the caller
    /// obtained elsewhere.
    /// </summary>
    public TSolid(object obj)
      : base(obj)
    {
    }

    /// <summary>
    /// Unlike the point getters, the methods from here on do not check obj, so they throw
    /// NullReferenceException when nothing is wrapped. Every argument must also be non-null,
    /// because its Obj is read.
    /// </summary>
    public override QuavoRio.Api.Solid.IFaceEnumerator GetFaceEnumerator()
    {
      return (QuavoRio.Api.Solid.IFaceEnumerator) new TFaceEnumerator(((global::Tekla.Structures.Model.Solid) this.obj).GetFaceEnumerator());
    }

    public override QuavoRio.Api.Solid.IEdgeEnumerator GetEdgeEnumerator()
    {
      return (QuavoRio.Api.Solid.IEdgeEnumerator) new TEdgeEnumerator(((global::Tekla.Structures.Model.Solid) this.obj).GetEdgeEnumerator());
    }

    public override ArrayList Intersect(QuavoRio.Api.Geometry3d.ILineSegment Line)
    {
      return ((global::Tekla.Structures.Model.Solid) this.obj).Intersect((global::Tekla.Structures.Geometry3d.LineSegment) Line.Obj);
    }

    public override ArrayList Intersect(
      QuavoRio.Api.Geometry3d.IPoint Point1,
      QuavoRio.Api.Geometry3d.IPoint Point2)
    {
      return ((global::Tekla.Structures.Model.Solid) this.obj).Intersect((global::Tekla.Structures.Geometry3d.Point) Point1.Obj, (global::Tekla.Structures.Geometry3d.Point) Point2.Obj);
    }

    public override ArrayList Intersect(
      QuavoRio.Api.Geometry3d.IPoint Point1,
      QuavoRio.Api.Geometry3d.IPoint Point2,
      QuavoRio.Api.Geometry3d.IPoint Point3)
    {
      return ((global::Tekla.Structures.Model.Solid) this.obj).Intersect((global::Tekla.Structures.Geometry3d.Point) Point1.Obj, (global::Tekla.Structures.Geometry3d.Point) Point2.Obj, (global::Tekla.Structures.Geometry3d.Point) Point3.Obj);
    }

    public override IEnumerator IntersectAllFaces(
      QuavoRio.Api.Geometry3d.IPoint Point1,
      QuavoRio.Api.Geometry3d.IPoint Point2,
      QuavoRio.Api.Geometry3d.IPoint Point3)
    {
      return ((global::Tekla.Structures.Model.Solid) this.obj).IntersectAllFaces((global::Tekla.Structures.Geometry3d.Point) Point1.Obj, (global::Tekla.Structures.Geometry3d.Point) Point2.Obj, (global::Tekla.Structures.Geometry3d.Point) Point3.Obj);
    }
  }
}
