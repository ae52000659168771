using System;

namespace NormeLin.Plm.PlateNesting
{
    // The stock filter PlateNestingHelper (another version) selects nesting stock rows for a material with; no part holds
    // it and its body did not come with the commit, so it throws.
    internal static class NestingFilterHelper
    {
        public static bool IsStockGoodForMaterialDataRow(object materialData, object stockRow, object plateProfileTable, object equivalenceProfileTable,
            object equivalenceMaterialTable, object excludedStockMatId, object materialEqualityList, object isRefresh, object stockAvailableQty)
            => throw new NotSupportedException("NestingFilterHelper.IsStockGoodForMaterialDataRow: its body did not come with the commit");
    }
}
