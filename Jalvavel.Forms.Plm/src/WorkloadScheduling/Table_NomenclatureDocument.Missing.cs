// Column names of Table_NomenclatureDocument that the workload scheduling manager's grids bind to, written from their caller (no query here gives them): each its own name, chosen.
namespace Jalvavel.Forms.Plm.WorkloadScheduling
{
    internal static class Table_NomenclatureDocument
    {
        public const string Drawing = nameof(Drawing);
        public const string Profile = nameof(Profile);
    }
}
