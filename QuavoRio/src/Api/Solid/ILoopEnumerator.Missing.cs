
namespace QuavoRio.Api.Solid
{
    /// <summary>
    /// Written piece (no file holds it): walks the loops of a solid.
    /// </summary>
    public interface ILoopEnumerator : System.Collections.IEnumerator, ITekla
    {
    }
}
