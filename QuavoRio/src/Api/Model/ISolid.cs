/*
 * Adds intersection queries to the edge and face access of IISolid. A solid can be intersected
 * with a line segment, two points or three points. IntersectAllFaces returns an IEnumerator rather
 * than an ArrayList.
 */
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Solid;
using System.Collections;

namespace QuavoRio.Api.Model;

/// <summary>
/// Wrapper over Tekla.Structures.Model.Solid
/// </summary>
public interface ISolid : ITekla, IISolid
{
    ArrayList Intersect(ILineSegment Line);

    ArrayList Intersect(IPoint Point1, IPoint Point2);

    ArrayList Intersect(IPoint Point1, IPoint Point2, IPoint Point3);

    IEnumerator IntersectAllFaces(IPoint Point1, IPoint Point2, IPoint Point3);
}
