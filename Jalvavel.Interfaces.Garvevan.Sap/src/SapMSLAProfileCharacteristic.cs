/*
 * Characteristic identifiers that all end in _LA except MS_LUNGH; Unknown is value zero, so an
 * unset or default value reads as Unknown.
 */
namespace Jalvavel.Interfaces.Garvevan.Sap
{
    enum SapMSLAProfileCharacteristic
    {
        Unknown,
        MS_PROD_LA,
        MS_TIPOL_LA,
        MS_IMPIEGO_LA,
        MS_LUNGH,
        MS_LARG_LA,
        MS_SPESS_LA,
        MS_DIAMINT_LA,
        MS_DIAMEST_LA,
        MS_QUALITA_LA,
        MS_RESIL_LA,
        MS_SPEC_LA,
        MS_FORNIT_LA,
        MS_STOCK_LA,
        MS_BORDO_LA,
        MS_HBUGNA_LA
    }
}
