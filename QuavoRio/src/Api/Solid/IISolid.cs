/*
 * Gives a solid's minimum and maximum points and enumerators over its edges and faces.
 */
using QuavoRio.Api.Geometry3d;

namespace QuavoRio.Api.Solid;

public interface IISolid : ITekla
{
    IPoint MaximumPoint { get; }

    IPoint MinimumPoint { get; }

    IEdgeEnumerator GetEdgeEnumerator();

    IFaceEnumerator GetFaceEnumerator();

}
