namespace NormeLin.Base
{
    /// <summary>
    /// Table and column names read by the milling tool, supplier tool and part weight code.
    /// </summary>
    internal static partial class DB
    {
        public const string TABLE_TOOLMILL = ToolMill.ToolMill_Table.TABLE_NAME;
        public const string TABLE_SUPPLIER_TOOL = "SUPPLIER_TOOL";
        public const string TABLE_PART = "PART";

        public const string BRADAVAN_DAT = "BRADAVAN_DAT";
        public const string BRADAVAN_UTI = "BRADAVAN_UTI";
        public const string CPY_ID = "CPY_ID";
        public const string CRE_DAT = "CRE_DAT";
        public const string CRE_UTI = "CRE_UTI";
        public const string SUP_ID = "SUP_ID";
        public const string SUP_TOL_REF = "SUP_TOL_REF";
        public const string SUP_TOL_USE_FOR = "SUP_TOL_USE_FOR";
        public const string TOM_CAT = "TOM_CAT";
        public const string TOM_NAM = "TOM_NAM";
        public const string TOM_TOOL1 = "TOM_TOOL1";
        public const string TOM_DIA1 = "TOM_DIA1";
        public const string TOM_COD1 = "TOM_COD1";
        public const string TOM_TOOL2 = "TOM_TOOL2";
        public const string TOM_DIA2 = "TOM_DIA2";
        public const string TOM_COD2 = "TOM_COD2";
        public const string TOM_TOOL3 = "TOM_TOOL3";
        public const string TOM_DIA3 = "TOM_DIA3";
        public const string TOM_COD3 = "TOM_COD3";
        public const string TOM_TOOL4 = "TOM_TOOL4";
        public const string TOM_DIA4 = "TOM_DIA4";
        public const string TOM_COD4 = "TOM_COD4";
        public const string TOM_TOOL5 = "TOM_TOOL5";
        public const string TOM_DIA5 = "TOM_DIA5";
        public const string TOM_COD5 = "TOM_COD5";
        public const string TOM_TOOL6 = "TOM_TOOL6";
        public const string TOM_DIA6 = "TOM_DIA6";
        public const string TOM_COD6 = "TOM_COD6";
        public const string TOM_TOOL_PRE = "TOM_TOOL_PRE";
        public const string TOM_DIA_PRE = "TOM_DIA_PRE";
        public const string TOM_COD_PRE = "TOM_COD_PRE";
    }
}
