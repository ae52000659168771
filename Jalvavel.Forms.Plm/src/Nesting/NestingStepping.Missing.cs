// NestingStepping: the step code of a nesting part line (its PAS_ID) that the base nesting manager's save (FormNestingManager.FormVisible)
// selects the invalidated lines by. In no part; written from its callers. No piece shows the stored number of INVALIDATE,
// so reading it throws.
using System;

namespace Jalvavel.Forms.Plm.Nesting
{
    internal static class NestingStepping
    {
        public static int INVALIDATE => throw new NotSupportedException("value in no part");
    }
}
