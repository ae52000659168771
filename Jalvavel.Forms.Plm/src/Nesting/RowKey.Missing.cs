// RowKey: a column-name class of another version that the base nesting manager's evtLoadReport (.evtSplitPartButtonSplitClick) names the link of
// the fabrication job detail to its job by; in no part, written from that caller. The tables here name the job's key
// only through hidden ids (030's Fabdet_Table), so the member throws.
using System;

namespace NormeLin.Plm
{
    internal static class RowKey
    {
        internal static string ID => throw new NotImplementedException("RowKey.ID: no table here shows this column's name");
    }
}
