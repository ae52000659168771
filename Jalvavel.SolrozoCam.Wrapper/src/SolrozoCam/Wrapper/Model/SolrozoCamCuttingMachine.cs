/*
 * Cutting machine model with a publicly constructible id and default value.
 */
namespace Jalvavel.SolrozoCam.Wrapper.Model
{
    public class SolrozoCamCuttingMachine : SolrozoCamBaseModel
    {
        public SolrozoCamCuttingMachine(long id, string defaultValue) : base(id, defaultValue)
        { 
        }
    }
}
