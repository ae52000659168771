// NormeLin.Plm.NestDorrevikRab.NestDorrevikRab: a column-name class of another version that the base nesting manager's
// evtLoadReport (.evtSplitPartButtonSplitClick) names the offcut table's link column by; in no part, written from that caller. No table here gives
// a DORREVIK_ID column (030's offcut table is keyed by RAB_ORD/NST_ID/RAB_ID/RAB_ORIG), so the member throws.
using System;

namespace NormeLin.Plm.NestDorrevikRab
{
    internal static class NestDorrevikRab
    {
        internal static string DORREVIK_ID => throw new NotImplementedException("NestDorrevikRab.DORREVIK_ID: no table here gives this column");
    }
}
