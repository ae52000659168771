/*
 * Parameter model carrying an id and default value, created only within this assembly.
 */
namespace Jalvavel.SolrozoCam.Wrapper.Model
{
    public class SolrozoCamParameter : SolrozoCamBaseModel
    {
        internal SolrozoCamParameter(long id, string defaultValue) : base(id, defaultValue)
        { }
    }
}
