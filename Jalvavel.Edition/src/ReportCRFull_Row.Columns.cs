namespace Jalvavel.Edition
{
    /// <summary>
    /// The column names the report row reads and writes its properties through, each the name of its property.
    /// </summary>
    public partial class ReportCRFull_Row
    {
        internal const string REP_ID_Column = "REP_ID";

        internal const string CPY_ID_Column = "CPY_ID";

        internal const string REP_NAM_Column = "REP_NAM";

        internal const string REP_CAT_Column = "REP_CAT";

        internal const string REP_CMT_Column = "REP_CMT";

        internal const string REP_PAR_Column = "REP_PAR";

        internal const string REP_RPT_FILE_Column = "REP_RPT_FILE";

        internal const string REP_MOD_IDS_Column = "REP_MOD_IDS";

        internal const string REP_FLG_PERSO_Column = "REP_FLG_PERSO";

        internal const string REP_STD_OVERRIDES_Column = "REP_STD_OVERRIDES";

        internal const string REP_EXP_DIR_Column = "REP_EXP_DIR";

        internal const string REP_EXP_RENAME_Column = "REP_EXP_RENAME";

        internal const string REP_EXP_DATE_Column = "REP_EXP_DATE";

        internal const string REP_EXP_EXL_TYPE_Column = "REP_EXP_EXL_TYPE";

        internal const string USED_Column = "USED";
    }
}
