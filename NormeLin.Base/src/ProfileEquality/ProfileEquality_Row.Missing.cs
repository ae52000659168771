// Columns of another version that 053's PNI import (FormNesting.PniImport) reads on a profile equivalence (the category and
// family it gives the new profile row); written from that caller. No table or query of this tree gives them: each throws.
using System;

namespace NormeLin.Base.ProfileEquality
{
    public partial class ProfileEquality_Row
    {
        public object PRE_ATTRIB => throw new NotSupportedException("column in no part");

        public object PRE_POSTATTRIB => throw new NotSupportedException("column in no part");
    }
}
