/*
 * Unknown comes last with value 5, so zero or default means Lamiera.
 */
namespace Jalvavel.Interfaces.Garvevan.Sap
{
    enum SapPlateShapes
    {
        Lamiera,
        Piastra,
        Sagoma,
        Disco,
        Anello,
        Unknown,
    }
}
