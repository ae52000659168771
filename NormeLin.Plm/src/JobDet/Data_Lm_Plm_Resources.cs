namespace NormeLin.Plm.AcquisitionList.Resources
{
    /// <summary>
    /// Column names of the job detail rows (JobDet_Row reads its columns through them), spelled as
    /// the properties that read them.
    /// </summary>
    public static class Data_Lm_Plm_Resources
    {
        public const string ASS_ID = "ASS_ID";
        public const string ASS_LEN = "ASS_LEN";
        public const string ASS_NAM = "ASS_NAM";
        public const string ASS_WDT = "ASS_WDT";
        public const string DORREVIK_BRN_NBR = "DORREVIK_BRN_NBR";
        public const string DORREVIK_QTY = "DORREVIK_QTY";
        public const string DRAW_ARM_NBR = "DRAW_ARM_NBR";
        public const string DWG_ID = "DWG_ID";
        public const string DWG_NAM = "DWG_NAM";
        public const string JOB_ID = "JOB_ID";
        public const string LAN_CMT = "LAN_CMT";
        public const string LAN_CTG_NBR = "LAN_CTG_NBR";
        public const string LAN_ID = "LAN_ID";
        public const string LAN_QTY = "LAN_QTY";
        public const string MAT_NAM = "MAT_NAM";
        public const string PCE_ID = "PCE_ID";
        public const string PCE_LEN = "PCE_LEN";
        public const string PCE_NAM = "PCE_NAM";
        public const string PCE_UNI = "PCE_UNI";
        public const string PCE_WDT = "PCE_WDT";
        public const string PNT_NOM = "PNT_NOM";
        public const string PRF_NAM = "PRF_NAM";
        public const string TRT_NOM = "TRT_NOM";
    }
}
