namespace NormeLin.Plm.Part
{
    /// <summary>
    /// Column names of the part rows (Part_Base_Row); each constant is the column of the property of the same name.
    /// </summary>
    internal static class SCH
    {
        public const string ALB_ID = "ALB_ID";
        public const string BPR_ID = "BPR_ID";
        public const string CLR_ID = "CLR_ID";
        public const string COM_ID = "COM_ID";
        public const string Cam3D_Chan = "Cam3D_Chan";
        public const string EXC_CLS_ID = "EXC_CLS_ID";
        public const string FAM_DIM_COUNT = "FAM_DIM_COUNT";
        public const string GRP_ID = "GRP_ID";
        public const string MAT_ID = "MAT_ID";
        public const string PCE_ANL = "PCE_ANL";
        public const string PCE_APP = "PCE_APP";
        public const string PCE_BOO_GUID = "PCE_BOO_GUID";
        public const string PCE_CAM = "PCE_CAM";
        public const string PCE_CAM3D = "PCE_CAM3D";
        public const string PCE_CAT = "PCE_CAT";
        public const string PCE_CMT1 = "PCE_CMT1";
        public const string PCE_CMT2 = "PCE_CMT2";
        public const string PCE_CMT3 = "PCE_CMT3";
        public const string PCE_COD = "PCE_COD";
        public const string PCE_DATC = "PCE_DATC";
        public const string PCE_DES = "PCE_DES";
        public const string PCE_DOC_FLG = "PCE_DOC_FLG";
        public const string PCE_DORREVIK = "PCE_DORREVIK";
        public const string PCE_GRAPHICS = "PCE_GRAPHICS";
        public const string PCE_ID = "PCE_ID";
        public const string PCE_LEN = "PCE_LEN";
        public const string PCE_MAJO = "PCE_MAJO";
        public const string PCE_MAN = "PCE_MAN";
        public const string PCE_NAM = "PCE_NAM";
        public const string PCE_PDS = "PCE_PDS";
        public const string PCE_PDS_BRUT = "PCE_PDS_BRUT";
        public const string PCE_PDS_CAD = "PCE_PDS_CAD";
        public const string PCE_PDS_CUST = "PCE_PDS_CUST";
        public const string PCE_PERI_EXT = "PCE_PERI_EXT";
        public const string PCE_PERI_INT = "PCE_PERI_INT";
        public const string PCE_PRD_UTL = "PCE_PRD_UTL";
        public const string PCE_REF = "PCE_REF";
        public const string PCE_REF_X = "PCE_REF_X";
        public const string PCE_REF_Y = "PCE_REF_Y";
        public const string PCE_SUR = "PCE_SUR";
        public const string PCE_TYP_EXC_CLS_ID = "PCE_TYP_EXC_CLS_ID";
        public const string PCE_TYP_ID = "PCE_TYP_ID";
        public const string PCE_TYP_NAM = "PCE_TYP_NAM";
        public const string PCE_TYP_PREP_DEG_ID = "PCE_TYP_PREP_DEG_ID";
        public const string PCE_UNI = "PCE_UNI";
        public const string PCE_WDT = "PCE_WDT";
        public const string PNT_ID = "PNT_ID";
        public const string PNT_If_ID = "PNT_If_ID";
        public const string PRD_ID = "PRD_ID";
        public const string PRF_ID = "PRF_ID";
        public const string QTE = "QTE";
        public const string TRT_ALB_ID = "TRT_ALB_ID";
        public const string TRT_ID = "TRT_ID";
        public const string USR_LOGM = "USR_LOGM";
    }
}
