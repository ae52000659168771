/*
 * Declares an internal class whose only member is an empty parameterless constructor.
 */
namespace Jalvavel.Logic.Mappers.Ship
{
    internal class CarriageMapper
    {
        public CarriageMapper()
        {

        }
    }
}
