namespace NormeLin.Plm.WsPlateBizLenExcl
{
    /// <summary>The column names of PLM_RF_WS_PLATE_BIZ_LEN_EXCL (and WS_NAM, which the queries join in from PLM_RF_WORK_STATION).</summary>
    public static class WsPlateBizLenExcl_Cols
    {
        public const string PLBL_ID = "PLBL_ID";
        public const string PLBL_LEN = "PLBL_LEN";
        public const string PLBL_THK = "PLBL_THK";
        public const string PLBL_WDT = "PLBL_WDT";
        public const string USR_ID = "USR_ID";
        public const string WS_ID = "WS_ID";
        public const string WS_NAM = "WS_NAM";
    }
}
