
namespace QuavoRio.Api.Solid
{
    /// <summary>
    /// Written piece (no file holds it): walks the faces of a solid.
    /// </summary>
    public interface IFaceEnumerator : System.Collections.IEnumerator, ITekla
    {
    }
}
