// Another version's column of the nesting stock row, written from its caller (053's plate nesting manager, .9, compares it with
// a plate nesting's format identifier read as a nullable integer): no stock query of this tree gives it, so reading it throws.
using System;

namespace NormeLin.Plm.Neststk
{
    public partial class Neststk_Row
    {
        // The purchase stock id (the type its one use needs: int?, chosen).
        public int? DORREVIK_IDPURCH => throw new NotSupportedException("DORREVIK_IDPURCH: column in no part");
    }
}
