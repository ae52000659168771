// NormeLin.Base.View_StockLevel.View_StockLevel_: column names of another version that StockImport reads the stock query's
// rows by (the query's text is hidden); in no part, written from that caller. The names View_StockLevel_Table holds are
// joined at the call site; each of these is the column's own name where a table or query of this tree shows that column
// (030's Neststk_Table, Nesting_Table, PlateOffcut_Table, Fabjob_Row, WorkshopDisplay_Table, 137's StockArticle_Factory
// query; chosen); NES_DAT_LOC_MOD is in no part and throws.
using System;

namespace NormeLin.Base.View_StockLevel
{
    internal static class View_StockLevel_
    {
        public const string NST_GUID = "NST_GUID";
        public const string NST_CER = "NST_CER";
        public const string NST_STR = "NST_STR";
        public const string NST_CLEIMP = "NST_CLEIMP";
        public const string NST_LOC = "NST_LOC";
        public const string NST_QTY = "NST_QTY";
        public const string NST_CST = "NST_CST";
        public const string NST_LEN = "NST_LEN";
        public const string NST_WDT = "NST_WDT";
        public const string NST_REF = "NST_REF";
        public const string NST_ORD = "NST_ORD";
        public const string NST_SUP = "NST_SUP";
        public const string MAT_ID = "MAT_ID";
        public const string TRT_ID = "TRT_ID";
        public const string PRF_ID = "PRF_ID";
        public const string CTY_ID = "CTY_ID";
        public const string NES_ID = "NES_ID";
        public const string NES_BON = "NES_BON";
        public const string NES_STA = "NES_STA";
        public const string MEF_DAT_PROD = "MEF_DAT_PROD";
        public const string CPY_NAM = "CPY_NAM";
        public const string STA_KEY = "STA_KEY";
        public static string NES_DAT_LOC_MOD => throw new NotSupportedException("View_StockLevel_.NES_DAT_LOC_MOD: column in no part");
    }
}
