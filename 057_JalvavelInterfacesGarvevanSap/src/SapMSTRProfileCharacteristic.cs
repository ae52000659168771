namespace Jalvavel.Interfaces.Garvevan.Sap
{
    enum SapMSTRProfileCharacteristic
    {
        Unknown,
        MS_PROFILO_TR,	// @Name "Profilo"	@Lov "HEA,HEB,HEM,IPE,IPER,IPEO,IPN,IPE,UPN,UPE,UPNA,IPEA,HLQ"
        MS_DESIGN_TR,	//@Name "Designazione Profilo"
        MS_H_TR,		// @Name "Altezza"
        MS_B_TR,		// @Name "Base"
        MS_TW_TR,		// @Name "Spessore Anima"
        MS_TF_TR,		// @Name "Spesso Ala"
        MS_RC,			// @Name "Raggio"
        MS_QUALITA_TR,	// @Name "Qualità"
        MS_RESIL_TR,	// @Name "Resilienza"
        MS_SPEC_TR,	    // @Name "Specifiche"
        MS_PROD,		// @Name "Prodotto"
        MS_FORN,		// @Name "Colato/Forgiato"
        MS_CERTIFICAZ,	// @Name "Certificazione"
        MS_DIFMAT,		// @Name "Difetti di materiale"
        MS_MTAGLIATO,	// @Name "Taglio/Sbavatura"
        MS_PLM,			// @Name "Materiale PLM"
        MS_LUNGH,		// @Name "Lunghezza"
        MS_TIPOTK_TR,	// @Name "Tipo prova di trazione" @Lov "Campale,Longitudinale"	@Units
        MS_INCL1,		// @Name "Senso inclussione 1"    @Units
        MS_INCL2,		// @Name "Senso inclussione 2"	@Units
        MS_LAVSUCC_TR	// @Name "PLM Lav. successivi"
    }
}
