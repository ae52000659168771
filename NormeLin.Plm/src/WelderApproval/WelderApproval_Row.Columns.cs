namespace NormeLin.Plm.WelderApproval
{
    public partial class WelderApproval_Row
    {
        /// <summary>
        /// Column and list names the row reads and announces, spelled as the properties that use them.
        /// </summary>
        public static class _
        {
            public const string WAPP_ID = "WAPP_ID";
            public const string EMP_ID = "EMP_ID";
            public const string ADR_ID = "ADR_ID";
            public const string EXPIRY = "EXPIRY";
            public const string WAPP_OPE_MODE = "WAPP_OPE_MODE";
            public const string WAPP_TEST_NUMBER = "WAPP_TEST_NUMBER";
            public const string WAPP_REF_NUMBER = "WAPP_REF_NUMBER";
            public const string WAPP_MAT_AUX = "WAPP_MAT_AUX";
            public const string WAPP_MAT_AUX_VALID = "WAPP_MAT_AUX_VALID";
            public const string WAPP_MAT_THK = "WAPP_MAT_THK";
            public const string WAPP_MAT_THK_VALID = "WAPP_MAT_THK_VALID";
            public const string WAPP_DEP_THK = "WAPP_DEP_THK";
            public const string WAPP_DEP_THK_VALID = "WAPP_DEP_THK_VALID";
            public const string WAPP_PIPE_OUT_DIA = "WAPP_PIPE_OUT_DIA";
            public const string WAPP_PIPE_OUT_DIA_VALID = "WAPP_PIPE_OUT_DIA_VALID";
            public const string WAPP_INSP = "WAPP_INSP";
            public const string WAPP_CMT1 = "WAPP_CMT1";
            public const string WAPP_CMT2 = "WAPP_CMT2";
            public const string WAPP_CMT3 = "WAPP_CMT3";
            public const string TEST_NORM_LIST = "TEST_NORM_LIST";
            public const string TEST_PROCESS_LIST = "TEST_PROCESS_LIST";
            public const string TEST_WELD_KIND_LIST = "TEST_WELD_KIND_LIST";
            public const string TEST_JOINT_TYPE_LIST = "TEST_JOINT_TYPE_LIST";
            public const string TEST_SHIELD_GAS_LIST = "TEST_SHIELD_GAS_LIST";
            public const string TEST_MAT_GRP_LIST = "TEST_MAT_GRP_LIST";
            public const string TEST_MAT_TYP_LIST = "TEST_MAT_TYP_LIST";
            public const string TEST_POSITION_LIST = "TEST_POSITION_LIST";
            public const string TEST_DETAIL_LIST = "TEST_DETAIL_LIST";
            public const string VALID_PROCESS_LIST = "VALID_PROCESS_LIST";
            public const string VALID_WELD_KIND_LIST = "VALID_WELD_KIND_LIST";
            public const string VALID_JOINT_TYPE_LIST = "VALID_JOINT_TYPE_LIST";
            public const string VALID_SHIELD_GAS_LIST = "VALID_SHIELD_GAS_LIST";
            public const string VALID_MAT_GRP_LIST = "VALID_MAT_GRP_LIST";
            public const string VALID_MAT_TYP_LIST = "VALID_MAT_TYP_LIST";
            public const string VALID_POSITION_LIST = "VALID_POSITION_LIST";
            public const string VALID_DETAIL_LIST = "VALID_DETAIL_LIST";
        }
    }
}
