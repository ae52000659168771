// The text keys of another version that the production plan's manager (FormProductionPlanManager) translates for its
// resource menus and messages, written from that caller: each key is its own name (chosen), read through Traduction.
namespace Jalvavel.Forms.Plm.Plan
{
    internal static class PlanningRessources
    {
        public const string PlanningToolbarsLockResource = nameof(PlanningToolbarsLockResource);
        public const string PlanningToolbarsCalendarResourceTitle = nameof(PlanningToolbarsCalendarResourceTitle);
        public const string PlanningMessageNoLockedTaskAssigned = nameof(PlanningMessageNoLockedTaskAssigned);
    }
}
