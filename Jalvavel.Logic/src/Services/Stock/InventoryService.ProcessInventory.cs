/*
 * Turns a company's pending inventory counts into stock movements, working through them in batches
 * of 100. When any of the three "process all" flags is set, every stock level at the given date
 * that has no counted line yet is first added as a zero-quantity line. For each batch, lines are
 * grouped by inventory date. Lines without a tracking get a new tracking built from the count.
 * Lines with a tracking are checked against the current stock levels and movements, and each valid
 * line becomes an in movement and an out movement. Each batch's writes share one long
 * TransactionScope, opened at the first write, completed at the end of the batch and disposed in a
 * finally block. The configuration values it reads are stored on the instance at the start of
 * every call.
 */
using ValvoNia.Base.Extensions;
using Jalvavel.Logic.Mappers.Nesting;
using Jalvavel.Logic.Mappers.Stock;
using Jalvavel.Logic.Objects.Exceptions;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Repositories.Stock;
using Jalvavel.Logic.Services.Nesting;
using Jalvavel.Logic.Services.Stock;
using ZalneBex.Enums;
using ZalneBex.Enums.Base;
using ZalneBex.Enums.Nesting;
using ZalneBex.Enums.Stock;
using ZalneBex.Nesting;
using ZalneBex.Stock;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Transactions;

namespace Jalvavel.Logic.Services.Stock
{
    internal partial class InventoryService : ServiceBase, IInventoryService
    {
		/// <summary>
		/// Returns only the reloaded inventory lines that already had an id and failed validation,
		/// because those are the only ids added to inventoryIds. When every line succeeds, the
		/// result is an empty list.
		/// </summary>
		public List<IInventoryDto> ProcessInventory(int cpyId, DateTime? inventoryDate, bool processAllProfileStock, bool processAllProductStock, bool processAllPlateStock)
        {
            // Stored on the instance because full-stock mode later reads this.inventoryDate, both
            // to stamp new lines and to decide whether the preloaded stock levels can be reused
            // for a date group.
            this.inventoryDate = inventoryDate;
            var inventories = new List<IInventoryDto>();
            var inventoryIds = new List<int>();
            List<IStockMovementDto> stockMovementsUpdated = null;
            // Parameters are loaded before any of the company settings below are read from the
            // same configuration object.
            SpConfiguration.Value.GetCompanyConfiguration(cpyId).LoadParameters();

            bool productManagementEnabled = SpConfiguration.Value.GetCompanyConfiguration(cpyId).ProductsManagementEnabled;
            // Processing all product stock is refused when product management is off for the
            // company. The error details carry both values, separated by a newline.
            if ((processAllProductStock) && !productManagementEnabled)
            {
                throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.INVENTORY_SERVICE_PROCESS_INVENTORY_VALIDATION_ERROR, string.Format("ProcessAllProductStock: {0}{1}ProductsManagementEnabled: {2}", processAllProductStock, Environment.NewLine, productManagementEnabled));
            }

            // Any one of the three flags switches to full-stock mode, which needs inventoryDate
            // and adds every uncounted stock level with quantity zero.
            bool processAll = processAllProfileStock || processAllProductStock || processAllPlateStock;
            // The translation cache is reset on each call. The valuation settings read next decide
            // later between PMP pricing (type None) and batch pricing (type Batch).
            this.translatedKeys = new Dictionary<string, string>();
            stockValuationType = SpConfiguration.Value.GetCompanyConfiguration(cpyId).ValuationType;
            isValuationEnabled = SpConfiguration.Value.GetCompanyConfiguration(cpyId).ValuationEnabled;
            this.mainLanguage = SpConfiguration.Value.GeneralConfiguration.MainLanguage;

            // The stored inventory lines may come back null. Full-stock mode swaps null for an
            // empty list, and the null check before batching skips all work otherwise.
            var inventoryList = GetInventory(cpyId);
            var stockLevels = default(List<IStockLevelDto>);

