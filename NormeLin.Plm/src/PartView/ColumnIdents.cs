namespace NormeLin.Plm.PartView
{
    /// <summary>
    /// Column names that another version's pieces read as lm.Comman.Data.ColumnIdents; each constant is the column
    /// (and PartView_Row property) of the same name, as the setters that raise it show.
    /// </summary>
    internal static class ColumnIdents
    {
        public const string BPR_ID = "BPR_ID";
        public const string EXC_CLS_ID = "EXC_CLS_ID";
        public const string FFAM_ID = "FFAM_ID";
        public const string KPCE_TYP = "KPCE_TYP";
        public const string PCE_DEG_PREP = "PCE_DEG_PREP";
        public const string PCE_DOC_FLG = "PCE_DOC_FLG";
        public const string PRD_CODE = "PRD_CODE";
        public const string PRD_NAME = "PRD_NAME";
        public const string PRD_UNI_WEIGHT = "PRD_UNI_WEIGHT";
        public const string PROD_SUP_ID = "PROD_SUP_ID";
        public const string PROD_SUP_NAM = "PROD_SUP_NAM";
        public const string SUP_NAM = "SUP_NAM";
    }
}
