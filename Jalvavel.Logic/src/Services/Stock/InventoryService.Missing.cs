using System;
using System.Collections.Generic;
using ValvoNia.Base.Enums;
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;
using ImportedDataStatus = ZalneBex.IO.FileStreamHelper.ImportedDataStatus;

namespace Jalvavel.Logic.Services.Stock
{
    internal partial class InventoryService
    {
        /// <summary>
        /// What SetError (.SetError) reads of the file conversion: the language of the messages (a negative one is the main
        /// language).
        /// </summary>
        private sealed class ConvertInventoryFileVars
        {
            public int langNumber = -1;
        }

        /// <summary>
        /// What SetError (.SetError) fills during the file conversion: the rows by status and the texts already translated.
        /// </summary>
        private sealed class ConvertInventoryFileParams
        {
            public Dictionary<ImportedDataStatus, List<InventoryDto>> processedInventories;
            public Dictionary<string, string> translatedKeys;
        }

        /// <summary>
        /// The inventory rows that ValuateInventoryData (.PrepareCreateInventories) prices.
        /// </summary>
        private struct ValuateInventoryParameters
        {
            public List<IInventoryDto> inventoryDtoList;
        }

        /// <summary>
        /// Files an imported row under its status with its message (.ProcessImportedInventories, another version's name and form of .SetError).
        /// </summary>
        private void SetInventoryStatus(InventoryDto inventoryDto, string errorFieldTradKey, string errorValue, ImportedDataStatus dataStatus,
            Dictionary<ImportedDataStatus, List<InventoryDto>> processedInventories, Dictionary<string, string> translatedKeys)
            => SetError(inventoryDto, errorFieldTradKey, errorValue, dataStatus, new ConvertInventoryFileVars(),
                new ConvertInventoryFileParams { processedInventories = processedInventories, translatedKeys = translatedKeys });

        /// <summary>
        /// The translation keys of the import messages (.SetError); their names did not come with the commit: reading one throws.
        /// </summary>
        private static class ApplicationResources
        {
            internal static string ShortLineUpper => throw new NotSupportedException("ApplicationResources.ShortLineUpper: its key did not come with the commit");
        }
            // The state that ProcessInventory (.ProcessInventory) sets on each call for the steps it runs (.ProcessInventory, .ValidStockMovementAndPlateOffcut).
        private DateTime? inventoryDate;
        private Dictionary<string, string> translatedKeys;
        private StockValuationType stockValuationType;
        private bool isValuationEnabled;
        private Langue mainLanguage;

        /// <summary>
        /// The item name that the checks of PrepareCreateInventories (.PrepareCreateInventories) put in their messages, as BookingService names
        /// its bookings "Booking".
        /// </summary>
        private const string Field = "Inventory";

        // The fields of an inventory line that .PrepareCreateInventories names when one is missing.
        internal const string FieldInventoryStockArticleId = nameof(IInventorySaveDto.StockArticleId);
        internal const string FieldInventoryLocationId = nameof(IInventorySaveDto.LocationId);
        internal const string FieldInventorySupplierId = nameof(IInventorySaveDto.SupplierId);
        internal const string FieldInventoryHeatNumbers = nameof(IInventorySaveDto.HeatNumbers);
        internal const string FieldInventoryQuantity = nameof(IInventorySaveDto.Quantity);

        /// <summary>
        /// The key under which .ProcessInventory keeps the weighted average prices of the counted movements: article, company and
        /// date joined by ';'.
        /// </summary>
        private static string BuildMvtKey(int stockArticleId, int companyId, DateTime dateTime) => $"{stockArticleId};{companyId};{dateTime}";

        /// <summary>
        /// .ProcessInventory's names for .ValidStockMovementAndPlateOffcut's inventory movement steps.
        /// </summary>
        private (bool, string) ValidateStockCreation(List<IStockMovementDto> stockMovements, List<IStockLevelDto> stockFinalLevels, int? trackingId, double? length, double? width, int? plateOffcutId, int locationId, double quantity)
            => ((IInventoryService)this).ValidStockMovementAndPlateOffcut(stockMovements, stockFinalLevels, trackingId, length, width, plateOffcutId, locationId, quantity);

        private IStockMovementDto CreateStockMovementIn(InventoryDto inventory, IStockLevelDto stockLevel, TrackingDto trackingCreated, Dictionary<int, ITrackingDto> trackingDictionary, int? trkId, Dictionary<string, double?> pmpPriceByKey)
            => ((IInventoryService)this).CreateMovementOutStockInventory(inventory, stockLevel, trackingCreated, trackingDictionary, trkId, pmpPriceByKey);

        private IStockMovementDto CreateStockMovementOut(InventoryDto inventory, TrackingDto trackingCreated, IStockMovementDto outputMovement, Dictionary<string, double?> pmpPriceByKey)
            => ((IInventoryService)this).CreateMovementInStockInventory(inventory, trackingCreated, outputMovement, pmpPriceByKey);

        // The three steps that fill the inventory valuation of DownloadInventories (.UploadInventories); their bodies did not come with
        // the commit.
        private void FillInventoryValuation_UsingExistingInventoryItem(InventoryValuationData inventoryValuationData)
            => throw new NotSupportedException("InventoryService.FillInventoryValuation_UsingExistingInventoryItem: its body did not come with the commit");

        private void FillInventoryValuation_UsingNestingPlateOffcut(InventoryValuationData inventoryValuationData)
            => throw new NotSupportedException("InventoryService.FillInventoryValuation_UsingNestingPlateOffcut: its body did not come with the commit");

        private void FillInventoryValuation_UsingProductOptionProfileFinition(InventoryValuationData inventoryValuationData)
            => throw new NotSupportedException("InventoryService.FillInventoryValuation_UsingProductOptionProfileFinition: its body did not come with the commit");

        /// <summary>
        /// Parameters that are loaded before they are read. LoadParameters takes the configuration's property names; the
        /// names of another version that name no property here preload nothing, and the reads after them go one by one.
        /// </summary>
        private enum ConfigurationParameters
        {
            PlatOffcutsForNestingSelection
        }

        private static class SpParameter
        {
            internal const string P_COMPANY_VALIDATE_PRODUCT_EXISTENCE_DURING_STOCK_IMPORTS = nameof(P_COMPANY_VALIDATE_PRODUCT_EXISTENCE_DURING_STOCK_IMPORTS);
            internal const string P_STOCK_VALUATION_TYPE = nameof(Objects.Base.ICompanyConfiguration.ValuationType);
        }

        /// <summary>
        /// The texts of ProcessInventory (.ProcessInventory); they did not come with the commit: the validation error its name in words
        /// (chosen); key_8434, a text known by its number only, throws.
        /// </summary>
        private static class Localization
        {
            internal static string BusinessError_INVENTORY_SERVICE_PROCESS_INVENTORY_VALIDATION_ERROR => "The inventory did not pass its validation";
            internal static string key_8434 => throw new NotSupportedException("Localization.key_8434: its text did not come with the commit");
        }
    }
}
