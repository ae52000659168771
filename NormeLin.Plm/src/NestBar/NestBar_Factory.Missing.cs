using System.Data.Common;

namespace NormeLin.Plm.NestBar
{
    public static partial class NestBar_Factory
    {
        // The adapter the queries of these pieces keep so the loaded rows can be written back (their comments).
        private static DbDataAdapter dataAdapter;

        // Parameter names the SQL texts of GetByMefId, GetByMefAndBar and GetByMefAndWs use.
        internal const string cste_DBP_MefId = "@MefId";
        internal const string cste_DBP_BarId = "@BarId";
        internal const string cste_DBP_WsId = "@MkNestBar_WorkshopId";
        // Table-valued parameters of the workshop and nesting id lists; named after themselves (chosen).
        internal const string cste_PAM_WsListTableName = "@cste_PAM_WsListTableName";
        internal const string cste_PAM_NesIdListTableName = "@cste_PAM_NesIdListTableName";
        // Pass value of an order with no second pass, and the removed bit of a nested bar's state (Nb_State); values chosen.
        internal const int MEF_NONE = 0;
        internal const int NB_REMOVED = 8;
    }
}
