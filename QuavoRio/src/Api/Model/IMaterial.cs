/*
 * Holds a material as a single settable string.
 */
namespace QuavoRio.Api.Model
{
    public interface IMaterial : ITekla
    {
        string MaterialString { get; set; }
    }
}
