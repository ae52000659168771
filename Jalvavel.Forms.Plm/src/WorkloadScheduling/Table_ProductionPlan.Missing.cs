// Column names of Table_ProductionPlan that the workload scheduling manager's grids bind to, written from their caller (no query here gives them): each its own name, chosen.
namespace Jalvavel.Forms.Plm.WorkloadScheduling
{
    internal static class Table_ProductionPlan
    {
        public const string PhaseReferential_Name = nameof(PhaseReferential_Name);
    }
}
