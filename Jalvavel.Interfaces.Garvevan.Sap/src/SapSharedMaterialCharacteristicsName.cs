/*
 * Each member ends in an underscore; with no Unknown member, zero means MS_QUALITA_.
 */
namespace Jalvavel.Interfaces.Garvevan.Sap
{
    enum SapSharedMaterialCharacteristicsName
    {
        MS_QUALITA_,
        MS_RESIL_,
        MS_FORMAT_,
        MS_FORNIT_,
        MS_FORN_
    }
}
