// A column of another version's stock view row that 053's plate nesting manager reads (the stock's ordered
// material): no table or query of this tree gives it, so reading it throws.
using System;

namespace NormeLin.Plm.StockView
{
    public abstract partial class StockViewRow
    {
        public object NST_ORD_MAT => throw new NotSupportedException("column in no part");
    }
}
