// Column names of Table_NomenclatureResourceTerminal that the workload scheduling manager's grids bind to, written from their caller (no query here gives them): each its own name, chosen.
namespace Jalvavel.Forms.Plm.WorkloadScheduling
{
    internal static class Table_NomenclatureResourceTerminal
    {
        public const string Terminal_Name = nameof(Terminal_Name);
    }
}
