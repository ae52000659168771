namespace NormeLin.Plm.Analysis.CastingItems
{
    /// <summary>
    /// The column names that CastingItems_Row reads its values by and the table groups its rows by.
    /// Each holds the name of its column (chosen: nothing in the tree shows another spelling).
    /// </summary>
    public partial class CastingItems_Table
    {
        public static class Description
        {
            public const string FieldName_ITE_NUM = "ITE_NUM";
            public const string FieldName_FBK_EVT_ID = "FBK_EVT_ID";
        }

        public string ASS_NAM => "ASS_NAM";
        public string BAR_GUID => "BAR_GUID";
        public string BAR_ID => "BAR_ID";
        public string BAR_IDT => "BAR_IDT";
        public string COM_NAM => "COM_NAM";
        public string CST_NAM => "CST_NAM";
        public string CST_SUP => "CST_SUP";
        public string DATE_DEBUTH => "DATE_DEBUTH";
        public string DATE_FINH => "DATE_FINH";
        public string DWG_NAM => "DWG_NAM";
        public string FFC_LEN => "FFC_LEN";
        public string FFC_NEST => "FFC_NEST";
        public string FFC_PRF => "FFC_PRF";
        public string FFC_TYP => "FFC_TYP";
        public string FFC_WDT => "FFC_WDT";
        public string FFI_RS_GUID => "FFI_RS_GUID";
        public string FFI_RS_GUID_SUB => "FFI_RS_GUID_SUB";
        public string ITM_ORD => "ITM_ORD";
        public string MEF_ID => "MEF_ID";
        public string MEF_NAM => "MEF_NAM";
        public string NB => "NB";
        public string NES_BON => "NES_BON";
        public string NST_UNI => "NST_UNI";
        public string PCE_NAM => "PCE_NAM";
        public string PCS_ID => "PCS_ID";
        public string TBH_ID => "TBH_ID";
        public string WS_NAM => "WS_NAM";
        public string WS_NEXT => "WS_NEXT";
    }
}
