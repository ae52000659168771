// The workstation workload column names (another version's WS class, in no part), written from their caller
// (FormSupervisorManager.UpdateWorkloadExpressions): each its own name (chosen), but NET_TAKT_TIME, which the piece itself names WS_NET_TAKT_TIME.
namespace Jalvavel.Forms.Plm
{
    internal static class WS
    {
        public const string WORKLOAD_MINUTES = "WORKLOAD_MINUTES";
        public const string WORKLOAD_RATIO = "WORKLOAD_RATIO";
        public const string NET_TAKT_TIME = "WS_NET_TAKT_TIME";
    }
}
