namespace NormeLin.Plm.Feedback.Processing_Monitor_Man
{
    // The columns the row reads, each named after the property that reads it (MEF_NAM_DB.sDbField is MEF_NAM).
    public partial class Processing_Monitor_Man_Row
    {
        private static class ASS_PP_DB { public const string sDbField = "ASS_PP"; }
        private static class CHJ_ID_DB { public const string sDbField = "CHJ_ID"; }
        private static class COM_NAM_DB { public const string sDbField = "COM_NAM"; }
        private static class EMP_1ST_NAME_DB { public const string sDbField = "EMP_1ST_NAME"; }
        private static class EMP_ID_DB { public const string sDbField = "EMP_ID"; }
        private static class EMP_NAME_DB { public const string sDbField = "EMP_NAME"; }
        private static class EMP_REG_NUM_DB { public const string sDbField = "EMP_REG_NUM"; }
        private static class FBK_PRO_CAST_INPUT_DB { public const string sDbField = "FBK_PRO_CAST_INPUT"; }
        private static class ITM_NAM_DB { public const string sDbField = "ITM_NAM"; }
        private static class LOC_ID_DB { public const string sDbField = "LOC_ID"; }
        private static class LOC_ID_RMT_DB { public const string sDbField = "LOC_ID_RMT"; }
        private static class MEF_NAM_DB { public const string sDbField = "MEF_NAM"; }
        private static class NES_BON_DB { public const string sDbField = "NES_BON"; }
        private static class PCN_ID_DB { public const string sDbField = "PCN_ID"; }
        private static class PCS_ID_DB { public const string sDbField = "PCS_ID"; }
        private static class PDE_TYP_DB { public const string sDbField = "PDE_TYP"; }
        private static class PMB_ID_DB { public const string sDbField = "PMB_ID"; }
        private static class PMM_AUTO_CTL_DB { public const string sDbField = "PMM_AUTO_CTL"; }
        private static class PMM_CHU_DB { public const string sDbField = "PMM_CHU"; }
        private static class PMM_CST_DB { public const string sDbField = "PMM_CST"; }
        private static class PMM_DAT_END_DB { public const string sDbField = "PMM_DAT_END"; }
        private static class PMM_DES_DB { public const string sDbField = "PMM_DES"; }
        private static class PMM_DUR_DB { public const string sDbField = "PMM_DUR"; }
        private static class PMM_ID_DB { public const string sDbField = "PMM_ID"; }
        private static class PMM_LEN_DB { public const string sDbField = "PMM_LEN"; }
        private static class PMM_LOC_DB { public const string sDbField = "PMM_LOC"; }
        private static class PMM_LOC_RMT_DB { public const string sDbField = "PMM_LOC_RMT"; }
        private static class PMM_QTY_DB { public const string sDbField = "PMM_QTY"; }
        private static class PMM_STR_DB { public const string sDbField = "PMM_STR"; }
        private static class PMM_STR_RMT_DB { public const string sDbField = "PMM_STR_RMT"; }
        private static class PMM_SUPPLIER_DB { public const string sDbField = "PMM_SUPPLIER"; }
        private static class PMM_VAL_DB { public const string sDbField = "PMM_VAL"; }
        private static class PRF_NAM_DB { public const string sDbField = "PRF_NAM"; }
        private static class STR_ID_DB { public const string sDbField = "STR_ID"; }
        private static class STR_ID_RMT_DB { public const string sDbField = "STR_ID_RMT"; }
        private static class WS_ID_DB { public const string sDbField = "WS_ID"; }
        private static class WS_NAM_DB { public const string sDbField = "WS_NAM"; }
    }
}
