// Members of the report row that FormEditionManager names and no piece holds. ReportPerso is the REP_FLG_PERSO flag
// (0 a standard report, 1 a customised one, as SetDefaultValue and IsStandard read it). The *_DESC_FIELD names are the
// bound names of the report grid's columns in another version: nine of them (company name, tables, category, document,
// the confidential, active, export, default and COC flags) match no property of this row, and nothing shows which names
// any of them held, so each of them throws.
using System;

namespace Jalvavel.Edition
{
    public partial class ReportCRFull_Row
    {
        public enum ReportPerso
        {
            Standard = 0,
            Personalise = 1
        }

        public static string REP_RPT_FILE_DESC_FIELD => throw MissingField(nameof(REP_RPT_FILE_DESC_FIELD));
        public static string REP_TBL_NAM_DESC_FIELD => throw MissingField(nameof(REP_TBL_NAM_DESC_FIELD));
        public static string COMP_NAM_DESC_FIELD => throw MissingField(nameof(COMP_NAM_DESC_FIELD));
        public static string REP_CATEGORY_DESC_FIELD => throw MissingField(nameof(REP_CATEGORY_DESC_FIELD));
        public static string REP_ID_DESC_FIELD => throw MissingField(nameof(REP_ID_DESC_FIELD));
        public static string REP_NAM_DESC_FIELD => throw MissingField(nameof(REP_NAM_DESC_FIELD));
        public static string REP_DOC_DESC_FIELD => throw MissingField(nameof(REP_DOC_DESC_FIELD));
        public static string REP_FLG_COC_DESC_FIELD => throw MissingField(nameof(REP_FLG_COC_DESC_FIELD));
        public static string REP_FLG_IS_CONFIDENTIAL_DESC_FIELD => throw MissingField(nameof(REP_FLG_IS_CONFIDENTIAL_DESC_FIELD));
        public static string REP_STD_OVERRIDES_DESC_FIELD => throw MissingField(nameof(REP_STD_OVERRIDES_DESC_FIELD));
        public static string REP_FLG_PERSO_DESC_FIELD => throw MissingField(nameof(REP_FLG_PERSO_DESC_FIELD));
        public static string REP_FLG_ACTIVE_DESC_FIELD => throw MissingField(nameof(REP_FLG_ACTIVE_DESC_FIELD));
        public static string REP_FLG_EXPORT_DESC_FIELD => throw MissingField(nameof(REP_FLG_EXPORT_DESC_FIELD));
        public static string REP_FLG_DEFAULT_DESC_FIELD => throw MissingField(nameof(REP_FLG_DEFAULT_DESC_FIELD));

        private static Exception MissingField(string name)
        {
            return new NotImplementedException("ReportCRFull_Row." + name + ": the grid column of another version; its name did not come with the commit");
        }
    }
}
