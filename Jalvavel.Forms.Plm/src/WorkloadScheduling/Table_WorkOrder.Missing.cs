// Column names of Table_WorkOrder that the workload scheduling manager's grids bind to, written from their caller (no query here gives them): each its own name, chosen.
namespace Jalvavel.Forms.Plm.WorkloadScheduling
{
    internal static class Table_WorkOrder
    {
        public const string ID = nameof(ID);
        public const string Reference = nameof(Reference);
    }
}
