namespace NormeLin.Plm.Cam3D
{
    /// <summary>
    /// Column names of the nesting and project rows read by Cam3DPartRowManager; each constant is the column of the same name.
    /// </summary>
    internal static class STR
    {
        public const string ARA_COM1 = "ARA_COM1";
        public const string ARA_COM2 = "ARA_COM2";
        public const string ARA_COM3 = "ARA_COM3";
        public const string ARA_DELIDAT = "ARA_DELIDAT";
        public const string ARA_DIA = "ARA_DIA";
        public const string ARA_DORREVIK = "ARA_DORREVIK";
        public const string ARA_LNG = "ARA_LNG";
        public const string ARA_NAM = "ARA_NAM";
        public const string ARA_NEW = "ARA_NEW";
        public const string ARA_QTY = "ARA_QTY";
        public const string ARA_WDH = "ARA_WDH";
        public const string ING_NAM = "ING_NAM";
        public const string JFO_NAM = "JFO_NAM";
        public const string NBB_NUM = "NBB_NUM";
        public const string NES_COM1 = "NES_COM1";
        public const string NES_COM2 = "NES_COM2";
        public const string NES_COM3 = "NES_COM3";
        public const string NES_DELIDAT = "NES_DELIDAT";
        public const string NES_DESCR = "NES_DESCR";
        public const string NES_NAM = "NES_NAM";
        public const string NES_QTY = "NES_QTY";
        public const string PCE_ID = "PCE_ID";
        public const string PRJ_COM1 = "PRJ_COM1";
        public const string PRJ_COM2 = "PRJ_COM2";
        public const string PRJ_COM3 = "PRJ_COM3";
        public const string PRJ_DES = "PRJ_DES";
        public const string PRJ_MAN = "PRJ_MAN";
        public const string PRJ_NAM = "PRJ_NAM";
        public const string PRJ_UPD = "PRJ_UPD";
        public const string SOURCE_ID = "SOURCE_ID";
        public const string TARGET_ID = "TARGET_ID";
        public const string TYP_NO = "TYP_NO";
    }
}
