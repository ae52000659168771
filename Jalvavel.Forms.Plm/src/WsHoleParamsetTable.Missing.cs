// The hole-parameter-set column names the supervisor indexes its table on (another version's
// WsHoleParamset_Table.WsHoleParamsetTable, a nested class in no part; the caller names it here without its outer class),
// written from their caller (FormSupervisorManager.LoadData): ws_id the row's WS_ID column (WsHoleParamset_Row), schedule_hole_idx
// its own name (chosen).
namespace Jalvavel.Forms.Plm
{
    internal static class WsHoleParamsetTable
    {
        public const string ws_id = "WS_ID";
        public const string schedule_hole_idx = "schedule_hole_idx";
    }
}
