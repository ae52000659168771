namespace NormeLin.Plm.Nestdet
{
    /// <summary>
    /// Workstation parameter names the hole tooling of Nestdet_Row reads (WsParamTable.GetParameterValue); nothing shows their values, so each is named after itself (chosen).
    /// </summary>
    internal static class WSPARAMETERNAMES
    {
        public const string MAX_DIAM_FOR_AUTOMATIC_PUNCHING = "MAX_DIAM_FOR_AUTOMATIC_PUNCHING";
        public const string MAX_THICKNESS_FOR_AUTOMATIC_PUNCHING = "MAX_THICKNESS_FOR_AUTOMATIC_PUNCHING";
        public const string MIN_BIGGER_DIAMETER = "MIN_BIGGER_DIAMETER";
        public const string MIN_DIAM_OXYCUTTING = "MIN_DIAM_OXYCUTTING";
        public const string ROUGHNESS = "ROUGHNESS";
        public const string SLOT_PROCESS = "SLOT_PROCESS";
        public const string SLOT_PROCESS_NIBBLE = "SLOT_PROCESS_NIBBLE";
        public const string UNDEFINED_HOLE_TOOLING = "UNDEFINED_HOLE_TOOLING";
    }

    /// <summary>
    /// Workstation parameter keys the nesting detail rows look up (WsParamTable.FindPrimaryKey); nothing shows their values, so each is named after itself (chosen).
    /// </summary>
    internal static class WSPARAM_Base_Table
    {
        public const string WPM_CN_MAXDIAMPUNCHING = "WPM_CN_MAXDIAMPUNCHING";
        public const string WPM_CN_MAXTHICKNESSPUNCHING = "WPM_CN_MAXTHICKNESSPUNCHING";
        public const string WPM_CN_MINDIAMOXYCUTTING = "WPM_CN_MINDIAMOXYCUTTING";
        public const string WPM_CN_MINDIAMPUNCHING = "WPM_CN_MINDIAMPUNCHING";
        public const string WPM_CN_ROUGHNESS = "WPM_CN_ROUGHNESS";
        public const string WPM_CN_SLOTPROCESS = "WPM_CN_SLOTPROCESS";
        public const string WPM_CN_SLOTPROCESSNIBBLE = "WPM_CN_SLOTPROCESSNIBBLE";
        public const string WPM_CN_UNDEFINEDHOLETOOLING = "WPM_CN_UNDEFINEDHOLETOOLING";
        public const string WPM_CN_USEALVEOLEBEAM = "WPM_CN_USEALVEOLEBEAM";
    }

    /// <summary>
    /// Workstation parameter keys ItemAutorisationPart looks up (WsParamTable.FindPrimaryKey); nothing shows their values, so each
    /// follows the key style of the other workstation parameters ("WsPm_" and the name, ItemAutorisationWsParam) (chosen).
    /// </summary>
    internal static class WsParam
    {
        public const string KEY_MaxDiamPunching = "WsPm_MaxDiamPunching";
        public const string KEY_MaxThicknessPunching = "WsPm_MaxThicknessPunching";
        public const string KEY_MinDiamOxycutting = "WsPm_MinDiamOxycutting";
        public const string KEY_MinDiamPunching = "WsPm_MinDiamPunching";
        public const string KEY_Roughness = "WsPm_Roughness";
        public const string KEY_SlotProcess = "WsPm_SlotProcess";
        public const string KEY_SlotProcessNibble = "WsPm_SlotProcessNibble";
        public const string KEY_UndefinedHoleTooling = "WsPm_UndefinedHoleTooling";
    }

    /// <summary>
    /// Names of the end-cut macros that can carry haunches (Nestdet_Row.BOO_HAUNCH); nothing shows their values, so each is named
    /// after itself (chosen).
    /// </summary>
    internal static class PartMacroName
    {
        public const string GEOM_COUPEFRONTAL = "GEOM_COUPEFRONTAL";
        public const string GEOM_COUPEPAS = "GEOM_COUPEPAS";
        public const string GEOM_FER_A_CHEVAL = "GEOM_FER_A_CHEVAL";
        public const string GEOM_FER_DE_CERF = "GEOM_FER_DE_CERF";
    }
}
