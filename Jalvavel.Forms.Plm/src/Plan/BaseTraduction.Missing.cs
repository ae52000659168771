// The text keys of another version that the production plan's manager (FormProductionPlanManager) translates for its
// automatic planning's progress and message, written from that caller: each key is its own name (chosen).
namespace Jalvavel.Forms.Plm.Plan
{
    internal static class BaseTraduction
    {
        public const string PROCESS_COMPLETED = nameof(PROCESS_COMPLETED);
        public const string AUTOMATIC_PLANNING = nameof(AUTOMATIC_PLANNING);
    }
}
