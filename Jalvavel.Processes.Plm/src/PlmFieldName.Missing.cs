// Written for ProcessProcessingFabdet (another version names its columns through PlmFieldName, which no part holds):
// each constant is the column name it is called by.
namespace Jalvavel.Processes.Plm
{
    internal static class PlmFieldName
    {
        internal static class FABDET
        {
            internal const string LMF_ID = "LMF_ID";
            internal const string LMF_QTY = "LMF_QTY";
            internal const string LMF_STA = "LMF_STA";
            internal const string MGR_ID = "MGR_ID";
            internal const string NED_ID = "NED_ID";
        }
        internal static class FABDET_GUID
        {
            internal const string ASSI_ID = "ASSI_ID";
            internal const string KEYDI_ID = "KEYDI_ID";
            internal const string KEYRI_ID = "KEYRI_ID";
            internal const string LMF_ID = "LMF_ID";
        }
        internal static class NESTBAR
        {
            internal const string BAR_QTY = "BAR_QTY";
            internal const string NES_ID = "NES_ID";
        }
        internal static class NESTDET
        {
            internal const string ASS_ID = "ASS_ID";
            internal const string BAR_QTY = "BAR_QTY";
            internal const string DWG_ID = "DWG_ID";
            internal const string JOB_ID = "JOB_ID";
            internal const string LMF_ID = "LMF_ID";
            internal const string NED_GUID = "NED_GUID";
            internal const string NED_ID = "NED_ID";
            internal const string NED_QTY = "NED_QTY";
            internal const string NED_STA = "NED_STA";
            internal const string PCE_ID = "PCE_ID";
        }
        internal static class NESTDET_GUID
        {
            internal const string ASS_ID = "ASS_ID";
            internal const string KEYDI_ID = "KEYDI_ID";
            internal const string KEYRI_ID = "KEYRI_ID";
        }
        internal static class NESTITEM
        {
            internal const string ITM_QTY_REQ = "ITM_QTY_REQ";
            internal const string NES_ID = "NES_ID";
        }
        internal static class PROCESSING
        {
            internal const string PCS_ID = "PCS_ID";
            internal const string PCS_TYP = "PCS_TYP";
        }
        internal static class PROCESSING_FABDET
        {
            internal const string PCS_ID = "PCS_ID";
        }
        internal static class PROCESSING_SRC
        {
            internal const string PCS_ID = "PCS_ID";
            internal const string PCS_ID_SRC = "PCS_ID_SRC";
            internal const string PSS_QTY = "PSS_QTY";
        }
    }
}
