namespace NormeLin.Plm.Neststk
{
    /// <summary>
    /// Column names of the nesting stock rows (Neststk_Base_Row); each constant is the column of the property of the same name.
    /// </summary>
    internal static class Res_Table_col
    {
        public const string CNT_ID = "CNT_ID";
        public const string COM_ID = "COM_ID";
        public const string CTY_ID = "CTY_ID";
        public const string CTY_NAM = "CTY_NAM";
        public const string DWG_ID = "DWG_ID";
        public const string LOC_ID = "LOC_ID";
        public const string MAT_ID = "MAT_ID";
        public const string NES_ID = "NES_ID";
        public const string NST_CER = "NST_CER";
        public const string NST_CMT1 = "NST_CMT1";
        public const string NST_CMT2 = "NST_CMT2";
        public const string NST_CMT3 = "NST_CMT3";
        public const string NST_CST = "NST_CST";
        public const string NST_CTL = "NST_CTL";
        public const string NST_DRE = "NST_DRE";
        public const string NST_FILENAME = "NST_FILENAME";
        public const string NST_GAP_BOTTOM = "NST_GAP_BOTTOM";
        public const string NST_GAP_LEFT = "NST_GAP_LEFT";
        public const string NST_GAP_RIGHT = "NST_GAP_RIGHT";
        public const string NST_GAP_TOP = "NST_GAP_TOP";
        public const string NST_GUID = "NST_GUID";
        public const string NST_ID = "NST_ID";
        public const string NST_IMP = "NST_IMP";
        public const string NST_LCK = "NST_LCK";
        public const string NST_LEN = "NST_LEN";
        public const string NST_LEX = "NST_LEX";
        public const string NST_LOC = "NST_LOC";
        public const string NST_ORD = "NST_ORD";
        public const string NST_PRI = "NST_PRI";
        public const string NST_QTY = "NST_QTY";
        public const string NST_REF = "NST_REF";
        public const string NST_STD_GAP = "NST_STD_GAP";
        public const string NST_STR = "NST_STR";
        public const string NST_SUP = "NST_SUP";
        public const string NST_TOL = "NST_TOL";
        public const string NST_TYP = "NST_TYP";
        public const string NST_UNI = "NST_UNI";
        public const string NST_WDT = "NST_WDT";
        public const string PLO_ID = "PLO_ID";
        public const string PRF_ID = "PRF_ID";
        public const string STR_ID = "STR_ID";
        public const string TRT_ID = "TRT_ID";
    }
}
