// Another version's column of the cutting view row, written from its caller (053's plate nesting manager, .AGIProcess, finds a plate's
// material by it): no query of this tree gives a bar's material code id, so reading it throws.
using System;

namespace NormeLin.Plm.OptimizeCuttingView
{
    public abstract partial class OptimizeCuttingViewRow
    {
        public object BAR_MAC_ID => throw new NotSupportedException("BAR_MAC_ID: column in no part");
    }
}
