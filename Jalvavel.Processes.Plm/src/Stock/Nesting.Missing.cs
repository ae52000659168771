// NormeLin.Plm.Nesting.Nesting: a name class of another version that StockImport names its process and the nesting key of the
// supply nestings' table by; in no part, written from that caller. HESSTOCK is the process name (its lock program name): the
// class's own name, as the sibling processes name themselves (MaintenancePlanProcess, CreateNewPackageProcess; chosen).
// NES_ID is the nesting table's key column, its own name (030's Nesting_Row; chosen).
namespace NormeLin.Plm.Nesting
{
    internal static class Nesting
    {
        public const string HESSTOCK = "StockImport"; // chosen
        public const string NES_ID = "NES_ID"; // chosen
    }
}
