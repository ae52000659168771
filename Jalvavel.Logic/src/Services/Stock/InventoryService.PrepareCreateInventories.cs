/*
 * Validates a batch of inventory save records, loads the stock articles, locations, trackings and
 * plate offcuts they reference in one lookup per kind, and maps each record into a create list or
 * an update list on an inventory manager. The manager filled by PrepareCreateInventories is then
 * passed to ManageInventories, which hands it to the repository, so the two must run in that
 * order. ValuateInventoryData sets inventory prices from either PMP results or tracking batch
 * prices, depending on the company's valuation settings. The static helpers build colon-separated
 * string keys from identifiers and dimensions for use as dictionary or hash keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using Newtonsoft.Json;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using Jalvavel.Logic.Mappers.Stock;
using Jalvavel.Logic.Objects.Exceptions;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Repositories.Stock;
using Jalvavel.Logic.Services.Base;
using Jalvavel.Logic.Services.Nesting;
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
        /// <summary>
        /// Works in two passes: the first validates each record on its own and collects ids, and
        /// the second runs the coherence checks against the batch-loaded data and fills the
        /// manager. Both flags default to false, so the caller must opt in to new records
        /// (InventoryId &lt;= 0), to existing ones (InventoryId &gt; 0), or to both. The first
        /// invalid record throws. A failure in the first pass leaves the manager's create and
        /// update lists unchanged, but a failure in the second pass can leave earlier records
        /// already added.
        /// </summary>
        private void PrepareCreateInventories(Jalvavel.Logic.Objects.Stock.IInventoryManager inventoryManager,
            List<IInventorySaveDto> inventories,
            bool isCreateAllowed = false, bool isUpdateAllowed = false,
            bool resetErrorMessage = true)
        {
            if (inventoryManager == null)
            {
                throw new ArgumentNullException(nameof(inventoryManager));
            }

            if (inventories == null)
            {
                throw new ArgumentNullException(nameof(inventories));
            }

            // An empty list leaves the manager untouched, including StockArticleToCreateKeyList.
            if (inventories.Any())
            {
                // Computed before either pass because the dimension coherence check in the second
                // pass receives this list.
                inventoryManager.StockArticleToCreateKeyList = this.stockManagementService.Value.CheckStockArticlesToCreatePOCO(inventories);
                // Read once for the manager's company and applied to every record in the batch,
                // both for the price rule and for clearing prices later.
                bool enabledValuation = this.SpConfiguration.Value.GetCompanyConfiguration(inventoryManager.CompanyId).ValuationEnabled;
                // The sets remove duplicate ids, so each referenced entity is fetched once,
                // however many records share it.
                HashSet<int> stockArticleIdList = new HashSet<int>();
                HashSet<int> locationIdList = new HashSet<int>();
                HashSet<int> trackingIdList = new HashSet<int>();
                HashSet<int> plateOffcutIdList = new HashSet<int>();

                foreach (IInventorySaveDto inventorySaveDto in inventories)
                {
                    if (inventorySaveDto.InventoryId <= 0)
                    {
                        // For example, a record with InventoryId 0 throws here when
                        // isCreateAllowed is false, even if it is otherwise valid.
                        if (isCreateAllowed == false) throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.UndefindInventoryErrorMessage, nameof(isCreateAllowed));
                    }
                    else
                    {
                        if (isUpdateAllowed == false) throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.UndefindInventoryErrorMessage, nameof(isUpdateAllowed));
                    }
                    // Only zero is rejected. A negative StockArticleId passes this check but is
                    // not added to the lookup set below.
                    if (inventorySaveDto.StockArticleId == 0)
                    {
                        throw new LogicException(ErrorCode.NotEnoughFieldHaveBeenSent, null, InventoryService.FieldInventoryStockArticleId,
                            null);
                    }
                    if (inventorySaveDto.StockArticleId > 0)
                    {
                        stockArticleIdList.Add(inventorySaveDto.StockArticleId);
                    }
                    if (inventorySaveDto.LocationId <= 0)
                    {
                        throw new LogicException(ErrorCode.NotEnoughFieldHaveBeenSent, null, InventoryService.FieldInventoryLocationId, null);
                    }
                    // A certificate number needs a positive supplier or a positive tracking. For
                    // example, certificate "C1" with SupplierId null and TrackingId null throws
                    // here.
                    if (!string.IsNullOrEmpty(inventorySaveDto.CertificateNumber) &&
                        (inventorySaveDto.SupplierId ?? 0) <= 0 &&
                        (inventorySaveDto.TrackingId.ToInt32(0) <= 0))
                    {
                        throw new LogicException(ErrorCode.NotEnoughFieldHaveBeenSent
                            , null, string.Concat(InventoryService.FieldInventorySupplierId), null);
                    }
                    // Heat numbers need both a certificate number and a positive supplier. A
                    // tracking does not satisfy this rule.
                    if (!string.IsNullOrEmpty(inventorySaveDto.HeatNumbers) &&
                        (string.IsNullOrEmpty(inventorySaveDto.CertificateNumber) ||
                        (inventorySaveDto.SupplierId ?? 0) <= 0))
                    {
                        throw new LogicException(ErrorCode.NotEnoughFieldHaveBeenSent
                            , null, string.Concat(InventoryService.FieldInventoryHeatNumbers), null);
                    }
                    // Compared with the local clock, so any future inventory date is rejected.
                    if (inventorySaveDto.InventoryDateTime > DateTime.Now)
                    {
                        throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.UndefindInventoryErrorMessage, nameof(inventorySaveDto.InventoryDateTime));
                    }
                    if (inventorySaveDto.Quantity < 0)
                    {
                        throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.UndefindInventoryErrorMessage, nameof(inventorySaveDto.Quantity));
                    }
                    // A zero quantity is accepted only on a tracked record. An untracked record
                    // must have a positive quantity.
                    if (inventorySaveDto.Quantity == 0 &&
                        (inventorySaveDto.TrackingId ?? 0) <= 0)
                    {
                        throw GetBusinessErrorLogicException(
                             BusinessErrorMessageEnum.UndefindInventoryErrorMessage
                            , InventoryService.FieldInventoryQuantity);
                    }
                    // With valuation enabled, every record with a positive quantity needs a
                    // positive price. A zero-quantity tracked record may have no price.
                    if (enabledValuation && inventorySaveDto.Quantity > 0 &&
                        inventorySaveDto.Price <= 0d)
                    {
                        throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.UndefindInventoryErrorMessage, nameof(inventorySaveDto.Price));
                    }
                    // The next three checks stop a tracked record from also carrying its own
                    // certificate, heat numbers or supplier.
                    if ((inventorySaveDto.TrackingId ?? 0) > 0 &&
                        (inventorySaveDto.CertificateNumber ?? string.Empty).Trim().Length > 0)
                    {
                        throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.UndefindInventoryErrorMessage,
                            nameof(inventorySaveDto.CertificateNumber));
                    }
                    if ((inventorySaveDto.TrackingId ?? 0) > 0 &&
                        (inventorySaveDto.HeatNumbers ?? string.Empty).Trim().Length > 0)
                    {
                        throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.UndefindInventoryErrorMessage,
                            nameof(inventorySaveDto.HeatNumbers));
                    }
                    if ((inventorySaveDto.TrackingId ?? 0) > 0 &&
                        (inventorySaveDto.SupplierId ?? 0) > 0)
                    {
                        throw GetBusinessErrorLogicException(
                            BusinessErrorMessageEnum.UndefindInventoryErrorMessage,
                            nameof(inventorySaveDto.SupplierId));
                    }
                    // Zero or negative supplier ids are turned into null on the caller's object,
                    // so later code only sees a positive id or null.
                    if ((inventorySaveDto.SupplierId ?? 0) <= 0)
                    {
                        inventorySaveDto.SupplierId = null;
                    }
                    locationIdList.Add(inventorySaveDto.LocationId);
                    if ((inventorySaveDto.TrackingId ?? 0) > 0)
                    {
                        trackingIdList.Add(inventorySaveDto.TrackingId.Value);
                    }

                    if ((inventorySaveDto.PlateOffcutId ?? 0) > 0)
                    {
                        plateOffcutIdList.Add(inventorySaveDto.PlateOffcutId.Value);
                    }
                }

                // One batched lookup per entity kind, using the ids gathered in the first pass.
                var stockArticleDtoDictionary = this.stockManagementService
                    .Value
                    .GetStockArticlesByIdsAsDictionary(
                        stockArticleIdList,
                        StockArticleExpandMode.None,
                        ProductExpandMode.None
                    );
                Dictionary<int, ILocationDto> locationDtoDictionary = this.baseInfoService.Value.GetLocationByIdsDictionary(locationIdList, true);
                var trackingDtoDictionary = this.trackingService.Value.GetTrackingsByIdsAsDictionary(trackingIdList);
                var plateOffcutDictionary = this.nestingService.Value.GetPlateOffcutsByIdsDictionary(plateOffcutIdList);


                foreach (IInventorySaveDto inventorySaveDto in inventories)
                {
                    // Returns the storage company of the location, which the mapper stores
                    // alongside the manager's company.
                    int locationCompanyId = this.CheckLocationAndStorageCompany(locationDtoDictionary,
                        inventorySaveDto.LocationId,
                        inventoryManager.CompanyId, true, inventorySaveDto.InventoryId, Field);

                    (double fixedLength, double fixedWidth, int? fixedPlateOffcut) =
                        this.CheckStockArticleDimensionsPlateOffcutCoherence(
                            stockArticleDtoDictionary,
                            inventoryManager.StockArticleToCreateKeyList,
                            inventorySaveDto.StockArticleId, true,
                            inventorySaveDto.Length, inventorySaveDto.Width, false, plateOffcutDictionary,
                            inventorySaveDto.PlateOffcutId,
                            Field, inventorySaveDto.Quantity > 0 && inventorySaveDto.PlateOffcutId > 0
                        );
                    // The corrected dimensions and offcut are written back to the caller's object
                    // before mapping, so the saved record uses them rather than the values sent.
                    inventorySaveDto.Length = fixedLength;
                    inventorySaveDto.Width = fixedWidth;
                    inventorySaveDto.PlateOffcutId = fixedPlateOffcut;

                    this.CheckTrackingStockArticleCoherence(trackingDtoDictionary, inventorySaveDto.TrackingId,
                        inventorySaveDto.StockArticleId, false, inventorySaveDto.InventoryId, Field);
                    IInventorySave inventorySave = InventoryMapper.ToInventorySave(inventorySaveDto,
                        inventoryManager.CompanyId, locationCompanyId);

                    // Prices are dropped when valuation is off, even if the caller sent one.
                    if (enabledValuation == false)
                    {
                        inventorySave.Price = null;
                    }
                    // Cleared by default so a message from an earlier attempt is not saved again.
                    if (resetErrorMessage)
                    {
                        inventorySave.ErrorMessage = null;
                    }
                    if (inventorySave.StockArticleId > 0)
                    {
                        // Records every stock article the batch touches, one entry per record.
                        inventoryManager.UsedStockArticleIdList.Add(inventorySave.StockArticleId.Value);
                    }
                    // Uses the same sign rule as the first pass, so each record lands in the list
                    // its permission flag allowed.
                    if (inventorySave.InventoryId <= 0)
                    {
                        inventoryManager.InventoryToCreateList.Add(inventorySave);
                    }
                    else
                    {
                        inventoryManager.InventoryToUpdateList.Add(inventorySave);
                    }
                }
            }
        }

        private void ManageInventories(Jalvavel.Logic.Objects.Stock.IInventoryManager inventoryManager)
        {
            // Relies on the manager's lists having been filled by PrepareCreateInventories.
            this.inventoryRepository.ManageInventories(inventoryManager);
        }

        protected ZalneBex.Stock.IStockJsonExportParamDto GetExportParamDto(int cpyId)
        {
            // Loads the export parameters for the given company id.
            return this.baseInfoService.Value.GetStockJsonExportParam(cpyId);
        }
        /// <summary>
        /// Valuation settings come from the first inventory's company and are applied to the whole
        /// list. A null or empty list is left unchanged. Prices are changed in place on the listed
        /// objects.
        /// </summary>
        private void ValuateInventoryData(ref ValuateInventoryParameters valuateInventoryParameters)
        {
            if (valuateInventoryParameters.inventoryDtoList != null && valuateInventoryParameters.inventoryDtoList.Any())
            {
                List<IInventoryDto> inventoryForPMPValuationList = new List<IInventoryDto>();
                HashSet<int> trackingIdList = new HashSet<int>();
                bool enabledValuation =
                    this.SpConfiguration.Value.GetCompanyConfiguration(valuateInventoryParameters.inventoryDtoList[0].CompanyId)
                        .ValuationEnabled;
                StockValuationType valuationType =
                    this.SpConfiguration.Value.GetCompanyConfiguration(valuateInventoryParameters.inventoryDtoList[0].CompanyId)
                        .ValuationType;

                // Only one branch can apply per call. PMP mode collects records flagged IsPMP,
                // Batch mode collects tracking ids, and with valuation off nothing is collected
                // and no price changes.
                foreach (IInventoryDto inventoryDto in valuateInventoryParameters.inventoryDtoList)
                {
                    if (enabledValuation &&
                        valuationType == StockValuationType.PMP)
                    {
                        if (inventoryDto.IsPMP)
                        {
                            inventoryForPMPValuationList.Add(inventoryDto);
                        }
                    }
                    else if (enabledValuation &&
                             valuationType == StockValuationType.Batch)
                    {
                        if ((inventoryDto.TrackingId ?? 0) > 0)
                        {
                            trackingIdList.Add(inventoryDto.TrackingId.Value);
                        }
                    }
                }

                if (inventoryForPMPValuationList.Any())
                {
                    var pmpList = GetPMPForInventories(inventoryForPMPValuationList);
                    foreach (var pmpPoco in pmpList)
                    {
                        // Each PMP result is applied to every listed inventory with the same
                        // company, stock article and storage company, not only to the records
                        // flagged IsPMP.
                        foreach (var item in valuateInventoryParameters.inventoryDtoList.Where(inventory =>
                                     inventory.CompanyId == pmpPoco.CompanyId && inventory.StockArticleId == pmpPoco.StockArticleId &&
                                     inventory.StorageCompanyId == pmpPoco.StorageCompanyId))
                        {
                            item.Price = pmpPoco.Price;
                        }
                    }
                }
                if (trackingIdList.Any())
                {
                    // Every tracked inventory is expected to have its tracking in the returned
                    // dictionary, since the indexer below looks each one up directly.
                    var trackingDtoDictionary = this.trackingService.Value.GetTrackingsByIdsAsDictionary(trackingIdList);
                    foreach (var inventoryDto in valuateInventoryParameters.inventoryDtoList)
                    {
                        if ((inventoryDto.TrackingId ?? 0) > 0)
                        {
                            // The batch price replaces any price already on the record.
                            inventoryDto.Price = trackingDtoDictionary[inventoryDto.TrackingId.Value].BatchPrice;
                        }
                    }
                }
            }
        }

        #region HashFields
        internal static string GetLocationTrackingStockArticleDimensionsPlateOffcutHashKey(int? trackingId, double? length,
            double? width,
            int? plateOffcutId, int locationId)
        {
            // Null parts are written as 0, so a null id and an explicit 0 give the same key. For
            // example, tracking null, length 1200.5, width null, offcut 7 and location 3 give
            // "LocationTrackingStockArticleDimensionsPlateOffcutId:0:1200.5:0:7:3". The doubles
            // are formatted with the current culture.
            return $"LocationTrackingStockArticleDimensionsPlateOffcutId:{trackingId ?? 0}:{length ?? 0}:{width ?? 0}:{plateOffcutId ?? 0}:{locationId}";
        }

        internal static string GetStockArticleCompanyInventoryDateTimeHashKey(
        int stockArticleId,
        int companyId,
        DateTime mvtDateTime)
        {
            // Uses ticks rather than a formatted date, so two times that differ by less than a
            // second still give different keys.
            return $"StockArticleIdCompanyIdMvtDateTime:{stockArticleId}:{companyId}:{mvtDateTime.Ticks}";
        }

        internal static string GetNegativePricePerDefinitionKey(
            int stockArticleId,
            int trackingId,
            int locationId,
            double length,
            double width,
            int? plateOffcutId)
        {
            // The tracking id comes first in the key, even though the stock article is the first
            // parameter. Callers building matching keys elsewhere must use this same order.
            return $"TrackingStockArticleLocationLengthWidthPlateOffcutId:{trackingId}:{stockArticleId}:{locationId}:{length}:{width}:{plateOffcutId ?? 0}";
        }

        internal static string GetExportHashKey(int? profileId = null, int? materialId = null, int? treatmentId = null)
        {
            // Null values are written as empty text. For example, calling this with no arguments
            // gives "profiles::material::treatment:", which differs from the key for explicit
            // zeros.
            return $"profiles:{profileId}:material:{materialId}:treatment:{treatmentId}";
        }
        #endregion HashFields
    }
}
