namespace NormeLin.Plm.NestItem
{
    /// <summary>The column names of NESTITEM that NestItem_Base_Row and NestItem_Row read; each constant holds its own name.</summary>
    public static class __Enum
    {
        public const string ASS_NAM = "ASS_NAM";
        public const string BAR_ID = "BAR_ID";
        public const string BAR_IDS = "BAR_IDS";
        public const string DWG_NAM = "DWG_NAM";
        public const string GUID_ASS = "GUID_ASS";
        public const string GUID_PCE = "GUID_PCE";
        public const string ITM_ANGLE = "ITM_ANGLE";
        public const string ITM_COMMON_CUT = "ITM_COMMON_CUT";
        public const string ITM_ID = "ITM_ID";
        public const string ITM_NOTCH = "ITM_NOTCH";
        public const string ITM_NOTCH_AUTO = "ITM_NOTCH_AUTO";
        public const string ITM_ORD = "ITM_ORD";
        public const string ITM_QTY = "ITM_QTY";
        public const string ITM_RET = "ITM_RET";
        public const string ITM_REV = "ITM_REV";
        public const string ITM_SUP = "ITM_SUP";
        public const string KEYDI_ID = "KEYDI_ID";
        public const string KEYRI_ID = "KEYRI_ID";
        public const string NED_ID = "NED_ID";
        public const string NED_PRIORITY = "NED_PRIORITY";
        public const string PCE_ID = "PCE_ID";
        public const string PCE_REV = "PCE_REV";
        public const string PREASSI_ID = "PREASSI_ID";
        public const string PRE_ID = "PRE_ID";
    }
}
