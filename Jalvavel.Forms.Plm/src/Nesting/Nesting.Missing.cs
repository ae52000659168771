// NormeLin.Plm.Nesting.Nesting: a column-name class of another version that the base nesting manager's evtLoadReport (.evtSplitPartButtonSplitClick)
// names the nesting key by; in no part, written from that caller. 030's Nesting_Table is keyed by NES_ID: the constant is
// that column's own name (chosen).
namespace NormeLin.Plm.Nesting
{
    internal static class Nesting
    {
        public const string NES_ID = "NES_ID"; // chosen
    }
}
