/*
 * Validates and enriches a batch of stock movements in place before their stock values are
 * computed. A first pass checks each movement and gathers the distinct article, location and plate
 * offcut ids, so each kind is fetched with one lookup call. A second pass uses those dictionaries
 * to reconcile dimensions with the offcut and attach full article, location and offcut objects. It
 * also sorts movements into sets that need tracking prices or weights. The closing calls run in a
 * fixed order: tracking prices, then weights, then stock values.
 */
using Jalvavel.Logic.Mappers.Nesting;
using Jalvavel.Logic.Mappers.Stock;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Exceptions;
using Jalvavel.Logic.Objects.Nesting;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Services.Base;
using Jalvavel.Logic.Services.Nesting;
using ZalneBex.Enums;
using ZalneBex.Enums.Stock;
using ZalneBex.Nesting;
using ZalneBex.Stock;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Logic.Services.Stock
{
    internal partial class StockMovementService : ServiceBase, IStockMovementService
    {
        public void PrepareStockMovements(List<IStockMovement> stockMovements, bool computePMP = true, bool updateStockMovements = true, bool ignoreTrackingCheck = false)
        {
            // A null or empty list does nothing: no configuration is loaded and no lookup is made.
            if (stockMovements?.Any() == true)
            {
                // The first movement's company supplies the configuration for the whole batch; the
                // CompanyId of the other movements is not read here.
                int companyId = stockMovements.First().CompanyId;
                var companyConfiguration = SpConfiguration.Value.GetCompanyConfiguration(companyId);
                ((SolveVanBaseConfiguration)companyConfiguration).LoadParameters("Filtra1", "Filtra2");
                // The valuation settings are read once here and used in the second pass to decide
                // whether a movement must carry a tracking id.
                bool isValuationEnabled = companyConfiguration.ValuationEnabled;
                StockValuationType stockValuationType = companyConfiguration.ValuationType;
                HashSet<int> stockArticleIds = new HashSet<int>();
                HashSet<int> locationIds = new HashSet<int>();
                HashSet<int> plateOffcutIds = new HashSet<int>();
                // Set when at least one movement is an Input, and passed on to the stock value
                // computation.
                bool hasInput = false;
                foreach (IStockMovement stockMovement in stockMovements)
                {
                    if (!hasInput && stockMovement.MvtType == StockMovementType.Input)
                    {
                        hasInput = true;
                    }

                    // Each movement is checked before its ids are collected, so these checks run
                    // before any lookup is made.
                    VerifyIsSingleStorage(stockMovement);
                    VerifyIsAuthorizedMvtTypeMvtOriginComination(stockMovement);
                    // A positive StockArticleId takes precedence over the attached article's Id.
                    // For example, StockArticleId 0 with StockArticle.Id 12 collects 12. If
                    // neither is positive the whole batch fails, so every movement in the second
                    // pass has an article id.
                    if (stockMovement.StockArticleId > 0)
                    {
                        stockArticleIds.Add(stockMovement.StockArticleId);
                    }
                    else if (stockMovement.StockArticle != null && stockMovement.StockArticle.Id > 0)
                    {
                        stockArticleIds.Add(stockMovement.StockArticle.Id);
                    }
                    else
                    {
                        throw new LogicException(ErrorCode.DatabaseComputationFailed, null, "Stock movement stock article not found");
                    }

                    // Same precedence as for the article: a movement with no positive location id
                    // on either side stops the batch.
                    if (stockMovement.LocationId > 0)
                    {
                        locationIds.Add(stockMovement.LocationId);
                    }
                    else if (stockMovement.Location != null && stockMovement.Location.Id > 0)
                    {
                        locationIds.Add(stockMovement.Location.Id);
                    }
                    else
                    {
                        throw new LogicException(ErrorCode.DatabaseComputationFailed, null, "Stock movement location not found");
                    }

                    // The plate offcut is optional, so a movement with no positive offcut id is
                    // skipped here rather than rejected.
                    if (stockMovement.PlateOffcutId.HasValue && stockMovement.PlateOffcutId > 0)
                    {
                        plateOffcutIds.Add(stockMovement.PlateOffcutId.Value);
                    }
                    else if (stockMovement.PlateOffcut != null && stockMovement.PlateOffcut.Id > 0)
                    {
                        plateOffcutIds.Add(stockMovement.PlateOffcut.Id);
                    }
                }

                // Profile expansion is requested only when profile equalities exist; otherwise
                // articles are loaded without expansion.
                StockArticleExpandMode stockArticleExpandMode = StockArticleExpandMode.None;
                if (baseInfoService.Value.HasProfileEqualities())
                {
                    stockArticleExpandMode |= StockArticleExpandMode.Profile;
                }

                Dictionary<int, IStockArticleDto> stockArticleDictionary = stockManagementService.Value.GetStockArticlesByIdsAsDictionary(stockArticleIds, stockArticleExpandMode, ZalneBex.Enums.Base.ProductExpandMode.None);
                // Locations come back as DTOs and are mapped to ILocation objects keyed by id, so
                // they can be assigned directly to movements below.
                Dictionary<int, ILocation> locationDictionary = baseInfoService.Value.GetLocationByIdsDictionary(locationIds, true).ToDictionary(x => x.Key, x => (ILocation)Mappers.Base.LocationMapper.ToPoco.LocationDto(x.Value));
                Dictionary<int, IPlateOffcutDto> plateOffcutDictionary = nestingService.Value.GetPlateOffcutsByIdsDictionary(plateOffcutIds);
                HashSet<int> trackingIds = new HashSet<int>();
                List<IStockMovement> stockMovementsForWeight = new List<IStockMovement>();
                HashSet<int> inputStorageIds = new HashSet<int>();
                foreach (IStockMovement stockMovement in stockMovements)
                {
                    // The id is chosen by the same precedence as in the first pass, so it matches
                    // a key that was collected there.
                    int stockArticleId = ((stockMovement.StockArticleId > 0) ? stockMovement.StockArticleId : stockMovement.StockArticle.Id);
                    int? plateOffcutId = ((stockMovement.PlateOffcutId.HasValue && stockMovement.PlateOffcutId > 0) ? stockMovement.PlateOffcutId : stockMovement.PlateOffcut?.Id);
                    bool considerPlateOffcutInvariant = true;
                    // For ComputationNoPlateOffcut movements that carry their own positive
                    // PlateOffcutId, false is passed as the last argument of the coherence check.
                    if (stockMovement.MvtOrigin == StockMovementOrigin.ComputationNoPlateOffcut && stockMovement.PlateOffcutId.HasValue && stockMovement.PlateOffcutId > 0)
                    {
                        considerPlateOffcutInvariant = false;
                    }

                    (double length, double width, int? coherentPlateOffcutId) = CheckStockArticleDimensionsPlateOffcutCoherence(stockArticleDictionary, null, stockArticleId, isMandatory: true, stockMovement.Length, stockMovement.Width, allowEmptyDimension: false, plateOffcutDictionary, plateOffcutId, "StockMovementService.ComputeStockMovements", considerPlateOffcutInvariant);
                    stockMovement.Length = length;
                    stockMovement.Width = width;
                    stockMovement.PlateOffcutId = coherentPlateOffcutId;
                    // The offcut object is rebuilt only for a positive coherent id; a null id
                    // compares false against zero and clears the offcut.
                    stockMovement.PlateOffcut = ((coherentPlateOffcutId > 0) ? PlateOffcutMapper.ToPoco.PlateOffcutDto(plateOffcutDictionary[coherentPlateOffcutId.Value]) : null);
                    stockMovement.StockArticleId = stockArticleId;
                    stockMovement.StockArticle = StockArticleMapper.ToPoco.StockArticleDto(stockArticleDictionary[stockArticleId]);
                    // A positive LocationId is used as the key, otherwise the attached Location's
                    // Id, matching the first pass.
                    stockMovement.Location = locationDictionary[(stockMovement.LocationId > 0) ? stockMovement.LocationId : stockMovement.Location.Id];
                    // Storages that receive input are collected for the stock value computation.
                    if (stockMovement.MvtType == StockMovementType.Input)
                    {
                        inputStorageIds.Add(stockMovement.StorageId);
                    }

                    // Only under tracking-based valuation, with the check not ignored and a null
                    // or zero price, must a movement carry a positive TrackingId. For example,
                    // Price null gives 0.0 and requires tracking; a missing id fails the batch.
                    if (!ignoreTrackingCheck && isValuationEnabled && stockValuationType == StockValuationType.TrackingBased && stockMovement.Price.GetValueOrDefault() == 0.0)
                    {
                        if (stockMovement.TrackingId.HasValue && stockMovement.TrackingId > 0)
                        {
                            trackingIds.Add(stockMovement.TrackingId.Value);
                        }
                        else
                        {
                            throw new LogicException(ErrorCode.DatabaseComputationFailed, null, "Stock movement tracking not found");
                        }
                    }

                    // Movements with a positive quantity and no offcut after reconciliation have
                    // their weight cleared and are queued for recomputation; movements with an
                    // offcut keep their weight.
                    if (stockMovement.Quantity > 0.0 && stockMovement.PlateOffcut == null)
                    {
                        stockMovement.Weight = null;
                        stockMovementsForWeight.Add(stockMovement);
                    }
                }

                // Runs after every movement is enriched. Stock values are computed last, once
                // tracking prices and weights have been filled in.
                ApplyTrackingPrices(stockMovements, trackingIds);
                ComputeWeights(stockMovementsForWeight);
                ComputeStockValues(stockMovements, inputStorageIds, hasInput, computePMP);
            }
        }
    }
}
