/*
 * Mixes _PC-suffixed identifiers with unsuffixed ones such as MS_PROD and MS_RC; Unknown is zero.
 */
namespace Jalvavel.Interfaces.Garvevan.Sap
{
    enum SapMSPCProfileCharacteristic
    {
        Unknown,
        MS_PROFILO_PC,
        MS_FINITURA_PC,
        MS_DMAG_PC,
        MS_DMIN_PC,
        MS_SPESS_PC,
        MS_SPESS2_PC,
        MS_RC,
        MS_QUALITA_PC,
        MS_RESIL_PC,
        MS_SPEC_PC,
        MS_PROD,
        MS_FORN,
        MS_CERTIFICAZ,
        MS_DIFMAT,
        MS_MTAGLIATO,
        MS_PLM,
        /// <summary>
        /// MS_LUNGH is 17 here but 2 in SapCommonProfileCharacteristic, so names match across these
        /// enums while integer values do not.
        /// </summary>
        MS_LUNGH,
        MS_LAVSUCC_TC,
        MS_TIPOTK_PC,
        MS_INCL1,
        MS_INCL2
    }
}
