// The table names of another version's counter locks (MaxNumTable), in no part: written from its caller (the base nesting
// manager locks an assembly under NK_GERE before it renumbers it). No table of this tree shows that name, so it throws.
using System;

namespace Jalvavel.Forms.Plm.Nesting
{
    internal static class MaxNumTable
    {
        internal static string NK_GERE => throw new NotImplementedException("MaxNumTable.NK_GERE: no table of this tree gives that name");
    }
}
