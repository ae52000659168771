// Column names of Table_Nomenclature that the workload scheduling manager's grids bind to, written from their caller (no query here gives them): each its own name, chosen.
namespace Jalvavel.Forms.Plm.WorkloadScheduling
{
    internal static class Table_Nomenclature
    {
        public const string Assembly = nameof(Assembly);
        public const string Designation = nameof(Designation);
        public const string Material = nameof(Material);
        public const string Reference = nameof(Reference);
    }
}