            if (processAll)
            {
                // Full-stock mode cannot run without a date, because the stock quantities to
                // complete are taken at that date.
                if (!inventoryDate.HasValue)
                    throw new LogicException(ErrorCode.NotAllowed, message: "inventoryDate cannot be null");

                inventoryList = inventoryList ?? new List<IInventoryDto>();

                // Kept in stockLevels so that the date group matching inventoryDate can reuse this
                // snapshot instead of querying again.
                stockLevels = this.stockManagementService.Value.GetStockQuantities(cpyId, inventoryDate.Value, StockLevelExpandMode.None, StockArticleExpandMode.None, TrackingExpandMode.None);

                if (stockLevels != null && stockLevels.Any())
                {
                    // Builds a key for each counted line that has a tracking:
                    // article;tracking;location;length;width;offcut. For example, article 12,
                    // tracking 7, location 3, length 6000, width 0 and no offcut give
                    // "12;7;3;6000;0;". Lines without a tracking are never matched, so their stock
                    // levels are still added.
                    var currentInventoryList =
                        inventoryList
                        .Where(inv => inv.TrackingId > 0)
                        .Select(inv => $"{inv.StockArticleId};{inv.TrackingId};{inv.LocationId};{inv.Length};{inv.Width};{inv.PlateOffcutId}")
                        .ToHashSet();

                    // Filter the stock levels by the selected stock types
                    var stockLevelsToProcess = stockLevels;
                    // With both profile and product selected, the result is the union of profile
                    // stock (profile and material both set) and product stock. In this branch the
                    // plate flag is not applied, so setting all three flags gives the same set as
                    // profile plus product.
                    if (processAllProfileStock && processAllProductStock)
                    {
                        stockLevelsToProcess = stockLevelsToProcess.Where(lvl => (lvl.StockArticle.ProfileId > 0 && lvl.StockArticle.MaterialId > 0) || lvl.StockArticle.ProductId > 0).ToList();
                    }
                    else
                    {
                        // Otherwise at most one of profile or product applies. The plate flag then
                        // narrows the result to levels with an offcut: profile plus plate keeps
                        // only profile levels that have an offcut, and plate alone keeps every
                        // level with an offcut.
                        if (processAllProfileStock)
                        {
                            stockLevelsToProcess = stockLevelsToProcess.Where(lvl => lvl.StockArticle.ProfileId > 0 && lvl.StockArticle.MaterialId > 0).ToList();
                        }
                        else if (processAllProductStock)
                        {
                            stockLevelsToProcess = stockLevelsToProcess.Where(lvl => lvl.StockArticle.ProductId > 0).ToList();
                        }

                        if (processAllPlateStock)
                            stockLevelsToProcess = stockLevelsToProcess.Where(lvl => lvl.PlateOffcutId > 0).ToList();
                    }

                    // Each stock level whose key is not already counted becomes a new line with
                    // quantity 0. Processing that line later records the stock as counted to zero.
                    var inventoryListAdd = new List<IInventoryDto>();
                    foreach (var stockLevelToProcess in stockLevelsToProcess)
                    {
                        var stockLevelInventoryRef =
                        $"{stockLevelToProcess.StockArticleId};{stockLevelToProcess.TrackingId};{stockLevelToProcess.LocationId};{stockLevelToProcess.Length};{stockLevelToProcess.Width};{stockLevelToProcess.PlateOffcutId}";

                        //Stock levels not yet in the inventory get a new inventory line
                        if (!currentInventoryList.Contains(stockLevelInventoryRef))
                        {
                            inventoryListAdd.Add(
                                new InventoryDto()
                                {
                                    CompanyId = cpyId,
                                    InventoryDateTime = this.inventoryDate.Value,

                                    StockArticleId = stockLevelToProcess.StockArticleId,
                                    StockArticle = stockLevelToProcess.StockArticle as StockArticleDto,

                                    TrackingId = stockLevelToProcess.TrackingId,
                                    Tracking = stockLevelToProcess.Tracking as TrackingDto,

                                    PlateOffcutId = stockLevelToProcess.PlateOffcutId,
                                    PlateOffcut = (stockLevelToProcess.PlateOffcut?.Id > 0) ? stockLevelToProcess.PlateOffcut as PlateOffcutDto : null,

                                    LocationId = stockLevelToProcess.LocationId,
                                    Location = stockLevelToProcess.Location as ZalneBex.Base.LocationDto,

                                    StorageId = stockLevelToProcess.Location.StorageId,
                                    Storage = stockLevelToProcess.Location.Storage,

                                    Quantity = 0,
                                    Length = stockLevelToProcess.Length,
                                    Width = stockLevelToProcess.Width,

                                    IsPMP = isValuationEnabled && this.stockValuationType == StockValuationType.None
                                });
                        }
                    }
                    // The new lines are appended after the stored ones, so they are handled in the
                    // final batches.
                    if (inventoryListAdd.Any())
                        inventoryList.AddRange(inventoryListAdd);
                }
            }

