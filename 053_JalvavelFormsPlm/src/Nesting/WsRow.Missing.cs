// WsRow.MemberNames: another version's column names of a workstation row; the base nesting manager (FormNestingManager.25)
// offers only the workstations whose WS_NEST reads 1. No table or query of this tree gives WS_NEST, so it throws.
using System;

namespace Jalvavel.Forms.Plm
{
    internal static partial class WsRow
    {
        internal static class MemberNames
        {
            internal static string WS_NEST => throw new NotSupportedException("column in no part");
        }
    }
}
