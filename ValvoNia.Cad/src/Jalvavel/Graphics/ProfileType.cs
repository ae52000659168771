/*
 * Sorts profiles as beams or plates, with Unknown as 0.
 */
namespace Jalvavel.Graphics
{
    public enum ProfileType
    {
        Unknown = 0,
        Beam = 1,
        Plate = 2
    }
}
