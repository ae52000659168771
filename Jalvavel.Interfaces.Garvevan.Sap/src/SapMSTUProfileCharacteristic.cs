namespace Jalvavel.Interfaces.Garvevan.Sap
{
    enum SapMSTUProfileCharacteristic
    {
        Unknown,
        MS_PROFILO_TU,	// @Name "Profilo"	@Lov "03-TONDO,TONDO STD,04-TONDO CR,05-TONDO CH"
        MS_DMAG_TU,		// @Name "Diametro"
        MS_DMIN_TU,		// @Name "Diametro interno"
        MS_SPESS_TU,	// @Name "Spessore"
        MS_RC,			// @Name "Raggio"
        MS_QUALITA_TU,	// @Name "Qualità"
        MS_RESIL_TU,	// @Name "Resilienza"
        MS_FORMAT_TU,	// @Name "Formatura"
        MS_FORNIT_TU,	// @Name "Fornitura"
        MS_PROD,		// @Name "Prodotto"
        MS_FORN,		// @Name "Colato/Forgiato"
        MS_CERTIFICAZ,	// @Name "Certificazione"
        MS_DIFMAT,		// @Name "Difetti di materiale"
        MS_MTAGLIATO,	// @Name "Taglio/Sbavatura"
        MS_PLM,			// @Name "Materiale PLM"
        MS_LUNGH,		// @Name "Lunghezza"
        MS_TIPOTK_TU,	// @Name "Tipo prova di trazione" @Lov "Campale,Longitudinale"	@Units
        MS_INCL1,		// @Name "Senso inclussione 1"    @Units
        MS_INCL2		// @Name "Senso inclussione 2"
    }
}
