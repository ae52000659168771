/*
 * Unknown is zero; OM through Z follow as values 1 to 6.
 */
namespace Jalvavel.Interfaces.Garvevan.Sap
{
    enum SapMSPFShape
    {
        Unknown,
        OM,
        U,
        C,
        PL,
        PA,
        Z
    }
}
