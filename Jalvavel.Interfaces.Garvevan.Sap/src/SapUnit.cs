/*
 * Case variants are separate members; @in escapes the keyword in.
 */
namespace Jalvavel.Interfaces.Garvevan.Sap
{
    enum SapUnit
    {
        mm,
        MM,
        @in,
        IN,
        Undefined
    }
}
