// Another version's columns of the nest bar row, written from their caller (053's plate nesting manager, .17, picks a material's
// bars by article code and variant): no nest bar query of this tree gives them, so reading them throws.
using System;

namespace NormeLin.Plm.NestBar
{
    public partial class NestBar_Row
    {
        public object ART_COD => throw new NotSupportedException("ART_COD: column in no part");
        public object ART_VAR => throw new NotSupportedException("ART_VAR: column in no part");
    }
}
