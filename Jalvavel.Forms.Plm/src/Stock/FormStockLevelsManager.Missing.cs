// FormStockLevelsManager: the text keys (Trad) and grid column keys (StockLevel, colStorageData) of the stock levels screen, in no part, written from the manager, their one caller.
using System;
using Jalvavel.Forms.Plm.Stock.ViewModels;

namespace Jalvavel.Forms.Plm.Stock
{
    public partial class FormStockLevelsManager
    {
        /// <summary>
        /// The screen's text table (its filter categories and labels, its context menu and state word), read by nameof
        /// only: the key is the member's name, its text comes from Traduction. Nested here as the base manager's Trad()
        /// method hides the name; the texts did not come with the commit and have no id, so a read throws.
        /// </summary>
        private static new class Trad
        {
            internal static string StockLevels => throw Missing(nameof(StockLevels));
            internal static string Category_ProfileMaterialTreatment => throw Missing(nameof(Category_ProfileMaterialTreatment));
            internal static string Category_Stock => throw Missing(nameof(Category_Stock));
            internal static string ProjectContract => throw Missing(nameof(ProjectContract));
            internal static string Details => throw Missing(nameof(Details));
            internal static string Profile => throw Missing(nameof(Profile));
            internal static string Family => throw Missing(nameof(Family));
            internal static string Material => throw Missing(nameof(Material));
            internal static string Treatment => throw Missing(nameof(Treatment));
            internal static string Product => throw Missing(nameof(Product));
            internal static string Contract => throw Missing(nameof(Contract));
            internal static string Project => throw Missing(nameof(Project));
            internal static string TrackingNumber => throw Missing(nameof(TrackingNumber));
            internal static string TrackingDetail => throw Missing(nameof(TrackingDetail));
            internal static string Storage => throw Missing(nameof(Storage));
            internal static string StorageAndLocation => throw Missing(nameof(StorageAndLocation));
            internal static string StorageDetail => throw Missing(nameof(StorageDetail));
            internal static string DimensionDetail => throw Missing(nameof(DimensionDetail));
            internal static string EqualityDetail => throw Missing(nameof(EqualityDetail));

            private static Exception Missing(string name) => new NotSupportedException("Trad." + name + ": the stock levels screen's text did not come with the commit");
        }

        /// <summary>
        /// The levels grid's column keys, joined to the names of the level rows the screen loads (StockLevelViewModel):
        /// the available quantity, and the purchase-requested and ordered quantities of the columns that open the
        /// article's purchase-request and order lines. StateStringMessage is the state line's text (its format: the
        /// count, then the word), which did not come with the commit: in words (chosen).
        /// </summary>
        private static class StockLevel
        {
            internal const string colAvailableQuantityString = nameof(StockLevelViewModel.AvailableQuantity);
            internal const string colAvailableQuantity = nameof(StockLevelViewModel.AvailableQuantity);
            internal const string colPurchaseRequestDetailsCount = nameof(StockLevelViewModel.PurchReqQuantity);
            internal const string colOrderDetailsCount = nameof(StockLevelViewModel.OrderedQuantity);

            // {0} the count of rows, {1} the translated screen's word
            internal static string StateStringMessage => "{0} {1}";
        }

        /// <summary>The storage column, which storage detail shows: the level row's storage name.</summary>
        private const string colStorageData = nameof(StockLevelViewModel.StorageName);

        // The columns of another version's levels grid that the tracking, dimension and storage details show or hide
        // (report label, position, pallet, sheet count, the article equalities): no level row or query gives them,
        // so a read throws.
        private static string colReportLabelData => throw ColumnMissing(nameof(colReportLabelData));
        private static string colPositionData => throw ColumnMissing(nameof(colPositionData));
        private static string colPalletData => throw ColumnMissing(nameof(colPalletData));
        private static string colQuantitySheetCountData => throw ColumnMissing(nameof(colQuantitySheetCountData));
        private static string colStockArtEqualityLinearsData => throw ColumnMissing(nameof(colStockArtEqualityLinearsData));
        private static string colStockArtEqualityPlatesData => throw ColumnMissing(nameof(colStockArtEqualityPlatesData));
        private static string colStockArtEqualityPolyhedronsData => throw ColumnMissing(nameof(colStockArtEqualityPolyhedronsData));
        private static string colStockArtEqualityDetailData => throw ColumnMissing(nameof(colStockArtEqualityDetailData));

        private static Exception ColumnMissing(string name) => new NotSupportedException(name + ": another version's stock levels column; no level row gives it");

        /// <summary>The suffix of the volume columns (K3), read by nameof only; the extension class is in no part.</summary>
        private static class NumericExtensions
        {
            internal const string K3 = nameof(K3);
        }
    }
}
