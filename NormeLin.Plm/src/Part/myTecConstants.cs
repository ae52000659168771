namespace Jalvavel.Files.Cnx
{
    /// <summary>
    /// Table and column names of the PLM database that Part_Factory's barcode and part-view queries
    /// join (written from its callers: each name stands for itself, as the literal SQL beside them shows).
    /// </summary>
    public static class myTecConstants
    {
        public const string COM = "COM";
        public const string COM_ID = "COM_ID";
        public const string COM_IND = "COM_IND";
        public const string COM_NAM = "COM_NAM";
        public const string MAT_COD = "MAT_COD";
        public const string MAT_DES = "MAT_DES";
        public const string MAT_ID = "MAT_ID";
        public const string OF = "OF";
        public const string OF_COD = "OF_COD";
        public const string OF_ID = "OF_ID";
        public const string OF_IND = "OF_IND";
        public const string PCE = "PCE";
        public const string PCE_COM_ID = "PCE_COM_ID";
        public const string PCE_IND = "PCE_IND";
        public const string PCE_LONG = "PCE_LONG";
        public const string PCE_MAS = "PCE_MAS";
        public const string PCE_MAT_ID = "PCE_MAT_ID";
        public const string PCE_NAM = "PCE_NAM";
        public const string PCE_OF_ID = "PCE_OF_ID";
        public const string PCE_OK_PUB = "PCE_OK_PUB";
        public const string PCE_PCC_ID = "PCE_PCC_ID";
        public const string PCE_PCE_ID = "PCE_PCE_ID";
        public const string PCE_PHD_ID = "PCE_PHD_ID";
        public const string PCE_PRF_ID = "PCE_PRF_ID";
        public const string PCE_STA_PMP_ID = "PCE_STA_PMP_ID";
        public const string PCE_SURF = "PCE_SURF";
        public const string PCE_UNY_ID_QTE = "PCE_UNY_ID_QTE";
        public const string PCP_PCE_ID_IN = "PCP_PCE_ID_IN";
        public const string PCP_PCE_ID_OUT = "PCP_PCE_ID_OUT";
        public const string PRD = "PRD";
        public const string PRD_ID = "PRD_ID";
        public const string PRD_STP_CODE = "PRD_STP_CODE";
        public const string PRF_COD = "PRF_COD";
        public const string PRF_ID = "PRF_ID";
        public const string UNY = "UNY";
        public const string UNY_COD = "UNY_COD";
        public const string UNY_ID = "UNY_ID";
    }
}
