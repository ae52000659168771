namespace Jalvavel.Interfaces.Garvevan.Sap
{
    enum SapMSPFProfileCharacteristic
    {
        Unknown,
        // @name "MS_PROFILO_PF"
        MS_PROFILO_PF,   // @Name "Profilo"	@Lov ",OM,U,C,PL,PA,Z,"
        // @name "MS_DIM1"
        MS_DIM1_PF,      // @Name "Dimensione 1"
        // @name "MS_DIM2"
        MS_DIM2_PF,      // @Name "Dimensione 2"
        // @name "MS_DIM3"
        MS_DIM3_PF,      // @Name "Dimensione 3"
        // @name "MS_SPESS_PF"
        MS_SPESS_PF,     // @Name "Spessore"
        // @name "MS_RC"
        MS_RC,           // @Name "Raggio"
        // @name "MS_QUALITA_PF"
        MS_QUALITA_PF,   // @Name "Qualità"
        // @name "MS_RESIL_PF"
        MS_RESIL_PF,     // @Name "Resilienza"
        // @name "MS_SPEC_PF"
        MS_SPEC_PF,      // @Name "Specifiche"
        // @name "MS_FORN_PF"
        MS_FORN_PF,      // @Name "Fornitura"
        // @name "MS_PROD"
        MS_PROD,         // @Name "Prodotto"
        // @name "MS_FORN"
        MS_FORN,         // @Name "Colato/Laminato"
        // @name "MS_CERTIFICAZ"
        MS_CERTIFICAZ,   // @Name "Certificazione"
        // @name "MS_DIFMAT"
        MS_DIFMAT,       // @Name "Difetti di materiale"
        // @name "MS_LUNGH"
        MS_LUNGH,        // @Name "Lunghezza"
        // @name "MS_MTAGLIATO"
        MS_MTAGLIATO      // @Name "Taglio/Sbavatura"
    }
}
