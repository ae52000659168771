// The text key of another version that the production plan's manager (FormProductionPlanManager) translates for the Gantt
// task list's lock menu, written from that caller: the key is its own name (chosen).
namespace Jalvavel.Forms.Plm.Plan
{
    internal static class PlanningTask
    {
        public const string LockTask = nameof(LockTask);
    }
}
