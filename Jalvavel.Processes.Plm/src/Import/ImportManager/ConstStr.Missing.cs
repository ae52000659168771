using System;

namespace Jalvavel.Processes.Plm.Import.ImportManager
{
    /// <summary>
    /// Written (in no piece): the texts and names ProjectImportManagerBase's project filling (OnFillProject) uses. Columns take
    /// this tree's names (the GUID keys are keyed as FillBridadorKeyAssGuid finds them: key drawing item, then key assembly item;
    /// the shipping rows carry the drawing, assembly and part ids). The log texts, progress texts, procedure and parameter names,
    /// which nothing in the tree shows, are their own names (chosen).
    /// </summary>
    internal static class ConstStr
    {
        // Progress and log texts (chosen); the two process texts take the translated list title.
        public const string ADD_PRODUCT_PROCESS = "ADD_PRODUCT_PROCESS {0}";
        public const string ComparisonProcess = "ComparisonProcess {0}";
        public const string ProductListTitle = "ProductListTitle";
        public const string PROJECT_IMPORT_ERROR = "PROJECT_IMPORT_ERROR";
        public const string PROJECT_IMPORT_INTERRUPT = "PROJECT_IMPORT_INTERRUPT";
        public const string PROJECT_PROCESS_ERROR = "PROJECT_PROCESS_ERROR";
        public const string START_P = "START_P";
        public const string END_P = "END_P";
        public const string START_C = "START_C";
        public const string END_C = "END_C";
        public const string START_UPDATE = "START_UPDATE";
        public const string START_PS = "START_PS";
        public const string END_PS = "END_PS";

        // Separators.
        public const string Colon = " : ";
        public const string ReturnCharacter = "\r\n";
        public const string EMPTY = "";

        // Columns.
        public const string BRIDADOR_DWG_ID = "KEYDI_ID";
        public const string O_LEVEL = "KEYRI_ID";
        public const string Product_Instance_ID = "DWG_ID";
        public const string KEY_ITEM_ID = "ASS_ID";
        public const string ID_SEC = "PCE_ID";

        // The server-side import procedure and its parameters (chosen).
        public const string PS_PROJECT_IMPORT = "PS_PROJECT_IMPORT";
        public const string PARAM_BAR_TO_RELEASE = "@BAR_TO_RELEASE";
        public const string PARAM_USER_ID = "@USER_ID";
        public const string PARAM_COMPANY_ID = "@COMPANY_ID";
        public const string PARAM_PHASE = "@PHASE";
        public const string PARAM_NESTING = "@NESTING";
        public const string PARAM_PART_CHECKING = "@PART_CHECKING";
        public const string PARAM_GUID = "@GUID";
        public const string PARAM_REVISION = "@REVISION";
    }
}
