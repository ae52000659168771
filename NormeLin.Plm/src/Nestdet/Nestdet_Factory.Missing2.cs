using System;
using ValvoNia.Base;

namespace NormeLin.Plm.Nestdet
{
    // Further members that other pieces of Nestdet_Factory (other versions) call; where nothing shows a body they throw.
    public static partial class Nestdet_Factory
    {
        private static string GetSQNestingDetById(int mefId, int type, int targetType, bool noPartStock) => throw new NotSupportedException("Nestdet_Factory.GetSQNestingDetById: its body did not come with the commit");
        private static string GetSQNestingDetById(int mefId, int type, ValvoNia.Base.Enums.NestingType targetType, int nesIdExclude, bool noPartStock, bool initTrimCutInfo) => throw new NotSupportedException("Nestdet_Factory.GetSQNestingDetById: its body did not come with the commit");
        private static string GetNestDetTableOtherNestingNotProvisoireStr(int mefId, int nesId, int type) => throw new NotSupportedException("Nestdet_Factory.GetNestDetTableOtherNestingNotProvisoireStr: its body did not come with the commit");
        public static System.Data.DataTable GetNestdetQtyGuid(int mefId) => throw new NotSupportedException("Nestdet_Factory.GetNestdetQtyGuid: its body did not come with the commit");
        private static string GetJoinNestdesignation(bool withAlias) => throw new NotSupportedException("Nestdet_Factory.GetJoinNestdesignation: its body did not come with the commit");
        private static string CoreQuery(int mefId, int cpyId, int isCMode, int cncMode) => throw new NotSupportedException("Nestdet_Factory.CoreQuery: its body did not come with the commit");
        private static void FETCH_0(SP_DataTable table) => throw new NotSupportedException("Nestdet_Factory.FETCH_0: its body did not come with the commit");
        private static void StrongTyping(SP_DataTable table) => throw new NotSupportedException("Nestdet_Factory.StrongTyping: its body did not come with the commit");

        // Other-version name of the preparation that runs on the raw detail table before it is wrapped (as InitTable and PrepareEditableColumns).
        private static void InitRole(SP_DataTable table) => PrepareEditableColumns(table);
    }

    // Delete texts Nestdet_Table builds its delete command from; their texts did not come with the commit.
    internal static class CitUpdQuery
    {
        public static string query_del_to_zero => throw new NotSupportedException("CitUpdQuery.query_del_to_zero: its body did not come with the commit");
        public static string query_set_tag_deleted => throw new NotSupportedException("CitUpdQuery.query_set_tag_deleted: its body did not come with the commit");
    }

    // Column of the nesting API query that holds the machining code (its COL_ prefix names the column USI_ID).
    internal static class ApiNesting
    {
        public const string COL_USI_ID = "USI_ID";
    }

    /// <summary>
    /// Entity kinds the tooling queries write as object_id; the value is chosen.
    /// </summary>
    public enum SolrozoEntityEnum
    {
        Parttool = 0
    }

    internal static class Columns
    {
        /// <summary>
        /// Status of a MEF (COL_STA) the nesting queries compare; the values are chosen, Mef_Library below Mef_Exclu.
        /// </summary>
        public enum ColumnStatus
        {
            Mef_Library = 0,
            Mef_Exclu = 1
        }
    }
}
