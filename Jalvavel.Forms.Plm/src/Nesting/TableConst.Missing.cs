// TableConst: another version's property-name constants that the linear nesting manager (FormLinearNestingManager.IsOffcutUsable) compares
// the selected cutting's changed property with; no part holds them and no table of this tree shows those properties, so each
// member throws (written from its caller).
using System;

namespace Jalvavel.Forms.Plm.Nesting
{
    internal static class TableConst
    {
        internal static string NbStockLength => throw new NotSupportedException("TableConst.NbStockLength: property name in no part");
        internal static string NbScrapSizeIncrement => throw new NotSupportedException("TableConst.NbScrapSizeIncrement: property name in no part");
        internal static string NbNestingPaintingAfterCut => throw new NotSupportedException("TableConst.NbNestingPaintingAfterCut: property name in no part");
        internal static string MatMebNeedPainting => throw new NotSupportedException("TableConst.MatMebNeedPainting: property name in no part");
        internal static string PaiNbNesting => throw new NotSupportedException("TableConst.PaiNbNesting: property name in no part");
    }
}
