/*
 * Destock records the automatic output of one unit from a matched stock line, using the data of a
 * bar stock feedback. It builds a destock movement, persists it through CreateStockMovement, and
 * adds it to the caller's list. It then lowers the stock line or its booking, fills in the
 * feedback message and status, can reassign or unbook a booking, handles remnants, and creates
 * project operations, which are exported when the company's integration is enabled. The check and
 * compute methods below work on movements in a MovementCheckScope and on shared lookups in a
 * MovementCheckData, both passed by ref. They round dates, validate quantities, resolve locations,
 * and fill in weights and prices.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Logic.Mappers.Base;
using Jalvavel.Logic.Mappers.Stock;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Feedback;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Repositories.Stock;
using Jalvavel.Logic.Services.Analysis;
using Jalvavel.Logic.Services.Base;
using Jalvavel.Logic.Services.Nesting;
using ZalneBex.Base;
using ZalneBex.Enums;
using ZalneBex.Enums.Feedback;
using ZalneBex.Enums.Stock;
using ZalneBex.Nesting;
using ZalneBex.Stock;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using static ValvoNia.Base.Extensions.ObjectExtensions;
using static Jalvavel.Logic.Repositories.Stock.InventoryRepository;
using static Jalvavel.Logic.Services.Stock.BookingService;

namespace Jalvavel.Logic.Services.Stock
{
    internal partial class StockMovementService : ServiceBase, IStockMovementService
    {
        /// <summary>
        /// Déstockage.
        /// </summary>
        /// <param name="stockMovementList">The stock movement list.</param>
        /// <param name="feedbackBarStock">The feedback bar stock.</param>
        /// <param name="stockInfoFound">The stock information found.</param>
        /// <param name="matchedCaseName">Name of the matched case.</param>
        /// <returns></returns>
        private bool Destock(StockMovementList stockMovementList, IFeedbackBarStock feedbackBarStock, IStockInfoBase stockInfoFound, string matchedCaseName = null, bool testReassign = false, bool testUnbook = false)
        {
            // The arguments are checked before anything is built or persisted, so a missing
            // argument leaves the list, the stock line and the feedback untouched.
            if (feedbackBarStock == null)
            {
                throw new ArgumentNullException("feedbackBarStock");
            }

            if (stockInfoFound == null)
            {
                throw new ArgumentNullException("stockInfoFound");
            }

            if (stockMovementList == null)
            {
                throw new ArgumentNullException("stockMovementList");
            }

            // -1 marks an absent location or tracking, and the "> 0" tests below then leave
            // Storage, Location and Tracking unset on the movement; for example, a stock line with
            // no Location gives storageId and locationId of -1, so neither a StorageDto nor a
            // LocationDto is created.
            int storageId = stockInfoFound.Location == null ? -1 : stockInfoFound.Location.StorageId;
            int locationId = stockInfoFound.Location == null ? -1 : stockInfoFound.Location.Id;
            int trackingId = stockInfoFound.Tracking == null ? -1 : stockInfoFound.Tracking.Id;

            StockMovementDto stockMovementDto;

            // Each call destocks exactly one unit; the date, origin id and company come from the
            // feedback, while the length comes from the stock line.
            IStockMovementDto destockDto = new StockMovementDto
            {
                MvtType = StockMovementType.Destock,
                MvtDateTime = feedbackBarStock.DateTime,
                OriginId = feedbackBarStock.FfcId,
                Length = stockInfoFound.Length,
                MvtOrigin = StockMovementOrigin.Automatic,
                Quantity = 1,
                CompanyId = feedbackBarStock.CompanyId
            };

            if (stockInfoFound.Width > 0)
            {
                destockDto.Width = stockInfoFound.Width;
            }

            // A plate offcut's weight is the quantity times the offcut weight from the nesting
            // service; with Quantity fixed at 1 this is the weight of one offcut, and a null
            // PlateOffcutId fails the "> 0" test.
            if (stockInfoFound.PlateOffcutId > 0)
            {
                destockDto.PlateOffcut = new PlateOffcutDto { Id = stockInfoFound.PlateOffcutId.Value };
                destockDto.Weight = destockDto.Quantity * nestingService.Value.GetPlateOffcutWeight(stockInfoFound.PlateOffcutId);
            }

            if (storageId > 0)
            {
                destockDto.Storage = new StorageDto() { Id = storageId };
            }

            if (locationId > 0)
            {
                // The location carries the same storage id as the Storage set just above, so both
                // refer to one storage.
                destockDto.Location = new LocationDto() { Id = locationId, StorageId = storageId };
            }

            if (trackingId > 0)
            {
                destockDto.Tracking = new TrackingDto() { Id = trackingId, Number = stockInfoFound.Tracking.Number };
            }

            destockDto.StockArticleId = stockInfoFound.StockArticleId;
            destockDto.StockArticle = StockArticleMapper.ToDto.StockArticle(stockInfoFound.StockArticle);

            // The returned dto replaces the one built here; a null result means no movement was
            // created, and the method returns false without touching the list, the stock line or
            // the feedback.
            destockDto = CreateStockMovement(destockDto, true, true);

            if (destockDto != null)
            {
                destockDto.Id = destockDto.Id;
                // A stock line without tracking reaches this point with trackingId -1, so Tracking
                // is set on the returned movement only when CreateStockMovement fills it in; the
                // number is copied only when it is present.
                if (destockDto.Tracking != null)
                {
                    destockDto.Tracking.Number = stockInfoFound?.Tracking?.Number;
                }

                // The POCO goes into the caller's list and to ManageRemnants and project creation,
                // while the Clone() result kept in stockMovementDto is what receives Projects and
                // is exported below.
                StockMovement stockMovement = StockMovementMapper.ToPoco.StockMovementDto(destockDto) as StockMovement;
                stockMovementDto = destockDto.Clone() as StockMovementDto;
                stockMovementList.Add(stockMovement);

                // For booked stock the unit is released through the booking service, and the
                // booking dto's quantity after Unbook is then copied back onto the stock line;
                // nesting ids are compared through ToInt32 with 0 as the fallback, so two missing
                // ids count as the same nesting.
                if (stockInfoFound is IBooking)
                {
                    IBookingDto bookingResultDto = BookingMapper.ToDto(stockInfoFound as IBooking);
                    bool differentNesting = bookingResultDto.NestingId.ToInt32(0) != feedbackBarStock.NestingId.ToInt32(0);

                    bookingService.Value.Unbook(destockDto.Quantity, bookingResultDto, differentNesting);

                    stockInfoFound.Quantity = bookingResultDto.Quantity;
                }
                else
                {
                    // Stock that is not booked simply loses the one unit just destocked.
                    stockInfoFound.Quantity--;
                }

                // Without a matched case name the message is the fixed text "Destock project
                // auto"; otherwise it is the description of that case.
                feedbackBarStock.Message = string.IsNullOrWhiteSpace(matchedCaseName) ? "Destock project auto" : GetMethodDescription(matchedCaseName);
                feedbackBarStock.Status = FeedbackBarStockStatus.Ok;

                // testReassign takes precedence, so when both flags are set only the reassignment
                // runs; the cast passes null when the stock line is not a booking.
                if (testReassign)
                {
                    // Check potential booking reassignation
                    ReassignContractOrProject(stockInfoFound as IBooking, feedbackBarStock, 1);
                }
                else if (testUnbook)
                {
                    // The extra unbook runs only when the feedback has a nesting tracking number
                    // that differs from its tracking number; if either test fails, no other
                    // booking is touched.
                    if (!string.IsNullOrWhiteSpace(feedbackBarStock.NestingTrackingNumber))
                    {
                        if (feedbackBarStock.NestingTrackingNumber != feedbackBarStock.TrackingNumber)
                        {
                            ICollection<IBooking> bookingListFound = GetBookingsByCompany(feedbackBarStock);
                            if (bookingListFound != null && bookingListFound.Count > 0)
                            {
                                Log.WriteLog(LogEventType.Header, "BOOKING UNCONSUMED FROM EXCEED DESTOCK => ", "", "");

                                // The match uses the stock line's article but the feedback's
                                // length, and only the first matching company booking is unbooked,
                                // by the same quantity as the destock.
                                IBooking bookingToUnbookFound = bookingListFound.FirstOrDefault(bel => bel.StockArticleId == stockInfoFound.StockArticleId && bel.Length == feedbackBarStock.Length);
                                if (bookingToUnbookFound != null)
                                {
                                    Log.WriteLog(LogEventType.Data, $"booking found : {bookingToUnbookFound.Id} - {bookingToUnbookFound.Tracking.Number}", "", "");

                                    bool differentNesting = bookingToUnbookFound.NestingId.ToInt32(0) != feedbackBarStock.NestingId.ToInt32(0);

                                    bookingService.Value.Unbook(destockDto.Quantity, BookingMapper.ToDto(bookingToUnbookFound), differentNesting);
                                }
                            }
                        }
                    }
                }

                // Remnants are handled after the stock line and booking quantities have been
                // updated, using the newly created movement.
                ManageRemnants(stockMovementList, feedbackBarStock, stockMovement);

                // Project operations are built from a one-movement list holding only this destock,
                // using paramPreAssembly; Projects are attached and export considered only when a
                // project list comes back.
                if (stockMovementDto != null)
                {
                    // Création des opérations
                    IList<IStockMovementProjectDto> projectList = CreateStockMovementProjectFromNesting(new StockMovementList(new List<StockMovement>() { stockMovement }), paramPreAssembly);

                    if (projectList != null)
                    {
                        stockMovementDto.Projects = new List<StockMovementProjectDto>();
                        foreach (var item in projectList)
                        {
                            stockMovementDto.Projects.Add(item as StockMovementProjectDto);
                        }

                        // Export goes through the company's stock JSON export parameters and
                        // happens only when the integration is enabled for the movement's company.
                        if (IsPniIntegrationEnabled(stockMovementDto.CompanyId))
                        {
                            exportDataService.Value.ExportStockOutputMovement(GetExportParamDto(stockMovementDto.CompanyId), stockMovementDto);
                        }

                        stockMovementDto = null;
                    }
                }

                // The result is true whenever a movement was created, whatever happened with
                // reassignment, remnants, projects or export.
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <inheritdoc cref="IJsonWSClient"/>
        protected IStockJsonExportParamDto GetExportParamDto(int cpyId)
         => baseInfoService.Value.GetStockJsonExportParam(cpyId);

        /// <summary>
        /// Removes the milliseconds of the movement date and rejects a date in the future.
        /// </summary>
        /// <param name="stockMovement">The stock movement.</param>
        private void CheckMovementDateTime(IStockMovement stockMovement, ref MovementCheckScope a)
        {
            // Milliseconds are removed before the comparison, so the stored date has whole
            // seconds; the check is against local DateTime.Now.
            stockMovement.MvtDateTime = stockMovement.MvtDateTime.RemoveMs();
            if (stockMovement.MvtDateTime > DateTime.Now)
            {
                throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.DataIntegrityIssues
                                                                             , String.Format("{0}{1}{2}"
                                                                                               , "\""
                                                                                               , Environment.NewLine
                                                                                               , stockMovement.MvtDateTime));
            }
        }

        /// <summary>
        /// Vérification de la quantité.
        /// </summary>
        /// <param name="stockMovement">Le stockMovement.</param>
        private void CheckQuantity(IStockMovement stockMovement, ref MovementCheckScope a)
        {
            // A negative quantity is always rejected, and zero is accepted only for inventory
            // movements; for example, a quantity of 0 with Automatic origin throws, while 0 with
            // Inventory origin passes.
            if (stockMovement.Quantity < 0)
            {
                throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.DataIntegrityIssues
                                                                             , String.Format("aurys.stock.stockMovement.msg1{0}"
                                                                                               , stockMovement.Quantity));
            }

            if (stockMovement.Quantity == 0)
            {
                if (stockMovement.MvtOrigin != StockMovementOrigin.Inventory)
                {
                    throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.DataIntegrityIssues
                                                                                 , String.Format("aurys.stock.stockMovement.msg3{0}"
                                                                                                   , stockMovement.MvtOrigin));
                }
            }
        }

        /// <summary>
        /// Verification des informations de stockage (Localisation).
        /// </summary>
        /// <param name="stockMovement">Le stockMovement.</param>
        private void CheckLocation(IStockMovement stockMovement, ref MovementCheckScope a, ref MovementCheckData b)
        {
            ILocationDto matchingLocationFinded = null;
            // A positive LocationId takes precedence; otherwise Location.Id is used, so Location
            // must be set when LocationId is 0 or less.
            int locationId = stockMovement.LocationId > 0 ? stockMovement.LocationId : stockMovement.Location.Id;
            // A null dictionary and an unknown id both lead to the error below; on a match, the
            // storage id, the location id and the Location object are all taken from the
            // dictionary entry.
            if (b.locationDictionary?.TryGetValue(locationId, out matchingLocationFinded) == true)
            {
                stockMovement.LocationId = matchingLocationFinded.Id;

                if (stockMovement.StorageId != matchingLocationFinded.StorageId)
                {
                    stockMovement.StorageId = matchingLocationFinded.StorageId;
                }

                stockMovement.Location = LocationMapper.ToPoco.LocationDto(matchingLocationFinded);
            }
            else
            {
                throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.DataIntegrityIssues, String.Format("{0}{1}", "stock.location.nonExist".Translate(), locationId));
            }
        }

        private void ComputeWeights(ref MovementCheckScope a, ref MovementCheckData b)
        {
            // Unit weights are fetched only when there are movements to weigh; otherwise the
            // collection stays null when it is passed to GetStockArticleWeightDto.
            List<IStockArticleWeightDto> stockArticleWeightDtoCollection = null;
            if (b.stmForWeight.Any())
            {
                // Récupération des poids unitaires des articles
                stockArticleWeightDtoCollection = StockArticleWeightMapper.ToDto.StockMovementList(b.stmForWeight);
                stockManagementService.Value.GetStockArticlesUnitaryWeight(stockArticleWeightDtoCollection);
            }

            foreach (IStockMovement stockMovement in a.stockMovements)
            {
                if (stockMovement.Quantity != 0)
                {
                    // For a plate offcut the weight is quantity times the offcut's unit weight,
                    // rounded to two decimals; for example, 3 × 12.5 gives 37.5.
                    if (stockMovement.PlateOffcut != null)
                    {
                        stockMovement.Weight = Math.Round(stockMovement.Quantity * stockMovement.PlateOffcut.Weight.Value, 2);
                    }
                    else
                    {
                        // A missing unit weight ends as weight 0, which the check below rejects; a
                        // weight that rounds to 0, such as 0.004, is rejected the same way.
                        IStockArticleWeightDto result = StockArticleWeightMapper.ToDto.GetStockArticleWeightDto(stockArticleWeightDtoCollection, stockMovement);
                        double? unitaryWeight = result == null ? (double?)null : result.UnitaryWeight;
                        double? weightCalcul = unitaryWeight == null ? (double?)null : (stockMovement.Quantity * unitaryWeight.GetValueOrDefault(0));
                        stockMovement.Weight = Math.Round(weightCalcul.GetValueOrDefault(0), 2);
                    }

                    if (stockMovement.Weight == 0)
                    {
                        throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.DataIntegrityIssues
                                                                                     , String.Format("aurys.stock.stockMovement.msgstockMovement.msg5 {0} {1} {2} {3}"
                                                                                                       , stockMovement.Quantity
                                                                                                       , stockMovement.Id
                                                                                                       , stockMovement.StockArticleId
                                                                                                       , stockMovement.Length));
                    }
                }
                else
                {
                    // Only zero-quantity movements skip the weight rule, and they always get
                    // weight 0.
                    stockMovement.Weight = 0;
                }
            }
        }

        private void ComputePrices(ref MovementCheckScope a, ref MovementCheckData b)
        {
            // countPercent only acts as a flag here; it is 1 when valuation is disabled, which
            // sends the code to the else branch.
            int countPercent = 0;
            if (!b.isValuationEnabled)
            {
                countPercent = 1;
            }

            // With PMP, prices are set only when computePMP is true. They go to every destock and
            // to inputs that have no price, each taking the price of the first PMP movement with
            // the same length and article, or 0 if none matches. If GetPMPPOCO returns nothing,
            // those prices are left as they were.
            if (countPercent == 0 && b.stockValuationType == StockValuationType.PMP)
            {
                if (a.computePMP)
                {
                    List<IStockMovement> listStockMovement = a.stockMovements
                                                                                                    .Where(x => x.MvtType == StockMovementType.Destock || (x.MvtType == StockMovementType.Input && x.Price.GetValueOrDefault(0) == 0))
                                                                                                    .ToList();
                    IEnumerable<IStockMovement> stockMovementPmpList = GetPMPPOCO(listStockMovement);

                    if (stockMovementPmpList != null && stockMovementPmpList.Any() == true)
                    {
                        foreach (var item in listStockMovement)
                        {
                            IStockMovement matchingPmpStockMovement = stockMovementPmpList.FirstOrDefault(m => m.Length == item.Length && m.StockArticleId == item.StockArticleId);
                            item.Price = matchingPmpStockMovement?.Price ?? 0;
                            item.IsFixedPrice = false;
                        }
                    }
                }
            }
            else
            {
                // With batch valuation, any movement without a price takes its tracking's
                // BatchPrice; each such movement needs a TrackingId that is present in the
                // dictionary, or the indexer throws.
                if (b.isValuationEnabled && b.stockValuationType == StockValuationType.Batch)
                {
                    IDictionary<int, ITrackingDto> trackingDtoList = trackingService.Value.GetTrackingsByIdsAsDictionary(b.trkIds);

                    foreach (var item in a.stockMovements)
                    {
                        if (item.Price.GetValueOrDefault(0) == 0)
                        {
                            item.Price = trackingDtoList[item.TrackingId.Value].BatchPrice;
                        }
                    }
                }
                else
                {
                    // When valuation is disabled, or enabled with a type other than PMP or Batch,
                    // every price is cleared and no movement is treated as fixed price.
                    a.stockMovements.ForEach(x =>
                    {
                        x.Price = null;
                        x.IsFixedPrice = false;
                    });
                }
            }

            // After pricing, any positive input still priced 0 or null is rejected; for example, a
            // PMP input with no matching PMP movement gets 0 above and fails here.
            if (b.isValuationEnabled && b.hasInput)
            {
                foreach (IStockMovement stockMovement in a.stockMovements)
                {
                    if (stockMovement.MvtType == StockMovementType.Input)
                    {
                        if (stockMovement.Quantity > 0)
                        {
                            if (stockMovement.Price.GetValueOrDefault(0) == 0)
                            {
                                throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.DataIntegrityIssues
                                                                                             , "aurys.stock.stockMovement.msg4");
                            }
                        }
                    }
                }
            }
        }
    }
}
