/*
 * Characteristic identifiers; Unknown is value zero, so an unset or default value reads as
 * Unknown.
 */
namespace Jalvavel.Interfaces.Garvevan.Sap
{
    enum SapCommonProfileCharacteristic
    {
        Unknown,
        MS_MAG,
        MS_LUNGH,
        MS_INCL1, 
        MS_INCL2, 
        MS_PROD, 
        MS_FORN,
        MS_CERTIFICAZ,
        MS_DIFMAT, 
        MS_MTAGLIATO,
        MS_PLM
    }
}
