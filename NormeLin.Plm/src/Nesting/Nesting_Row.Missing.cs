// A column of another version's nesting row that 053's plate nesting manager reads (the nesting code its package
// export takes): no table or query of this tree gives it, so reading it throws.
using System;

namespace NormeLin.Plm.Nesting
{
    public partial class Nesting_Row
    {
        public object NES_CODENEST => throw new NotSupportedException("column in no part");
    }
}
