// The nesting layout document row of another version that a cutting row links to (OptimizeCutting.NLR_GUID_DOC_Nav),
// written from its caller (053's plate nesting print): only the document GUID it reads; no table of this tree gives it.
using System;

namespace NormeLin.Plm.OptimizeCuttingView
{
    public class NES_LAYOUT_DOC_Row
    {
        public object ENR_GUID => throw new NotSupportedException("column in no part");
    }
}
