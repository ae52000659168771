
namespace QuavoRio.Api.Solid
{
    /// <summary>
    /// Written piece (no file holds it): walks the edges of a solid.
    /// </summary>
    public interface IEdgeEnumerator : System.Collections.IEnumerator, ITekla
    {
    }
}
