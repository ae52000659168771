/*
 * Imports, exports and barcode scanning of stock inventory lines for a company. UploadInventories
 * checks its arguments, refuses any company that already has inventory, parses the stream through
 * ProcessImportData and hands every mapped record to ManageInventories inside an InventoryManager.
 * DownloadInventories loads company and general configuration parameters, then runs three fill
 * steps in a fixed order over one shared InventoryValuationData and exports the collected stock
 * levels to a memory stream with a generated name. GetOfflineData bundles reference lists and
 * configuration flags for offline scanning. The two AddInventoryFromScan overloads resolve a scan
 * to a tracking, then either add one to the quantity of a matching inventory line or create a new
 * line with quantity 1.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ValvoNia.Base.Enums;
using Jalvavel.Logic.Mappers.Stock;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Exceptions;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Repositories.Stock;
using Jalvavel.Logic.Services.Analysis;
using Jalvavel.Logic.Services.Base;
using Jalvavel.Logic.Services.Nesting;
using Jalvavel.Logic.Services.Stock.IO;
using ZalneBex.Base;
using ZalneBex.Enums;
using ZalneBex.Enums.Base;
using ZalneBex.Enums.Stock;
using ZalneBex.Nesting;
using ZalneBex.Stock;

namespace Jalvavel.Logic.Services.Stock
{
    internal partial class InventoryService : ServiceBase, IInventoryService
    {
        #region Publics

        /// <inheritdoc/>
        public IImportInventoryDetailsResponse UploadInventories(int cpyId, int langNumber, string fileName, Stream fileContent, Unite displayUnitSystem)
        {
            // Verifie les parameteres
            if (cpyId <= 0)
            {
                // A company id of zero or below is rejected before any lookup or parsing takes
                // place.
                throw new LogicException(ErrorCode.INVALID_ARGUMENT);
            }

            // The file name is needed because its extension is the only part of it passed on to
            // the import step.
            if (string.IsNullOrEmpty(fileName))
            {
                throw new LogicException(ErrorCode.INVALID_ARGUMENT);
            }

            // A null stream is rejected here, so ProcessImportData is never reached without
            // content.
            if (fileContent is null)
            {
                throw new LogicException(ErrorCode.INVALID_ARGUMENT);
            }

            // Verifie il n'y a pas déjà de l'inventaire existant
            var inventoryExist = this.GetInventory(cpyId);
            // GetInventory may return null, which counts as zero lines. Upload is allowed only for
            // a company with no inventory at all: a single existing line raises the
            // INVENTORY_EXIST business error.
            var exitingCount = inventoryExist?.Count ?? 0;
            if (exitingCount > 0)
            {
                throw this.GetBusinessErrorLogicException(BusinessErrorMessageEnum.INVENTORY_EXIST, $"{nameof(cpyId)}={cpyId}");
            }

            // Path.GetExtension keeps the leading dot, so "stock.xlsx" gives ".xlsx". A name
            // without a dot gives an empty string, which is still passed on.
            var ext = Path.GetExtension(fileName);
            var importedData = this.ProcessImportData(cpyId, langNumber, ext, fileContent);

            // The manager carries the company id, the records to create and the distinct stock
            // article ids they use, all built in the loop below.
            var inventoryManager = new InventoryManager()
            {
                CompanyId = cpyId,
                InventoryToCreateList = new List<IInventorySave>(),
                UsedStockArticleIdList = new HashSet<int>(),
            };

            // A null or empty result skips the loop, but ManageInventories is still called, with
            // empty collections.
            if (importedData.ProcessedInventories?.Any() ?? false)
            {
                foreach (var inventoryList in importedData.ProcessedInventories.Values)
                {
                    if (inventoryList != null && inventoryList.Any())
                    {
                        foreach (var item in inventoryList)
                        {
                            // Every processed item becomes one save record, whatever its stock
                            // article id.
                            inventoryManager.InventoryToCreateList.Add(InventoryMapper.ToInventorySave(item));

                            // Only positive article ids are recorded. The HashSet drops repeats,
                            // so two lines for article 7 add id 7 once.
                            if (item.StockArticleId > 0)
                            {
                                inventoryManager.UsedStockArticleIdList.Add(item.StockArticleId);
                            }
                        }
                    }
                }
            }

            this.ManageInventories(inventoryManager);

            // The caller gets the import response from ProcessImportData, not the records created
            // by ManageInventories.
            return importedData;
        }

        /// <inheritdoc/>
        public (MemoryStream excelStream, string fileName) DownloadInventories(int cpyId, DateTime inventoryDate, int langNumber, bool withCombinationNotInStock, bool withProductsNotInStock)
        {
            // This one object is passed to each fill step, and each step adds to its lists and
            // sets.
            var inventoryValuationData = new InventoryValuationData
            {
                cpyId = cpyId,
                inventoryDate = inventoryDate,
                withCombinationNotInStock = withCombinationNotInStock,
                withProductsNotInStock = withProductsNotInStock,
            };

            ((SolveVanBaseConfiguration)SpConfiguration.Value.GetCompanyConfiguration(inventoryValuationData.cpyId)).LoadParameters(new string[] { Translator.GetString(0xe2f4), Translator.GetString(0xe029), Translator.GetString(0xE0BF) });
            // These flags are read only after LoadParameters has run on the same company
            // configuration. Reading them earlier would miss the parameters loaded just above.
            inventoryValuationData.isValuationEnabled = SpConfiguration.Value.GetCompanyConfiguration(inventoryValuationData.cpyId).ValuationEnabled;
            inventoryValuationData.stockValuationType = SpConfiguration.Value.GetCompanyConfiguration(inventoryValuationData.cpyId).ValuationType;
            inventoryValuationData.isProductManagementEnabled = SpConfiguration.Value.GetCompanyConfiguration(inventoryValuationData.cpyId).ProductsManagementEnabled;

            ((SolveVanBaseConfiguration)SpConfiguration.Value.GeneralConfiguration).LoadParameters(new List<string> { Translator.GetString(0xe7e3), Translator.GetString(0xe7d6), Translator.GetString(0xe7ca) }.ToArray());
            // The general configuration is loaded first for the same reason, before its unit
            // settings are read.
            var unit = SpConfiguration.Value.GeneralConfiguration.Unit;
            var useDefaultUnit = SpConfiguration.Value.GeneralConfiguration.UseDefaultUnit;
            var defaultStockUnit = SpConfiguration.Value.GeneralConfiguration.DefaultStockUnit;

            // Product management setting is used to knwo when productId and options and profile , threatment names are needed in the inventory file
            if (inventoryValuationData.withProductsNotInStock && !inventoryValuationData.isProductManagementEnabled)
            {
                // Asking for products not in stock while product management is off is refused. The
                // message formats both flags, separated by a new line.
                throw this.GetBusinessErrorLogicException(BusinessErrorMessageEnum.INVENTORY_TYPE_NOT_ALLOWED, string.Format(Translator.GetString(0xe17f), inventoryValuationData.withProductsNotInStock, Environment.NewLine, inventoryValuationData.isProductManagementEnabled));
            }

            // The collections must exist before the fill steps run, because the steps write into
            // them.
            inventoryValuationData.stockLevelToExportList = new List<IStockLevelDto>();
            inventoryValuationData.existingProductId = new HashSet<int>();
            inventoryValuationData.existingProfileKeys = new HashSet<string>();

            // The three steps run in this order on the same object, so each later step sees the
            // stock levels and keys that earlier steps have already added.
            this.FillInventoryValuation_UsingExistingInventoryItem(inventoryValuationData);
            this.FillInventoryValuation_UsingNestingPlateOffcut(inventoryValuationData);
            this.FillInventoryValuation_UsingProductOptionProfileFinition(inventoryValuationData);

            MemoryStream memoryStream = null;
            string inventoryName = null;
            // When no stock level was collected, no export happens, and the method returns a null
            // stream and a null name.
            if (inventoryValuationData.stockLevelToExportList.Any())
            {
                // The translation keys for the columns depend on the valuation and
                // product-management flags. ToHashSet removes duplicate keys before the lookup.
                var tradKeyToExport = InventoryExport.GetTradKeyList(inventoryValuationData.isValuationEnabled, inventoryValuationData.isProductManagementEnabled).ToHashSet();
                // The export unit is the general Unit when UseDefaultUnit is true, and
                // DefaultStockUnit otherwise.
                memoryStream = InventoryExport.Export(tradService.Value.GetTradList(langNumber, tradKeyToExport), inventoryValuationData.stockLevelToExportList, inventoryValuationData.inventoryDate, inventoryValuationData.isValuationEnabled, inventoryValuationData.isProductManagementEnabled, useDefaultUnit ? unit : defaultStockUnit);
            }

            if (memoryStream != null)
            {
                var logoTrad = tradService.Value.GetTradList(langNumber, new HashSet<string> { Translator.GetString(0xe213) });
                // industryName is null when the translation list is null or empty. string.Format
                // then renders it as an empty string.
                var industryName = logoTrad?.FirstOrDefault();
                inventoryName = string.Format(Translator.GetString(0xe20C), industryName, inventoryValuationData.inventoryDate);
            }

            return (memoryStream, inventoryName);
        }

        /// <inheritdoc/>
        public IOfflineInventoryDataDto GetOfflineData(int cpyId)
        {
            // Every list comes straight from a service call. cpyId is not checked here.
            var scanConfiguration = new OfflineInventoryDataDto();
            scanConfiguration.CompanyId = cpyId;

            scanConfiguration.Profiles = this.baseInfoService.Value.GetProfiles();
            scanConfiguration.Materials = this.baseInfoService.Value.GetMaterials(MaterialExpandMode.Default, cpyId);
            scanConfiguration.Treatments = this.baseInfoService.Value.GetTreatments(TreatmentExpandMode.Default, cpyId);
            scanConfiguration.Storages = this.baseInfoService.Value.GetStorages(cpyId);
            scanConfiguration.Locations = this.baseInfoService.Value.GetLocations(cpyId, null);
            scanConfiguration.Suppliers = this.orderService.Value.GetOrderSuppliers(cpyId);
            scanConfiguration.Units = this.baseInfoService.Value.GetActiveUnits();
            scanConfiguration.Trackings = this.trackingService.Value.GetTrackings(new TrackingListFilterDto { CompanyId = cpyId, ExpandMode = TrackingExpandMode.NONE });
            // Plate offcuts are filtered only by company, with -1 passed for each of the other
            // five arguments.
            scanConfiguration.PlateOffcuts = this.nestingService.Value.GetPlateOffcuts(cpyId, -1, -1, -1, -1, -1);

            ((SolveVanBaseConfiguration)SpConfiguration.Value.GeneralConfiguration).LoadParameters(new string[] { Translator.GetString(0xe75b), Translator.GetString(0xe752) });
            ((SolveVanBaseConfiguration)SpConfiguration.Value.GetCompanyConfiguration(cpyId)).LoadParameters(new string[] { Translator.GetString(0xe2f6), Translator.GetString(0xe0cf) });

            // The configuration block is filled after both LoadParameters calls above, so the
            // values read include the loaded parameters.
            scanConfiguration.Configuration = new StockInventoryConfigurationDto();
            scanConfiguration.Configuration.ValuationEnabled = SpConfiguration.Value.GetCompanyConfiguration(cpyId).ValuationEnabled;
            scanConfiguration.Configuration.ProductsManagementEnabled = SpConfiguration.Value.GetCompanyConfiguration(cpyId).ProductsManagementEnabled;
            scanConfiguration.Configuration.Unit = SpConfiguration.Value.GeneralConfiguration.Unit;
            scanConfiguration.Configuration.DefaultStockUnit = SpConfiguration.Value.GeneralConfiguration.DefaultStockUnit;

            return scanConfiguration;
        }

        /// <inheritdoc/>
        public IInventoryDto AddInventoryFromScan(ITrackingBarcodeArgsDto trackingBarcodeArgs)
        {
            if (trackingBarcodeArgs == null)
            {
                // A null argument throws ArgumentNullException, not the LogicException used by the
                // upload.
                throw new ArgumentNullException(nameof(trackingBarcodeArgs));
            }

            IInventoryDto inventoryResult = null;

            // A null TrackingId becomes 0. The expand flags load the stock article, certificate
            // and supplier, which the steps below copy into the saved record.
            var trackListFilter = new TrackingListFilterDto
            {
                TrackingId = trackingBarcodeArgs.TrackingId.GetValueOrDefault(),
                ExpandMode = TrackingExpandMode.STOCK_ARTICLE | TrackingExpandMode.CERTIFICATE | TrackingExpandMode.SUPPLIER,
            };

            var inventoryDto = new InventorySaveDto();

            ITrackingDto currentTracking = null;
            ILocationDto currentLocation = null;
            IPlateOffcutDto currentPlateOffcut = null;

            // When several trackings come back, only the first is used.
            var trackings = this.trackingService.Value.GetTrackings(trackListFilter);

            if (trackings?.Count > 0)
            {
                currentTracking = trackings.First();
            }

            if (trackingBarcodeArgs.LocationId > 0)
            {
                // The location is looked up by its id alone, with -1 in place of a company id.
                var locations = this.baseInfoService.Value.GetLocations(-1, null, trackingBarcodeArgs.LocationId);
                if (locations?.Count > 0)
                {
                    currentLocation = locations.First();
                }
            }

            // PlateOffcutId is nullable, and a null value fails the > 0 test, so no lookup is
            // made.
            if (trackingBarcodeArgs.PlateOffcutId > 0)
            {
                var plateOffcuts = this.nestingService.Value.GetPlateOffcutsByIds(new HashSet<int> { trackingBarcodeArgs.PlateOffcutId.Value });
                if (plateOffcuts?.Count > 0)
                {
                    currentPlateOffcut = plateOffcuts.First();
                }
            }

            // A default DateTime in the arguments counts as no date, and local DateTime.Now is
            // used instead.
            if (trackingBarcodeArgs.DateTime > DateTime.MinValue)
            {
                inventoryDto.InventoryDateTime = trackingBarcodeArgs.DateTime;
            }
            else
            {
                inventoryDto.InventoryDateTime = DateTime.Now;
            }

            // A length or width of zero or below leaves the InventorySaveDto default in place.
            if (trackingBarcodeArgs.Length > 0)
            {
                inventoryDto.Length = trackingBarcodeArgs.Length;
            }

            if (trackingBarcodeArgs.Width > 0)
            {
                inventoryDto.Width = trackingBarcodeArgs.Width;
            }

            // Ids fall back to 0 when nothing was found, but a missing tracking makes the method
            // return before anything is saved.
            inventoryDto.StockArticleId = currentTracking != null ? currentTracking.StockArticleId : 0;
            inventoryDto.TrackingId = currentTracking != null ? currentTracking.Id : 0;
            inventoryDto.LocationId = currentLocation != null ? currentLocation.Id : 0;
            inventoryDto.PlateOffcutId = currentPlateOffcut?.Id;
            // Each scan counts as one piece.
            inventoryDto.Quantity = 1;

            if (currentTracking != null)
            {
                if (currentTracking.Certificate != null)
                {
                    // The certificate number and its supplier are copied only when the tracking
                    // has a certificate, and the supplier only when that certificate has one.
                    inventoryDto.CertificateNumber = currentTracking.Certificate.Number;
                    if (currentTracking.Certificate.Supplier != null)
                    {
                        inventoryDto.SupplierId = currentTracking.Certificate.Supplier.Id;
                    }
                }
            }

            // An unknown tracking saves nothing and returns null.
            if (currentTracking == null)
            {
                return null;
            }

            // currentTracking is required here, so the company comes from
            // the tracking, not from the scan arguments.
            var inventories = this.GetInventory(currentTracking.CompanyId, trackingIds: new HashSet<int> { currentTracking.Id });
            // A line matches only if all six fields are equal, including a null PlateOffcutId on
            // both sides. The same tracking scanned at another location therefore creates a new
            // line.
            var existingInventoryValue = inventories?.FirstOrDefault(inv => inv.PlateOffcutId == inventoryDto.PlateOffcutId && inv.StockArticleId == inventoryDto.StockArticleId && inv.TrackingId == inventoryDto.TrackingId
                                            && inv.LocationId == inventoryDto.LocationId && inv.CertificateNumber == inventoryDto.CertificateNumber && inv.SupplierId == inventoryDto.SupplierId);

            List<IInventoryDto> inventoriesAddedOrUpdated = null;

            if (existingInventoryValue != null)
            {
                inventoryDto.InventoryId = existingInventoryValue.Id;
                // A matching line with quantity 3 is saved with quantity 4, under its own
                // inventory id.
                inventoryDto.Quantity = existingInventoryValue.Quantity + 1;
                // An update uses the company of the existing line. A creation uses the tracking's
                // company.
                inventoriesAddedOrUpdated = this.UpdateInventories(existingInventoryValue.CompanyId, new List<IInventorySaveDto> { inventoryDto });
            }
            else
            {
                inventoriesAddedOrUpdated = this.CreateInventories(currentTracking.CompanyId, new List<IInventorySaveDto> { inventoryDto });
            }

            // The first record returned by the save is the result. An empty or null result gives
            // null.
            if (inventoriesAddedOrUpdated != null && inventoriesAddedOrUpdated.Count > 0)
            {
                inventoryResult = inventoriesAddedOrUpdated.First();
            }

            return inventoryResult;
        }

        /// <inheritdoc/>
        public IInventoryDto AddInventoryFromScan(IStockMovementBarcodeArgsDto stockMovementBarcodeArgs)
        {
            if (stockMovementBarcodeArgs == null)
            {
                throw new ArgumentNullException(nameof(stockMovementBarcodeArgs));
            }

            ITrackingBarcodeArgsDto trackingBarcodeArgs = null;

            // The stock movement service turns the scan into location, offcut, tracking and size
            // information.
            var barcodeInfo = this.stockMovementService.Value.GetTrackingBarcodeInfos(stockMovementBarcodeArgs);
            // When no barcode information is found, trackingBarcodeArgs stays null, and the call
            // below throws ArgumentNullException.
            if (barcodeInfo != null)
            {
                if (stockMovementBarcodeArgs != null)
                {
                    // Only the date comes from the incoming arguments. The location, offcut,
                    // tracking and sizes all come from the resolved barcode information.
                    trackingBarcodeArgs = new TrackingBarcodeArgsDto()
                    {
                        DateTime = stockMovementBarcodeArgs.DateTime,
                        LocationId = barcodeInfo.Location.Id,
                        PlateOffcutId = barcodeInfo.PlateOffcut?.Id,
                        TrackingId = barcodeInfo.Tracking.Id,
                        Length = barcodeInfo.Length,
                        Width = barcodeInfo.Width,
                    };
                }
            }

            // All matching and saving is left to the tracking-based overload.
            return this.AddInventoryFromScan(trackingBarcodeArgs);
        }

        #endregion

        #region Nested types

        /// <summary>
        /// Mutable state shared by DownloadInventories and its three fill steps. Its flags are set
        /// before the steps run, and its collections are created just before them.
        /// </summary>
        private sealed class InventoryValuationData
        {
            public int cpyId;
            public bool isValuationEnabled;
            public StockValuationType stockValuationType;
            public DateTime inventoryDate;
            public bool withCombinationNotInStock;
            public bool withProductsNotInStock;
            public bool isProductManagementEnabled;
            public List<IStockLevelDto> stockLevelToExportList;
            public HashSet<int> existingProductId;
            public HashSet<string> existingProfileKeys;
        }

        #endregion
    }
}
