
namespace QuavoRio.Api.Model
{
    /// <summary>
    /// Written piece (no file holds it): the model events a tool registers to (clash check).
    /// </summary>
    public interface IEvents : Events.IIEvents, ITekla
    {
    }
}
