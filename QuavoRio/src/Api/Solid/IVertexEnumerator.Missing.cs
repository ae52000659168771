
namespace QuavoRio.Api.Solid
{
    /// <summary>
    /// Written piece (no file holds it): walks the vertexs of a solid.
    /// </summary>
    public interface IVertexEnumerator : System.Collections.IEnumerator, ITekla
    {
    }
}
