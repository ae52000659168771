
namespace QuavoRio.Api.Model.UI
{
    /// <summary>
    /// Written piece (no file holds it): the clip planes of a view.
    /// </summary>
    public interface IClipPlaneCollection : System.Collections.ICollection, ITekla
    {
    }
}
