/*
 * Declares the inventory service contract: building stock movements out of and into an inventory,
 * validating a movement against final stock levels, reading and saving inventory records,
 * processing an inventory date, spreadsheet import and export, offline data, and adding or
 * decrementing inventory from a barcode scan. Most members take a company id as a parameter, and
 * most return inventory DTOs.
 */
using ValvoNia.Base.Enums;
using ZalneBex.Enums.Base;
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;
using System;
using System.Collections.Generic;
using System.IO;

namespace Jalvavel.Logic.Services.Stock
{
    public interface IInventoryService
    {
        // The inventory's own movement steps (InventoryService.ValidStockMovementAndPlateOffcut implements them for this interface).
        (bool, string) ValidStockMovementAndPlateOffcut(List<IStockMovementDto> stockMovements, List<IStockLevelDto> stockFinalLevels, int? trackingId, double? length, double? width, int? plateOffcutId, int locationId, double quantity);
        /// <summary>
        /// The tracking dictionary is keyed by int, trkId is nullable, and pmpPriceByKey maps
        /// string keys to nullable doubles, so a key can be present with no price.
        /// </summary>
        IStockMovementDto CreateMovementOutStockInventory(InventoryDto inventory, IStockLevelDto stockLevel, TrackingDto trackingCreated, Dictionary<int, ITrackingDto> trackingDictionary, int? trkId, Dictionary<string, double?> pmpPriceByKey);
        /// <summary>
        /// outputMovement has the same type that CreateMovementOutStockInventory returns, so a
        /// caller can pass that result straight in, and the same kind of pmpPriceByKey dictionary
        /// serves both methods.
        /// </summary>
        IStockMovementDto CreateMovementInStockInventory(InventoryDto inventory, TrackingDto trackingCreated, IStockMovementDto outputMovement, Dictionary<string, double?> pmpPriceByKey);

        /// <summary>
        /// cpyId is nullable here, unlike the save and create methods, and separate id sets for
        /// inventories and trackings are accepted; three expand modes are given, one each for
        /// inventories, stock articles and products.
        /// </summary>
        List<IInventoryDto> GetInventory(int? cpyId, HashSet<int> inventoryIds, HashSet<int> trackingIds,
            InventoryExpandMode inventoryExpandMode,
            StockArticleExpandMode stockArticleExpandMode,
            ProductExpandMode productExpandMode);

        /// <summary>
        /// deleteNotInList and resetErrorMessage are set per call, and the result is a list of
        /// inventory DTOs rather than the save DTOs passed in.
        /// </summary>
        List<IInventoryDto> SaveInventories(int cpyId, List<IInventorySaveDto> inventorySaveDtoList, bool deleteNotInList, bool resetErrorMessage);

        List<IInventoryDto> CreateInventories(int cpyId, List<IInventorySaveDto> inventorySaveDtoList, InventoryExpandMode inventoryExpandMode = InventoryExpandMode.None);
        /// <summary>
        /// Same shape as CreateInventories but takes plate-offcut save DTOs; both default the
        /// expand mode to None when the caller omits it.
        /// </summary>
        List<IInventoryDto> CreatePlateOffcutInventories(int cpyId, List<IPlateOffcutInventorySaveDto> plateOffcutInventorySaveDtoList, InventoryExpandMode inventoryExpandMode = InventoryExpandMode.None);

        List<IInventoryDto> UpdateInventories(int cpyId, List<IInventorySaveDto> inventorySaveDtoList);

        int DeleteInventories(HashSet<int> inventoryIds);

        /// <summary>
        /// inventoryDate may be null, and profile, product and plate stock are each switched by
        /// their own flag.
        /// </summary>
        List<IInventoryDto> ProcessInventory(int cpyId, DateTime? inventoryDate, bool processAllProfileStock, bool processAllProductStock, bool processAllPlateStock);

        /// <summary>
        /// The file arrives as a name plus a Stream, together with a language number and a display
        /// unit system, and the answer is a single import response object.
        /// </summary>
        IImportInventoryDetailsResponse UploadInventories(int cpyId, int langNumber, string fileName, Stream fileContent, Unite displayUnitSystem);

        (MemoryStream excelStream, string fileName) DownloadInventories(int cpyId, DateTime inventoryDate, int langNumber, bool withCombinationNotInStock, bool withProductsNotInStock);

        IOfflineInventoryDataDto GetOfflineData(int cpyId);

        /// <summary>
        /// AddInventoryFromScan and DecrementInventoryFromScan are each overloaded on the barcode
        /// argument type, tracking barcode or stock-movement barcode, and each overload returns one
        /// inventory DTO.
        /// </summary>
        IInventoryDto AddInventoryFromScan(ITrackingBarcodeArgsDto trackingBarcodeArgs);

        IInventoryDto AddInventoryFromScan(IStockMovementBarcodeArgsDto stockMovementBarcodeArgs);

        IInventoryDto DecrementInventoryFromScan(ITrackingBarcodeArgsDto trackingBarcodeArgs);

        IInventoryDto DecrementInventoryFromScan(IStockMovementBarcodeArgsDto stockMovementBarcodeArgs);
    }
}
