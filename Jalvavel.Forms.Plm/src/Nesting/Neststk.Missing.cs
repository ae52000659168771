// NormeLin.Plm.Neststk.Neststk: a column-name class of another version that the base nesting manager's evtLoadReport (.evtSplitPartButtonSplitClick)
// names the stock table's link column by; in no part, written from that caller. No table here gives a DORREVIK_ID column
// (030's Neststk_Table.Description.Fields lists none), so the member throws.
using System;

namespace NormeLin.Plm.Neststk
{
    internal static class Neststk
    {
        internal static string DORREVIK_ID => throw new NotImplementedException("Neststk.DORREVIK_ID: no table here gives this column");
    }
}
