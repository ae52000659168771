// The planning-level column name that the project scheduling manager's project filter reads, written from that caller
// (its own name, the column the scheduling lines read as COM_PLAN_MGT_LVL).
namespace Jalvavel.Forms.Plm.ProjectScheduling
{
    public static class PlanManagement_Level_Table
    {
        public const string COM_PLAN_MGT_LVL = "COM_PLAN_MGT_LVL";
    }
}
