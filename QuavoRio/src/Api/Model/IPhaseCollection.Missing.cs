
namespace QuavoRio.Api.Model
{
    /// <summary>
    /// Written piece (no file holds it): the phases of the model.
    /// </summary>
    public interface IPhaseCollection : System.Collections.ICollection, ITekla
    {
    }
}
