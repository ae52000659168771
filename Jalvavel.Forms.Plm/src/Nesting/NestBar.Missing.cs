// NormeLin.Plm.NestBar.NestBar: a column-name class of another version that the base nesting manager's evtLoadReport (.evtSplitPartButtonSplitClick)
// names the bar table's link column by; in no part, written from that caller. No table here gives an NP_ID column
// (030's NestBar_Table.Description.Fields lists none), so the member throws.
using System;

namespace NormeLin.Plm.NestBar
{
    internal static class NestBar
    {
        internal static string NP_ID => throw new NotImplementedException("NestBar.NP_ID: no table here gives this column");
    }
}

// Nestbar: another version's name class of the bar table that the plate nesting manager's workstation close
// (FormPlateNestingManager.OnNestdetAdded) builds its subquery with; in no part, written from that caller: the names of 030's NESTBAR table.
namespace Jalvavel.Forms.Plm.Nesting
{
    internal static class Nestbar
    {
        internal const string TABLE_NAME = NormeLin.Plm.NestBar.NestBar_Table.Description.Name;
        internal const string WS_ID_FIELD = NormeLin.Plm.NestBar.NestBar_Table.Description.Fields.WS_ID;
    }
}
