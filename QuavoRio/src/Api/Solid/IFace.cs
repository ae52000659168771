using QuavoRio.Api.Geometry3d;

namespace QuavoRio.Api.Solid;

/// <summary>
/// Wrapper over Tekla.Structures.Solid.Face
/// </summary>
public interface IFace : ITekla
{
    /// <summary>
    /// Face normal; the face boundaries come from the loops.
    /// </summary>
    IVector Normal { get; }

    ILoopEnumerator GetLoopEnumerator();
}
