namespace NormeLin.Plm.Neststk {
    public partial class Neststk_Row {
        /// <summary>
        /// Names of the nesting-stock row's properties/columns as the stock view reads them through the row's
        /// indexer and raises them in PropertyChanged; each constant is the name of the property of the same name.
        /// </summary>
        public static class NestDorrevikCol {
            public const string CNT_NAM = "CNT_NAM";
            public const string COM_ID = "COM_ID";
            public const string COM_NAM = "COM_NAM";
            public const string CTY_ID = "CTY_ID";
            public const string CTY_NOM = "CTY_NOM";
            public const string DATM = "DATM";
            public const string DWG_ID = "DWG_ID";
            public const string LNK_ID = "LNK_ID";
            public const string LOC_ID = "LOC_ID";
            public const string LOC_NAM = "LOC_NAM";
            public const string MAT_ID = "MAT_ID";
            public const string MAT_NOM = "MAT_NOM";
            public const string NST_CER = "NST_CER";
            public const string NST_CHK = "NST_CHK";
            public const string NST_CLEIMP = "NST_CLEIMP";
            public const string NST_CMT1 = "NST_CMT1";
            public const string NST_CMT2 = "NST_CMT2";
            public const string NST_CMT3 = "NST_CMT3";
            public const string NST_COD = "NST_COD";
            public const string NST_CST = "NST_CST";
            public const string NST_DATE_LIV = "NST_DATE_LIV";
            public const string NST_DEN = "NST_DEN";
            public const string NST_DRE = "NST_DRE";
            public const string NST_ERR = "NST_ERR";
            public const string NST_FIL = "NST_FIL";
            public const string NST_FILENAME = "NST_FILENAME";
            public const string NST_GAP_BOTTOM = "NST_GAP_BOTTOM";
            public const string NST_GAP_LEFT = "NST_GAP_LEFT";
            public const string NST_GAP_RIGHT = "NST_GAP_RIGHT";
            public const string NST_GAP_TOP = "NST_GAP_TOP";
            public const string NST_GUID = "NST_GUID";
            public const string NST_HEI = "NST_HEI";
            public const string NST_IMP = "NST_IMP";
            public const string NST_LCK = "NST_LCK";
            public const string NST_LEN = "NST_LEN";
            public const string NST_LEX = "NST_LEX";
            public const string NST_LOC = "NST_LOC";
            public const string NST_NEXT_DATE_LIV = "NST_NEXT_DATE_LIV";
            public const string NST_NOM = "NST_NOM";
            public const string NST_ORD = "NST_ORD";
            public const string NST_PRI = "NST_PRI";
            public const string NST_QTY = "NST_QTY";
            public const string NST_RAB = "NST_RAB";
            public const string NST_REF = "NST_REF";
            public const string NST_ROT = "NST_ROT";
            public const string NST_STD_GAP = "NST_STD_GAP";
            public const string NST_STR = "NST_STR";
            public const string NST_SUP = "NST_SUP";
            public const string NST_TOL = "NST_TOL";
            public const string NST_TYP = "NST_TYP";
            public const string NST_UNI = "NST_UNI";
            public const string NST_USED_QTY = "NST_USED_QTY";
            public const string NST_W01 = "NST_W01";
            public const string NST_W02 = "NST_W02";
            public const string NST_WDT = "NST_WDT";
            public const string NST_WEI = "NST_WEI";
            public const string OTHER_CNT_ID = "OTHER_CNT_ID";
            public const string OTHER_COM_ID = "OTHER_COM_ID";
            public const string OTHER_CPY_ID = "OTHER_CPY_ID";
            public const string OTHER_CPY_NAM = "OTHER_CPY_NAM";
            public const string OTHER_NES_BON = "OTHER_NES_BON";
            public const string OTHER_NES_ID = "OTHER_NES_ID";
            public const string OTHER_NES_MEF_DAT_PROD = "OTHER_NES_MEF_DAT_PROD";
            public const string OTHER_NES_STA = "OTHER_NES_STA";
            public const string PLO_ID = "PLO_ID";
            public const string PLO_WEIGHT = "PLO_WEIGHT";
            public const string PRF_CAT = "PRF_CAT";
            public const string PRF_ID = "PRF_ID";
            public const string PRF_ID_DISPLAY = "PRF_ID_DISPLAY";
            public const string STA_ID = "STA_ID";
            public const string STA_NOM = "STA_NOM";
            public const string STR_ID = "STR_ID";
            public const string STR_NAM = "STR_NAM";
            public const string TRT_ID = "TRT_ID";
        }
    }
}
