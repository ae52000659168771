namespace NormeLin.Base.Project
{
    public partial class Project_Base_Row
    {
        /// <summary>
        /// The column names of the project table that the typed properties of Project_Base_Row read and write.
        /// </summary>
        private static class P
        {
            public const string CLI_ID = "CLI_ID";
            public const string CLI_NAM = "CLI_NAM";
            public const string CNT_ID = "CNT_ID";
            public const string COM_ARCM = "COM_ARCM";
            public const string COM_BOO_PHASE = "COM_BOO_PHASE";
            public const string COM_CAT = "COM_CAT";
            public const string COM_CMT1 = "COM_CMT1";
            public const string COM_CMT2 = "COM_CMT2";
            public const string COM_CMT3 = "COM_CMT3";
            public const string COM_CRE = "COM_CRE";
            public const string COM_DES = "COM_DES";
            public const string COM_DLV = "COM_DLV";
            public const string COM_DOC_FLG = "COM_DOC_FLG";
            public const string COM_FIN = "COM_FIN";
            public const string COM_ICT = "COM_ICT";
            public const string COM_ID = "COM_ID";
            public const string COM_LP = "COM_LP";
            public const string COM_MAJO = "COM_MAJO";
            public const string COM_MAT_EQUIV = "COM_MAT_EQUIV";
            public const string COM_NAM = "COM_NAM";
            public const string COM_OBJ = "COM_OBJ";
            public const string COM_ORI = "COM_ORI";
            public const string COM_PDS = "COM_PDS";
            public const string COM_PKG_MAX_WGT = "COM_PKG_MAX_WGT";
            public const string COM_PRF_EQUIV = "COM_PRF_EQUIV";
            public const string COM_PRI = "COM_PRI";
            public const string COM_RES = "COM_RES";
            public const string COM_SHP_AREA_COEF = "COM_SHP_AREA_COEF";
            public const string COM_SHP_WEIGHT_COEF = "COM_SHP_WEIGHT_COEF";
            public const string COM_UNI = "COM_UNI";
            public const string CPY_ID = "CPY_ID";
            public const string EMP_ID = "EMP_ID";
            public const string EXC_CLS_ID = "EXC_CLS_ID";
            public const string FAM_ID = "FAM_ID";
            public const string MAT_ID = "MAT_ID";
            public const string MAT_NAM = "MAT_NAM";
            public const string PNT_ID = "PNT_ID";
            public const string PNT_NOM = "PNT_NOM";
            public const string TRT_ID = "TRT_ID";
            public const string TRT_NOM = "TRT_NOM";
        }
    }
}
