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
        MS_LAVSUCC_TR,	// @Name "PLM Lav. successivi"
        // names of the other characteristics of the class, which the mapper reads and sets aside
        MS_DEFORMAZIONE_TR,
        MS_IN_TONF_AL_M_TR,
        MS_Jx_TR,
        MS_Jy_TR,
        MS_Jz_TR,
        MS_Jw_TR,
        MS_P_Cor_TR,
        MS_CORRENTE_TR,
        MS_NORMA_TR,
        MS_R1_TR,
        MS_DATA_AG_TR,
        MS_FASE_LIFE_TR,
        MS_DATA_MIN_TR,
        MS_DA_TRIESTE_TR,
        MS_SALDI_AL_ARR_TR,
        MS_Vpl_TR,
        MS_Vpt_TR,
        MS_D2_TR,
        MS_G2_TR,
        MS_IT_TR,
        MS_KG_M_TR,
        MS_KG_S_TR,
        MS_U1_TR,
        MS_U2_TR,
        MS_V1_TR,
        MS_V2_TR,
        MS_W1_TR,
        MS_W2_TR,
        MS_DATA_TR,
        MS_CREATOD_IN_TR,
        MS_MODIFICATO_IN_TR
    }
}
