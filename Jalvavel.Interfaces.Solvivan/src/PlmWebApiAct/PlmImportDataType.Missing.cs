// The parameter names the PLM web API actions read and write, held by no part. The input names are those the web API's
// controller sends; the project info outputs of GUID are their columns' names (chosen).
namespace Jalvavel.Interfaces.Solvivan.PlmWebApiAct
{
    internal static class PlmImportDataType
    {
        public const string CPY_ID = "COM_ID";
        public const string MEF_NAM = "MEF_Name";
        public const string IMP_EXPORT_PNI = "XML_SERIALIZATION_TYPE";
        public const string IMP_PNI_DATA = "PNI_XML_OBJ";
        // The PNI document an action hands back: the output the controller reads (PniWebApiAct2Cte.PARAM_PNI_OUTPUT).
        public const string IMP_PRINTED_DOCUMENT = "PNI_XML";
        public const string IMP_PROJECT_NAM = "PRJ_NAM";
        public const string IMP_PROJECT_CODE = "PRJ_COD";
        public const string IMP_PROJECT_MEAS = "PRJ_LNG";
        public const string IMP_PROJECT_THICK = "PRJ_THK";
        public const string IMP_PROJECT_NOTE = "PRJ_DSC";
    }
}
