/*
 * Three hole shapes numbered from one, so zero matches no member.
 */
namespace Jalvavel.Interfaces.Ralnenex.Import.File
{
    internal enum HoleType
    {
        Round = 1,
        Slot,
        Rectangle
    }
}
