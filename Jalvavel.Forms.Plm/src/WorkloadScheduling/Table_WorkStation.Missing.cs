// Column names of Table_WorkStation that the workload scheduling manager's grids bind to, written from their caller (no query here gives them): each its own name, chosen.
namespace Jalvavel.Forms.Plm.WorkloadScheduling
{
    internal static class Table_WorkStation
    {
        public const string Name = nameof(Name);
    }
}
