/*
 * Tool model with an id and default value, created only within this assembly.
 */
namespace Jalvavel.SolrozoCam.Wrapper.Model
{
    public class SolrozoCamTool : SolrozoCamBaseModel
    {
        internal SolrozoCamTool(long id, string defaultValue) : base(id, defaultValue)
        { }
    }
}