            if (inventoryList != null)
            {
                if (inventoryList.Any())
                {
                    // Batches hold 100 lines. For example, 250 lines run as 100, 100 and 50. Each
                    // batch commits on its own, so a failure in a later batch leaves earlier
                    // batches written.
                    var firstPart = 0;
                    var nextPart = 100;

                    while (firstPart < inventoryList.Count)
                    {
                        var listToProcess = inventoryList.Skip(firstPart).Take(nextPart).ToList();
                        // The scope starts unset and is created only just before the first write
                        // in the batch. A batch that writes nothing reaches the null check at the
                        // end and throws.
                        TransactionScope transactionScope = default;
                        var isCompleted = false;
                        try
                        {

						// The offset moves forward before any check that can throw, so the loop
						// always progresses past this batch.
						firstPart += listToProcess.Count;

                        // A line that still carries an error message from a previous run stops the
                        // whole call before this batch writes anything.
                        if (listToProcess.Any(inv => !string.IsNullOrEmpty(inv.ErrorMessage)))
                        {
                            throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.INVENTORY_SERVICE_PROCESS_INVENTORY_VALIDATION_ERROR, Localization.BusinessError_INVENTORY_SERVICE_PROCESS_INVENTORY_VALIDATION_ERROR);
                        }

                        // These are the trackings that the batch's already-tracked lines refer to.
                        // They drive the snapshot and movement queries for each date group.
                        var trackingIds = listToProcess.Where(inv => inv.TrackingId > 0).Select(inv => inv.TrackingId.Value).ToHashSet();

                        // Reset for each batch, so only this batch's movements are created and
                        // weighted below.
                        stockMovementsUpdated = new List<IStockMovementDto>();
                        var stockMovementsFromInventoriesUser = new List<IStockMovementDto>();
                        var stockMovementsPMPByTrackingsAndLot = new Dictionary<string, double?>();
                        var trackingsDictionary = new Dictionary<int, ITrackingDto>();

                        // For PMP pricing, the first positive price is kept for each
                        // article;company;movement-date key. For batch pricing, the referenced
                        // trackings are loaded by id, and trackings created later in the batch are
                        // added to the same dictionary.
                        if ((isValuationEnabled) && (this.stockValuationType == StockValuationType.None))
                        {
                            stockMovementsFromInventoriesUser = this.GetPMPForInventories(listToProcess);
                            if (stockMovementsFromInventoriesUser != null && stockMovementsFromInventoriesUser.Any())
                                stockMovementsPMPByTrackingsAndLot = stockMovementsFromInventoriesUser.Where(x => (x.Price ?? 0) > 0).GroupBy(x => $"{x.StockArticleId};{x.CompanyId};{x.MvtDateTime}").ToDictionary(grp => grp.Key, grp => grp.First().Price);
                        }
                        else if ((isValuationEnabled) && (this.stockValuationType == StockValuationType.Batch))
                        {
                            if (trackingIds.Any())
                                trackingsDictionary = trackingService.Value.GetTrackingsByIdsAsDictionary(trackingIds);
                        }
                        List<IStockMovementDto> stockMovementsOut = new List<IStockMovementDto>();
                        var inventorySavesToCreate = new List<IInventorySave>();
                        var plateOffcutsToModify = new List<IPlateOffcutDto>();

                        // Lines are grouped by inventory date, so each date group is checked
                        // against stock as it stood on that date.
                        foreach (var inventoriesGrp in listToProcess.GroupBy(inv => inv.InventoryDateTime))
                        {
                            DateTime inventoryDateCurrent = inventoriesGrp.Key;

                            var stockQuantitiesByDate = default(List<IStockLevelDto>);
                            var stockLevelsByDateFromAllWorkshops = default(List<IStockLevelDto>);
                            var stockMovementsByDateFromAllWorkshops = default(List<IStockMovementDto>);
                            var stockLevelsByDateFromAllWorkshopsDictionary = default(Dictionary<string, IStockLevelDto>);

                            // Snapshots are fetched only when the group can need them: some line
                            // in the batch has a tracking, or full-stock mode is on.
                            if (trackingIds.Any() || processAll)
                            {
                                // The full-stock snapshot is reused only for the group whose date
                                // equals inventoryDate. Other dates query stock quantities for
                                // their own date.
                                if (processAll && stockLevels != null && stockLevels.Any() && (this.inventoryDate.HasValue) && (inventoryDateCurrent == this.inventoryDate.Value))
                                {
                                    stockQuantitiesByDate = stockLevels;
                                }
                                else
                                {
                                    stockQuantitiesByDate = this.stockManagementService.Value.GetStockQuantities(cpyId, inventoryDateCurrent, StockLevelExpandMode.None, StockArticleExpandMode.None, TrackingExpandMode.None);
                                }

                                // This filter holds only the company plus storage and tracking
                                // detail, so the levels passed to validation are not limited to
                                // the group's date.
                                var stockLevelsByDateFromAllWorkshopsFilter = new StockLevelFilterDto { CompanyId = cpyId, StorageDetail = true, TrackingDetail = true };

                                stockLevelsByDateFromAllWorkshops = this.stockManagementService.Value.GetStockLevels(stockLevelsByDateFromAllWorkshopsFilter);

                                if (stockQuantitiesByDate != null)
                                {
                                    if (stockQuantitiesByDate.Any())
                                    {
                                        // Levels are keyed by tracking, length, width, offcut and
                                        // location, joined without separators, and the first level
                                        // wins on a duplicate key. For example, tracking 7, length
                                        // 6000, width 0, no offcut and location 3 give "7600003".
                                        // The lookup further down builds its key in the same
                                        // order.
                                        stockLevelsByDateFromAllWorkshopsDictionary = stockQuantitiesByDate
                                            .GroupBy(lvl => $"{lvl.TrackingId}{lvl.Length}{lvl.Width}{lvl.PlateOffcutId}{lvl.LocationId}")
                                            .ToDictionary(grp => grp.Key, grp => grp.First());
                                    }
                                }

                                // Existing movements for the batch's trackings are fetched with
                                // the group's date. A null result makes validation fall back to
                                // the movements built so far in this batch.
                                stockMovementsByDateFromAllWorkshops = stockMovementService.Value.GetByTrackingIds(trackingIds, null, inventoryDateCurrent);
                            }

                            var inventoriesWithoutTracking = inventoriesGrp.Where(x => x.TrackingId.GetValueOrDefault() == 0).ToList();

                            var plateOffcuts = new List<IPlateOffcutDto>();
                            // Offcuts referenced by untracked lines are loaded in one call. They
                            // supply the weight for plate lines and are stamped with their new
                            // tracking number.
                            var plateOffcutsIds = inventoriesWithoutTracking
                                .Where(x => x.PlateOffcut?.Id > 0)
                                .Select(x => x.PlateOffcut.Id).ToHashSet();

                            if (plateOffcutsIds != null && plateOffcutsIds.Any())
                                plateOffcuts = this.nestingService.Value.GetPlateOffcutsByIds(plateOffcutsIds);

                          
                            Dictionary<int, IPlateOffcutDto> plateOffcutsDictionary = (plateOffcuts == null || !plateOffcuts.Any()) ? new Dictionary<int, IPlateOffcutDto>()
                                : plateOffcuts.GroupBy(x => x.Id).ToDictionary(grp => grp.Key, grp => grp.First());

                            // Maps each new tracking number to its offcut id. Once the trackings
                            // are created, this tells which offcuts must be updated with which
                            // number.
                            Dictionary<string, int> newTrackingNumbers = new Dictionary<string, int>();

                            // Unit weights for all untracked lines are resolved in one call before
                            // the loop. The loop then reads each line's UnitaryWeight back out of
                            // the same list.
                            var stockArticleWeights = StockArticleWeightMapper.ToDto.InventoryDtoList(inventoriesWithoutTracking?.ToList());
                            stockManagementService.Value.GetStockArticlesUnitaryWeight(stockArticleWeights);

                            var tracksToCreate = new List<ITrackingDto>();
                            // The cast to InventoryDto throws if any line is a different
                            // implementation of the interface.
                            foreach (InventoryDto inv in inventoriesWithoutTracking)
                            {

                                var tracking = new TrackingDto();

                                // Every untracked line gets its own new tracking number for its
                                // company and date.
                                tracking.Number = trackingService.Value.GetNewTrackingNumber(cpyId, inv.InventoryDateTime).ToString();
                                tracking.CompanyId = inv.CompanyId;
                                // Sizes that are not positive are stored as 0. For example, a
                                // length of -5 becomes 0.
                                tracking.Length = inv.Length > 0 ? inv.Length : 0;
                                tracking.Width = inv.Width > 0 ? inv.Width : 0;
                                // The quantity is cast to int, which truncates: 2.7 becomes 2.
                                // This truncated value also feeds the offcut weight below.
                                tracking.Quantity = (int)inv.Quantity;
                                tracking.StockArticleId = inv.StockArticleId;
                                tracking.PlateOffcutId = inv.PlateOffcut?.Id;

                                if ((isValuationEnabled) && (this.stockValuationType == StockValuationType.Batch))
                                {
                                    // Under batch valuation, each new tracking needs a price. A
                                    // null price counts as 0 and stops the whole call.
                                    var batchPrice = inv.Price;
                                    if (batchPrice.GetValueOrDefault() == 0)
                                        throw new LogicException(ErrorCode.NotAllowed, message: "Inventory batch price cannot be 0.0");
                                    tracking.BatchPrice = inv.Price;
                                }

                                // A certificate is attached only when a certificate number is
                                // given. Trackings that end up with a certificate are grouped into
                                // one certificate after creation.
                                if (!string.IsNullOrWhiteSpace(inv.CertificateNumber))
                                {
                                    tracking.Certificate = new CertificateDto();
                                    tracking.Certificate.Number = inv.CertificateNumber;
                                    tracking.Certificate.Supplier = inv.Supplier;
                                }

                                // An explicit non-zero weight wins. Otherwise a plate line weighs
                                // the truncated quantity times the offcut weight: 3 × 12.5 gives
                                // 37.5, and a missing offcut gives null. Any other line uses its
                                // untruncated quantity times the article's unit weight.
                                if (inv.Weight.GetValueOrDefault() != 0)
                                {
                                    tracking.Weight = inv.Weight;
                                }
                                else
                                {
                                    //From Plates
                                    if (inv.PlateOffcut?.Id > 0)
                                    {
                                        plateOffcutsDictionary.TryGetValue(inv.PlateOffcut.Id, out IPlateOffcutDto plateOffcut);

                                        tracking.Weight = (tracking.Quantity * plateOffcut?.Weight);
                                    }
                                    else
                                    {
                                        var stockArticleWeight = StockArticleWeightMapper.ToDto.GetStockArticleWeightDto(stockArticleWeights, inv);

                                        tracking.Weight = (inv.Quantity * stockArticleWeight.UnitaryWeight);
                                    }
                                }

                                tracking.Status = TrackingStatus.Available;
                                tracksToCreate.Add(tracking);
                                // Linking the tracking to the line lets the second pass find the
                                // created tracking again by its number.
                                inv.Tracking = tracking;
                            }

                            var trackings = new List<ITrackingDto>();

                            if (tracksToCreate != null && tracksToCreate.Any())
                            {
                                // Only trackings on an offcut are recorded, keyed by number. A
                                // repeated number keeps the last offcut id.
                                tracksToCreate.ForEach(t =>
                                {
                                    if (t.PlateOffcutId > 0)
                                    {
                                        newTrackingNumbers[t.Number] = t.PlateOffcutId.GetValueOrDefault();
                                    }
                                    });

                                // The scope is opened before the first database write of the
                                // batch, so the created trackings are part of the batch
                                // transaction.
                                transactionScope = transactionScope ?? GetLongTransactionScope();
                                trackings = trackingService.Value.CreateTrackings(cpyId, tracksToCreate);
                            }

                            if (trackings != null && trackings.Any())
                            {
                                var tracksCreated = new List<TrackingDto>();
                                foreach (var trackingCreatedDto in trackings)
                                {
                                    // Heat numbers are added only to trackings without a
                                    // certificate number. They come from the first untracked line
                                    // with the same article, so several lines of one article all
                                    // take that first line's heats.
                                    if (string.IsNullOrWhiteSpace(trackingCreatedDto.Certificate?.Number))
                                    {
                                        var inventoryBr = inventoriesWithoutTracking.FirstOrDefault(inv => inv.StockArticleId == trackingCreatedDto.StockArticleId);

                                        if (inventoryBr != null)
                                        {
                                            if (!string.IsNullOrWhiteSpace(inventoryBr.HeatNumbers))
                                            {
                                                // Splitting on commas drops empty entries, so
                                                // "H1,,H2" yields two heats, each tied to the
                                                // created tracking's id.
                                                var heatNumbers = inventoryBr.HeatNumbers.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                                                if (heatNumbers.Length != 0)
                                                {
                                                    trackingCreatedDto.Heats = new HeatDtoList();

                                                    foreach (var heat in heatNumbers)
                                                    {
                                                        trackingCreatedDto.Heats.Add(new HeatDto() { Number = heat.ToTrim(), TrackingId = trackingCreatedDto.Id });
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    if (trackingCreatedDto.Certificate != null)
                                    {
                                        tracksCreated.Add(trackingCreatedDto as TrackingDto);
                                    }

                                    // Under batch valuation, newly created trackings join the
                                    // dictionary used to price in movements. A duplicate id would
                                    // make Add throw.
                                    if ((isValuationEnabled) && (this.stockValuationType == StockValuationType.Batch))
                                    {
                                        trackingsDictionary.Add(trackingCreatedDto.Id, trackingCreatedDto);
                                    }

                                    // The offcut recorded for this tracking number receives the
                                    // new number and is queued for the offcut update after the
                                    // movements are written.
                                    if (newTrackingNumbers.ContainsKey(trackingCreatedDto.Number))
                                    {
                                        plateOffcutsDictionary.TryGetValue(newTrackingNumbers[trackingCreatedDto.Number], out IPlateOffcutDto plateOffcut);
                                        plateOffcut.TrackingNumber = trackingCreatedDto.Number;
                                        plateOffcutsToModify.Add(plateOffcut);
                                    }
                                }

                                if (tracksCreated.Any())
                                {
                                    var certificateDto = new CertificateDto
                                    {
                                        Trackings = tracksCreated
                                    };

                                    trackingService.Value.CreateCertificate(certificateDto);
                                }
                            }


                            // Created trackings are indexed by number, keeping the first one per
                            // number. A null result becomes an empty dictionary so the lookups
                            // below never see null.
                            Dictionary<string, TrackingDto> trackingsByNumberDictionary = (trackings == null) ? null : trackings.Where(x => !string.IsNullOrWhiteSpace(x?.Number)).GroupBy(x => x.Number).ToDictionary(grp => grp.Key, grp => grp.First() as TrackingDto);
                            trackingsByNumberDictionary = trackingsByNumberDictionary ?? new Dictionary<string, TrackingDto>();

                            foreach (InventoryDto inv in inventoriesGrp)
                            {
                                // Clearing the error first means a line that passes now does not
                                // keep an old message.
                                inv.ErrorMessage = default;

                                // Only a positive tracking id counts as an existing tracking. A
                                // tracking id of 0 or null takes the new-tracking path below.
                                int? trackingId = inv.TrackingId > 0 ? inv.TrackingId : null;
                                if (trackingId > 0)
                                {
                                    IStockLevelDto lvl = null;
                                    // The matching stock level is optional: with no snapshot or no
                                    // key match, lvl stays null and is passed on as null.
                                    if (stockLevelsByDateFromAllWorkshopsDictionary != null)
                                    {
                                        stockLevelsByDateFromAllWorkshopsDictionary.TryGetValue(
                                        $"{inv.TrackingId}{inv.Length}{inv.Width}{inv.PlateOffcut?.Id}{inv.LocationId}",
                                        out lvl);
                                    }

                                    (bool isValid, string error) validation = this.ValidateStockCreation(stockMovementsByDateFromAllWorkshops ?? stockMovementsUpdated, stockLevelsByDateFromAllWorkshops, inv.TrackingId, inv.Length, inv.Width, inv.PlateOffcut?.Id, inv.LocationId, inv.Quantity);
                                    // A failed line is not moved. Its supplier is cleared, and it
                                    // is saved back with the error, either by updating its stored
                                    // row or by creating a new one.
                                    if (!validation.isValid)
                                    {
                                        inv.SupplierId = default;
                                        inv.ErrorMessage = validation.error;

                                        inventorySavesToCreate.Add(InventoryMapper.ToInventorySave(inv));
                                    }
                                    else
                                    {
                                        // A valid count yields an in movement followed by an out
                                        // movement. The out movement is built from the in
                                        // movement, and both are collected for creation after all
                                        // date groups.
                                        var stockMvtIn = this.CreateStockMovementIn(inv, lvl, null, trackingsDictionary, trackingId, stockMovementsPMPByTrackingsAndLot);
                                        stockMovementsUpdated.Add(stockMvtIn);

                                        var stockMvtOut = this.CreateStockMovementOut(inv, null, stockMvtIn, stockMovementsPMPByTrackingsAndLot);
                                        stockMovementsUpdated.Add(stockMvtOut);
                                    }
                                }
                                else //New tracking
                                {
                                    // Lines on this path carry the tracking built earlier, so
                                    // their number finds the created tracking. If none was
                                    // created, the tracking passed on is null.
                                    trackingsByNumberDictionary.TryGetValue(inv.Tracking.Number, out TrackingDto tracking);

                                    var stockMvtIn = this.CreateStockMovementIn(inv, null, tracking, null, trackingId, stockMovementsPMPByTrackingsAndLot);
                                    stockMovementsUpdated.Add(stockMvtIn);

                                    var stockMvtOut = this.CreateStockMovementOut(inv, tracking, stockMvtIn, stockMovementsPMPByTrackingsAndLot);
                                    stockMovementsUpdated.Add(stockMvtOut);
                                }

                            }
                        }
                        // Only movements with a quantity and a plate offcut get a weight, set here
                        // as quantity × offcut weight.
                        List<IStockMovementDto> stockMovementsUpdatedValid = stockMovementsUpdated.Where(x => (x?.Quantity != null) && (x.PlateOffcut?.Id > 0)).ToList();

                        // The offcuts behind the selected movements are reloaded in one call and
                        // indexed by id, keeping the first per id.
                        if (stockMovementsUpdatedValid != null)
                        {
                            if (stockMovementsUpdatedValid.Any())
                            {
                                var plateOffcutsById = this.nestingService.Value.GetPlateOffcutsByIds(stockMovementsUpdatedValid.Select(x => x.PlateOffcut.Id).ToHashSet());
                                Dictionary<int, IPlateOffcutDto> plateOffcutsDictionary = (plateOffcutsById == null || !plateOffcutsById.Any()) ? new Dictionary<int, IPlateOffcutDto>()
                                : plateOffcutsById.GroupBy(x => x.Id).ToDictionary(grp => grp.Key, grp => grp.First());

                                foreach (var stockMovementMrp in stockMovementsUpdatedValid)
                                {
                                    plateOffcutsDictionary.TryGetValue(stockMovementMrp.PlateOffcut.Id, out IPlateOffcutDto plateOffcut);
                                    // For example, a movement of quantity 4 on an offcut weighing
                                    // 10 gets a weight of 40. An offcut that cannot be found makes
                                    // this line throw.
                                    stockMovementMrp.Weight = stockMovementMrp.Quantity * plateOffcut.Weight;
                                }
                            }
                        }

                        if (stockMovementsUpdated != null)
                        {
                            if (stockMovementsUpdated.Any())
                            {
                                // All of the batch's movements are created together inside the
                                // scope. PMP prices are then applied to the created movements only
                                // when valuation is enabled and the type is None.
                                transactionScope = transactionScope ?? GetLongTransactionScope();
                                stockMovementsOut = stockMovementService.Value.CreateStockMovements(stockMovementsUpdated);

                                if (stockMovementsOut != null && stockMovementsOut.Any() && isValuationEnabled)
                                {
                                    if (this.stockValuationType == StockValuationType.None)
                                    {
                                        stockMovementService.Value.UpdateStockMovementsPriceWithPMP(stockMovementsOut);
                                    }
                                }
                            }
                        }

                        // Offcuts that received a new tracking number are saved inside the same
                        // transaction as the movements.
                        if(plateOffcutsToModify != null)
                        {
                            if(plateOffcutsToModify.Any())
                            {
                                nestingService.Value.UpdatePlateOffcuts(plateOffcutsToModify);
                            }
                        }

                        // Starts from the stored ids of every line in the batch and removes those
                        // saved back with an error. The remaining ids, the lines that were moved,
                        // go to ManageInventories as the list to delete.
                        var inventoryIdsToConserve = listToProcess.Where(inv => inv.Id > 0).Select(inv => inv.Id).ToHashSet();
                        if (inventorySavesToCreate != null)
                        {
                            if(inventorySavesToCreate.Any())
                            {
                                inventoryIdsToConserve = inventoryIdsToConserve.Except(inventorySavesToCreate.Select(inv => inv.InventoryId)).ToHashSet();
                            }
                        }

                        // ManageInventories runs only when there are rows to delete or failed
                        // lines to save. Lines without an id never appear in the delete list.
                        if ((inventoryIdsToConserve != null && inventoryIdsToConserve.Any())
                            || (inventorySavesToCreate != null && inventorySavesToCreate.Any()))
                        {
                            transactionScope = transactionScope ?? GetLongTransactionScope();
                            var inventoryManager = new InventoryManager
                            {
                                CompanyId = cpyId,
                                InventoryToDeleteList = inventoryIdsToConserve,
                                InventoryToCreateList = new List<IInventorySave>(),
                                InventoryToUpdateList = new InventorySaveKeyList()
                            };
                            if ((inventorySavesToCreate!=null) && inventorySavesToCreate.Any())
                            {
                                if(inventoryIds == null)
                                {
                                    inventoryIds = new List<int>();
                                }

                                // Failed lines that already have an id update their row and are
                                // kept for the returned result. Failed lines without an id are
                                // created as new rows.
                                foreach (var newInventory in inventorySavesToCreate)
                                {
                                    if (newInventory.InventoryId > 0)
                                    {
                                        inventoryIds.Add(newInventory.InventoryId);

                                        inventoryManager.InventoryToUpdateList.Add(newInventory);
                                    }
                                    else
                                        inventoryManager.InventoryToCreateList.Add(newInventory);
                                }
                            }

                            this.ManageInventories(inventoryManager);
                        }

                        // Complete and then Dispose commit the batch. A batch that made no write
                        // never opened a scope and throws here with a localized message.
                        if (transactionScope != null)
                        {
                            using (transactionScope)
                            {
                                transactionScope.Complete();
                                isCompleted = true;
                            }
                        }
                        else
                            throw new ArgumentNullException(Localization.key_8434);

                        // The export runs only after the commit, only when the integration is
                        // enabled for a positive company id, and only when movements were created.
                        if (isCompleted)
                        {
                            if ((cpyId > 0) && IsPniIntegrationEnabled(cpyId))
                            {
                                if ((stockMovementsOut != null) && (stockMovementsOut.Count > 0))
                                {
                                    Stopwatch sw = new Stopwatch();
                                    sw.Reset();
                                    sw.Start();

                                    exportDataService.Value.ExportInventory(GetExportParamDto(cpyId), stockMovementsOut);

                                    sw.Stop();
                                }
                            }
                        }
                        }
                        finally
                        {
                            // When an exception leaves the batch before Complete, disposing the
                            // scope rolls back everything the batch wrote.
                            transactionScope?.Dispose();
                        }
                    }
                }
            }

            // Failed lines are reloaded from storage so the caller sees them with their saved
            // error messages.
            if (inventoryIds != null && inventoryIds.Any())
                inventories = this.GetInventory(cpyId, inventoryIds: inventoryIds.ToHashSet());

            return inventories;
        }
    }
}
