// The column names of another version that 053's provisional and production plans (FormProvisionalPlanManager,
// FormProductionPlanManager) build their planning-project grids on, written from those callers. This table names its
// columns through hidden strings and no piece shows which of them these are, so each name throws.
using System;

namespace NormeLin.Plm.Plan.PlanningProject
{
    public partial class PlanningProject_Table
    {
        private static string OtherVersionColumn(string name)
        {
            throw new NotImplementedException("PlanningProject_Table." + name + ": another version's column name; the table's own names are hidden strings");
        }

        public static class ColumnNames
        {
            public static string CON_ID => OtherVersionColumn(nameof(CON_ID));
            public static string PRJ_ID => OtherVersionColumn(nameof(PRJ_ID));
            public static string PLP_NAM => OtherVersionColumn(nameof(PLP_NAM));
            public static string PLP_REMARK => OtherVersionColumn(nameof(PLP_REMARK));
            public static string PLP_REMARK_1 => OtherVersionColumn(nameof(PLP_REMARK_1));
            public static string PLP_HAS_CONTRACT => OtherVersionColumn(nameof(PLP_HAS_CONTRACT));
            public static string PLP_TTLLOAD_SUM => OtherVersionColumn(nameof(PLP_TTLLOAD_SUM));
            public static string PLP_TTLLOAD_SUM_MES => OtherVersionColumn(nameof(PLP_TTLLOAD_SUM_MES));
        }

        public static string enmCOM_ID => OtherVersionColumn(nameof(enmCOM_ID));
        public static string enmCOM_LIBELLE => OtherVersionColumn(nameof(enmCOM_LIBELLE));
        public static string enmPLP_STATION => OtherVersionColumn(nameof(enmPLP_STATION));
        public static string enmPLP_MAX_END => OtherVersionColumn(nameof(enmPLP_MAX_END));
        public static string enmORIGINAL_END_DATE => OtherVersionColumn(nameof(enmORIGINAL_END_DATE));
    }
}
