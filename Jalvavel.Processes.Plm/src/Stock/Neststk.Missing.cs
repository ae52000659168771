// NormeLin.Plm.Neststk.Neststk: the lock keys of another version that StockImport locks and releases a stock row by (one
// key a stock kind, then the separator and "0"); in no part, written from that caller. No piece shows their values: each is
// its own name (chosen), so the keys stay distinct and a release finds the lock its run placed.
namespace NormeLin.Plm.Neststk
{
    internal static class Neststk
    {
        public const string KEYCL_NESTAC = "KEYCL_NESTAC"; // chosen
        public const string KEYCL_NESTCC = "KEYCL_NESTCC"; // chosen
        public const string KEYCL_NESTA = "KEYCL_NESTA"; // chosen
        public const string KEYCL_NESTDES = "KEYCL_NESTDES"; // chosen
        public const string KEYCL_NESTINV = "KEYCL_NESTINV"; // chosen
        public const string HES_SEP_ID = "HES_SEP_ID"; // chosen
    }
}
