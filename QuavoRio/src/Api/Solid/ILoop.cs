namespace QuavoRio.Api.Solid;

/// <summary>
/// Wrapper over Tekla.Structures.Solid.Loop
/// </summary>
public interface ILoop : ITekla
{
    /// <summary>
    /// Vertices of a single loop.
    /// </summary>
    IVertexEnumerator GetVertexEnumerator();
}
