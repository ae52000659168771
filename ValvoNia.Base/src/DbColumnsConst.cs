namespace ValvoNia.Base
{
    /// <summary>
    /// Database column names shared by the table classes (callers alias it as C); each constant holds its own name.
    /// </summary>
    public static class DbColumnsConst
    {
        public const string BRADAVAN_CHG = "BRADAVAN_CHG";
        public const string BRADAVAN_USG = "BRADAVAN_USG";
        public const string DESCRIPTION = "DESCRIPTION";
        public const string LNK_DIR = "LNK_DIR";
        public const string LNK_ID = "LNK_ID";
        public const string LNK_NAM = "LNK_NAM";
        public const string MAT_COD_NAM = "MAT_COD_NAM";
        public const string MEF_ID = "MEF_ID";
        public const string MHI_MCH_TYP = "MHI_MCH_TYP";
        public const string RMV_PCT = "RMV_PCT";
        public const string RMV_VAL = "RMV_VAL";
        public const string STATUS = "STATUS";
        public const string TKN_MAX = "TKN_MAX";
        public const string TKN_MIN = "TKN_MIN";
        public const string TKN_STD = "TKN_STD";
        public const string WS_ID = "WS_ID";
    }
}
