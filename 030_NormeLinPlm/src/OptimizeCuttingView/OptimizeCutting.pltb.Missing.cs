// Another version's column of the bar, written from its caller (053's plate nesting manager, .12, clears the recalculation flag
// of bars whose Solrozo bar id equals their own): no query of this tree gives it, so reading it throws.
using System;

namespace NormeLin.Plm.OptimizeCuttingView
{
    public partial class OptimizeCutting
    {
        public object DES_BARIDSolrozo => throw new NotSupportedException("DES_BARIDSolrozo: column in no part");
    }
}
