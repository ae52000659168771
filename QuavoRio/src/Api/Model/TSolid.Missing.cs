using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Solid;
using System.Collections;
using System;

namespace QuavoRio.Api.Model
{
    /// <summary>
    /// Written piece: the members of the interface that this wrapper base declared for the
    /// versions to override. The base holds no native object of its own, so what needs one is
    /// not supported here.
    /// </summary>
    public partial class TSolid
    {
        public virtual ArrayList Intersect(ILineSegment Line) => throw new NotSupportedException("TSolid.Intersect: the version's wrapper does this");
        public virtual ArrayList Intersect(IPoint Point1, IPoint Point2) => throw new NotSupportedException("TSolid.Intersect: the version's wrapper does this");
        public virtual ArrayList Intersect(IPoint Point1, IPoint Point2, IPoint Point3) => throw new NotSupportedException("TSolid.Intersect: the version's wrapper does this");
        public virtual IEnumerator IntersectAllFaces(IPoint Point1, IPoint Point2, IPoint Point3) => throw new NotSupportedException("TSolid.IntersectAllFaces: the version's wrapper does this");
        public virtual IEdgeEnumerator GetEdgeEnumerator() => throw new NotSupportedException("TSolid.GetEdgeEnumerator: the version's wrapper does this");
        public virtual IFaceEnumerator GetFaceEnumerator() => throw new NotSupportedException("TSolid.GetFaceEnumerator: the version's wrapper does this");
        public virtual IPoint MaximumPoint => throw new NotSupportedException("TSolid.MaximumPoint: the version's wrapper does this");
        public virtual IPoint MinimumPoint => throw new NotSupportedException("TSolid.MinimumPoint: the version's wrapper does this");
    }
}
