/*
 * Turns the leftover of one consumed bar or plate into stock entry movements, and updates the
 * nesting stock rows that refer to the plate offcuts involved. ManageRemnants first picks scrap
 * sizes from the feedback record, then builds candidate remnants according to the nesting type. It
 * filters each candidate by the size increment and by reusability, then creates an entry movement
 * that copies company, quantity, date, article and tracking from the output movement. Each created
 * movement is appended to the caller's list. When a movement refers to a plate offcut, bookings
 * are created for that offcut's nesting stock rows, the rows are saved together, and offcut
 * quantities and nesting change types are updated afterwards.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Logic.Configuration;
using Jalvavel.Logic.Mappers.Stock;
using Jalvavel.Logic.Objects.Feedback;
using Jalvavel.Logic.Objects.Nesting;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Services.Base;
using ZalneBex.Base;
using ZalneBex.Nesting;
using ZalneBex.Stock;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Logic.Services.Stock {

    /// <summary>
    /// Stock Movement Service Class
    /// </summary>
    internal partial class StockMovementService : ServiceBase, IStockMovementService {

        /// <summary>
        /// Returns nothing: results go into stockMovementList and through the injected services. It
        /// also reads the stockScrapSizeIncrement field, which drives rounding and filtering.
        /// </summary>
        private void ManageRemnants(StockMovementList stockMovementList, IFeedbackBarStock feedbackBarStock, IStockMovement stockOutput) {

            #region Scrap

            #region TestIfFormula
            // The flag is false only when the nesting name contains "Test"; every other name
            // prefers the measured real length.
            var scrapComputedLenghtFirst = false;
            if (feedbackBarStock.NestingName.Contains("Test")) {
            scrapComputedLenghtFirst = false;
            } else {
            scrapComputedLenghtFirst = true;
            }
            #endregion

            #region Test
            // Normal case example: ScrapRealLength null or 0.005 is below 0.01, so
            // ScrapComputedLength 1200 is used; a real length of 850 is used as is. For "Test"
            // names the computed length is always taken.
            var scrapLength = scrapComputedLenghtFirst == false ? feedbackBarStock.ScrapComputedLength ?? 0 : ((feedbackBarStock.ScrapRealLength ?? 0) < 0.01 ? feedbackBarStock.ScrapComputedLength ?? 0 : feedbackBarStock.ScrapRealLength ?? 0);
            // Outside the "Test" case the width is kept only when both the chosen length and
            // ScrapWidth exceed 0.01; otherwise it is 0, which later means a bar remnant with no
            // width. For "Test" names the width comes from ScrapRealLength.
            var scrapWidth = scrapComputedLenghtFirst == false ? feedbackBarStock.ScrapRealLength ?? 0 : (scrapLength > 0.01 && (feedbackBarStock.ScrapWidth ?? 0) > 0.01 ? feedbackBarStock.ScrapWidth ?? 0 : 0);
            #endregion

            // Each entry is (length, width, plate offcut id, reusable). Id null means a plain
            // remnant, and reusable entries bypass every filter below.
            var scrapItemSetting = new List<Tuple<double, double, int?, bool>>();

            // Nesting types other than rectangular or free, without "Test" in the name, add no
            // entries, so the method creates nothing for them.
            if (feedbackBarStock.NestingType == NestingType.Rectangulaire || feedbackBarStock.NestingName.Contains("Test")) {
                // calcule l'utilisation des chutes
                var plateOffCuts = nestingService.Value.GetPlateOffcutsForBarId(feedbackBarStock.BarId);

                // In this branch every offcut of the bar gets the same overall scrap length with
                // width 0. The leftover is re-injected as a plain remnant only when the bar has no
                // offcuts.
                if (plateOffCuts != null && plateOffCuts.Any()) {
                    foreach (var plateOffCut in plateOffCuts) {
                        // Reusable is true only when the offcut's Reusable count is positive.
                        scrapItemSetting.Add(new Tuple<double, double, int?, bool>(scrapLength, 0, plateOffCut.Id, plateOffCut.Reusable > 0));
                    }
                    // fin de la boucle chute utilisée, pas de reste car le reste sera pris sur la chute initiale
                }
                else if (scrapLength > 0) {
                    // next remnant re-inject in stock
                    // initial remnant re-injection in stock
                    scrapItemSetting.Add(new Tuple<double, double, int?, bool>(scrapLength, scrapWidth, null, false));
                }
            } else if (feedbackBarStock.NestingType == NestingType.Libre) {
                // calcule l'utilisation des chutes
                var plateOffCuts = nestingService.Value.GetPlateOffcutsForBarId(feedbackBarStock.BarId);
                // Free nesting uses each offcut's own length and width, and adds nothing when the
                // bar has no offcuts.
                if (plateOffCuts != null) {
                    if (plateOffCuts.Any()) {
                        // le calcul des chutes est inversé par rapport à rectangulaire pour le rangement en stock
                        // il faut que la chute utilisée soit l'opposée du calcul d'optimisation
                        var uniquePlateOffCuts = new List<string>();
                        foreach (var pocuts in plateOffCuts) {
                            // The lookup and the list both use trimmed names, so offcuts whose
                            // names differ only by surrounding spaces are added once.
                            var indexPocuts = uniquePlateOffCuts.IndexOf(pocuts.Name.Trim());
                            if (indexPocuts < 0) {
                                uniquePlateOffCuts.Add(pocuts.Name.Trim());
                                // Only the first offcut seen under a given trimmed name
                                // contributes its id, size and reusable flag.
                                scrapItemSetting.Add(new Tuple<double, double, int?, bool>(pocuts.Length, pocuts.Width, pocuts.Id, pocuts.Reusable > 0));
                            }
                        }
                        // fin de la boucle chute utilisée, pas de reste car le reste sera pris sur la chute initiale
                    }
                }
            }

            // An empty list ends the method without creating any movement.
            if (scrapItemSetting.Any()) {
                foreach (var scrapItem in scrapItemSetting) {

                    var scrapScrapLength = scrapItem.Item1;
                    var scrapScrapWidth = scrapItem.Item2;
                    var scrapPlateOffcutId = scrapItem.Item3;
                    var scrapReuse = scrapItem.Item4;

                    // keep reusable scrap length increment on computed scap length
                    var noScrapSizeIncrement = feedbackBarStock.NestingType == NestingType.Libre && scrapPlateOffcutId > 0;
                    if (stockScrapSizeIncrement > 0 && !noScrapSizeIncrement) {
                        // Rounds down to a multiple of the increment, e.g. increment 50 and length
                        // 1234 gives 1234 - 34 = 1200. A zero width stays untouched.
                        scrapScrapLength = scrapScrapLength - (scrapScrapLength % stockScrapSizeIncrement);
                        if (scrapScrapWidth > 0) {
                            scrapScrapWidth = scrapScrapWidth - (scrapScrapWidth % stockScrapSizeIncrement);
                        }
                    }

                    // if not reusable restock then skip
                    if (!scrapReuse) {
                        // With no increment (0) nothing is dropped here. Otherwise a non-reusable
                        // remnant is dropped when the increment is negative, when sizes are kept
                        // exact, or when a rounded side is shorter than one increment (e.g.
                        // increment 50, length 40).
                        if (stockScrapSizeIncrement != 0 && (stockScrapSizeIncrement <= 0 || noScrapSizeIncrement || scrapScrapLength < stockScrapSizeIncrement || scrapScrapWidth > 0 && scrapScrapWidth < stockScrapSizeIncrement)) {
                            continue;
                        }

                    }

                    // reusable chute check
                    if (!scrapReuse && !baseInfoService.Value.IsReusable(stockOutput.CompanyId, stockOutput.StockArticle.Profile.Id, scrapScrapLength, scrapScrapWidth, stockOutput.Length)) {
                        // Non-reusable remnants that passed the size test still need the base info
                        // rule for this company, profile id, sizes and output length.
                        continue;
                    }

                    // The new movement is an entry of optimisation origin, with the same quantity
                    // and date as the output it comes from.
                    IStockMovementDto scrapStock = new StockMovementDto();
                    scrapStock.CompanyId = stockOutput.CompanyId;
                    scrapStock.Quantity = stockOutput.Quantity;
                    scrapStock.MvtDateTime = stockOutput.MvtDateTime;
                    scrapStock.MvtType = ZalneBex.Enums.Stock.StockMovementType.Entree;
                    scrapStock.MvtOrigin = ZalneBex.Enums.Stock.StockMovementOrigin.Optimisation;

                    // nesting stock length and width
                    scrapStock.Length = scrapScrapLength;
                    // Negative widths are stored as 0, like bar remnants.
                    if (scrapScrapWidth > 0) {
                        scrapStock.Width = scrapScrapWidth;
                    } else {
                        scrapStock.Width = 0;
                    }

                    // ajout info chute en stock
                    if (scrapPlateOffcutId > 0) {
                        // Only free-nesting offcuts are linked to their plate offcut on the
                        // movement, although the weight below is taken for any positive offcut id.
                        if (noScrapSizeIncrement) {
                            scrapStock.PlateOffcut = new PlateOffcutDto { Id = (int)scrapPlateOffcutId };
                        }
                        // Weight is quantity times the offcut's unit weight; a null unit weight
                        // gives a null total.
                        scrapStock.Weight = scrapStock.Quantity * nestingService.Value.GetPlateOffcutWeight(scrapPlateOffcutId) ?? null;
                    } else {
                        scrapStock.Weight = 0;
                    }

                    int storageId = stockOutput.StorageId;
                    int locationId = stockOutput.LocationId;

                    // The feedback's scrap storage and location replace the output's only when
                    // both ids are positive, so storage and location never come from different
                    // sources.
                    if (feedbackBarStock.ScrapStorageId > 0 && feedbackBarStock.ScrapLocationId > 0) {
                        storageId = feedbackBarStock.ScrapStorageId;
                        locationId = feedbackBarStock.ScrapLocationId;
                    }

                    scrapStock.Storage = new StorageDto() { Id = storageId };
                    scrapStock.Location = new LocationDto() { Id = locationId, StorageId = storageId };

                    // The movement gets a mapped clone of the output's article, and its article id
                    // is taken from that mapped DTO.
                    scrapStock.StockArticle = Jalvavel.Logic.Mappers.Stock.StockArticleMapper.ToDto.StockArticle(stockOutput.StockArticle.Clone() as IStockArticle);
                    scrapStock.StockArticleId = scrapStock.StockArticle.Id;

                    // Links the remnant entry back to the output movement it was cut from.
                    scrapStock.OriginId = stockOutput.Id;


                    #region tracking

                    // if piece restock, a new specific tracing creation is needed.
                    if (SpConfiguration.Value.GetCompanyConfiguration(stockOutput.CompanyId).ScrapNewTracking) {
                        // The new tracking is prepared from the output's tracking id and number
                        // and a POCO copy of the movement.
                        var (trackingScrap, trackingOriginScrap) = trackingService.Value.PrepareNewTrackingForScrapReintegration(stockOutput.Tracking.Id, stockOutput.Tracking.Number, Jalvavel.Logic.Mappers.Stock.StockMovementMapper.ToPoco.StockMovementDto(scrapStock));
                        trackingService.Value.CreateTrackingsPOCO(stockOutput.CompanyId, new List<ITracking>() { trackingScrap });
                        // The id is read only after CreateTrackingsPOCO, and the origin record is
                        // created last so it can point to the new tracking.
                        scrapStock.Tracking = new TrackingDto() { Id = trackingScrap.Id };
                        trackingOriginScrap.TrackingId = trackingScrap.Id;
                        trackingService.Value.CreateTrackingOriginPOCO(trackingOriginScrap);

                    } else if (stockOutput.TrackingId != null && stockOutput.TrackingId > 0) {
                        // Without new tracking the entry reuses the output's tracking only when
                        // its id is positive; otherwise Tracking is left as created.
                        scrapStock.Tracking = new TrackingDto() { Id = (int)stockOutput.TrackingId };
                    }

                    #endregion

                    // The booking and nesting stock steps below are skipped when creation returns
                    // null.
                    scrapStock = CreateStockMovement(scrapStock, true, true);

                    if (scrapStock != null) {
                        // The caller's list receives the POCO form of the created movement, not
                        // the DTO.
                        stockMovementList.Add(Jalvavel.Logic.Mappers.Stock.StockMovementMapper.ToPoco.StockMovementDto(scrapStock) as Jalvavel.Logic.Objects.Stock.StockMovement);
                    }

                    // manage nesting stock (neststk) of plateoffcut 
                    if (scrapStock != null && scrapPlateOffcutId != null && scrapPlateOffcutId != 0) {
                        var rempnantNests = nestingService.Value.GetNestingStocksByPlateOffcutPOCO((int)scrapPlateOffcutId);
                        if (rempnantNests != null && rempnantNests.Any()) {
                            // When management is with warehouse, the bar's contract id is copied
                            // below; in every other case, including a missing configuration, the
                            // project id is copied.
                            var stockLevelManagement = SpConfiguration.Value?.GetCompanyConfiguration(scrapStock.CompanyId)?.LevelManagement;
                            var add = stockLevelManagement == StockLevelManagement.ManagementWithWarehouse;

                            var nestingIds = rempnantNests.Select(nst => nst.NestingId).ToHashSet();
                            // Bars are fetched once for all nestings and searched per row; a null
                            // result becomes an empty list, so bar can be null and copy null ids.
                            var bars = nestingService.Value.GetNestingBarsByNesIdsPOCO(nestingIds, true) ?? new List<Objects.Nesting.INestBar>();
                            var changedNestingIds = new HashSet<int>();

                            // Remaining quantity of the new movement. A row is booked with a
                            // quantity only when it equals this value, and it is then reduced to
                            // 0, so at most one later row can also match when quantities were
                            // zero.
                            var restQty = scrapStock.Quantity;

                            var listNestingStockForSave = new List<INeststk>();
                            var recomputePlateOffcutQuantitiesFor = new List<int>();
                            foreach (var ns in rempnantNests) {
                                // Template booking with zero size and quantity; each branch below
                                // fills size and quantity. Location, storage and tracking come
                                // from the created movement.
                                var scrapBooking = new BookingDto() {
                                    CompanyId = stockOutput.CompanyId,
                                    ProjectId = ns.ProjectId,
                                    ContractId = ns.ContractId,
                                    Length = 0,
                                    Width = 0,
                                    Quantity = 0,
                                    BookingDateTime = scrapStock.MvtDateTime,
                                    Location = new LocationDto() { Id = scrapStock.Location.Id, StorageId = scrapStock.Storage.Id },
                                    Tracking = new TrackingDto() { Id = scrapStock.Tracking.Id.ToInt32() },
                                    NestingId = ns.NestingId,
                                    StockArticleId = scrapStock.StockArticleId,
                                    StockArticle = scrapStock.StockArticle,
                                    Status = ZalneBex.Enums.Stock.BookingStatus.Booking
                                };

                                if (noScrapSizeIncrement) {
                                    scrapBooking.PlateOffcut = new PlateOffcutDto { Id = (int)scrapPlateOffcutId };
                                }

                                // Free-nesting offcut: the row keeps its own size, quantity and
                                // plate offcut link and points to the new booking. It does not
                                // reduce restQty, queue an offcut decrement or mark its nesting as
                                // changed.
                                if (noScrapSizeIncrement) {
                                    scrapBooking.Length = ns.Length ?? 0;
                                    scrapBooking.Width = ns.Width ?? 0;

                                    scrapBooking.Quantity = ns.Quantity.ToDouble();
                                    var newScraps = bookingService.Value.CreateBookings(new List<IBookingSaveDto> { BookingMapper.ToSaveDto(scrapBooking) });
                                    var newScrap = newScraps?.FirstOrDefault();

                                    ns.StockType = StockType.Scrap;
                                    ns.ImportFlag = ZalneBex.Enums.Nesting.NestingStockImportOrigin.AutoRemnant;
                                    ns.OriginId = $"{newScrap.Id}";

                                    listNestingStockForSave.Add(ns);

                                    continue;
                                }

                                // common part
                                var bar = bars.FirstOrDefault(nestBar => ns.NestingId == nestBar.NestingId);

                                if (add) {
                                    scrapBooking.ContractId = bar?.ContractId;
                                    ns.ContractId = bar?.ContractId;
                                } else {
                                    scrapBooking.ProjectId = bar?.ProjectId;
                                    ns.ProjectId = bar?.ProjectId;
                                }

                                // Exact size match with the remnant. The row is booked and saved
                                // only when its quantity equals restQty; e.g. restQty 2 and row
                                // quantity 1 skips the row entirely, leaving it unsaved.
                                if ((ns.Length ?? 0) == scrapStock.Length && (ns.Width ?? 0) == scrapStock.Width) {
                                    scrapBooking.Length = ns.Length ?? 0;
                                    scrapBooking.Width = ns.Width ?? 0;

                                    if (restQty != ns.Quantity) {
                                        continue;
                                    }

                                    scrapBooking.Quantity = ns.Quantity.ToDouble();
                                    restQty -= ns.Quantity.ToDouble();

                                    var newScraps1 = bookingService.Value.CreateBookings(new List<IBookingSaveDto> { BookingMapper.ToSaveDto(scrapBooking) });
                                    var newScrap1 = newScraps1?.FirstOrDefault();

                                    ns.StockType = StockType.Scrap;
                                    // The row now points to the booking and loses its offcut link;
                                    // the old offcut is queued so its quantity is decremented
                                    // after saving.
                                    ns.OriginId = $"{newScrap1.Id}";

                                    if (ns.PlateOffcutId.HasValue) {
                                        recomputePlateOffcutQuantitiesFor.Add(ns.PlateOffcutId.Value);
                                    }
                                    ns.PlateOffcutId = null;

                                    listNestingStockForSave.Add(ns);

                                    continue;
                                }

                                // Size differs: the booking uses the remnant's size converted to
                                // integers. Its quantity stays 0 unless the row quantity equals
                                // restQty, e.g. restQty 3 and row quantity 1 books 0.
                                scrapBooking.Length = scrapStock.Length.ToInt32();
                                scrapBooking.Width = scrapStock.Width.ToInt32();

                                if (restQty == ns.Quantity) {
                                    scrapBooking.Quantity = ns.Quantity.ToDouble();
                                    restQty -= ns.Quantity.ToDouble();
                                }

                                var newScraps2 = bookingService.Value.CreateBookings(new List<IBookingSaveDto> { BookingMapper.ToSaveDto(scrapBooking) });
                                var newScrap2 = newScraps2?.FirstOrDefault();

                                // The original row is kept, locked as added remnant, with no
                                // origin and no offcut link.
                                ns.LockFlag = ZalneBex.Enums.Nesting.NestingStockLock.AddedRemnantNest;

                                ns.StockType = StockType.Scrap;
                                ns.OriginId = null;

                                if (ns.PlateOffcutId.HasValue) {
                                    recomputePlateOffcutQuantitiesFor.Add(ns.PlateOffcutId.Value);
                                }
                                ns.PlateOffcutId = null;

                                listNestingStockForSave.Add(ns);

                                // A copy with Id reset to 0 carries the booking's size and
                                // quantity and points to the booking, so the nesting holds both
                                // the old row and a row for the remnant.
                                var plateOffcutNestingStock = (INeststk)ns.Clone();
                                plateOffcutNestingStock.Id = 0;

                                plateOffcutNestingStock.Length = scrapBooking.Length;
                                plateOffcutNestingStock.Width = scrapBooking.Width;

                                plateOffcutNestingStock.Quantity = scrapBooking.Quantity.ToInt32();

                                plateOffcutNestingStock.StockType = StockType.Scrap;
                                plateOffcutNestingStock.PlateOffcutId = null;

                                plateOffcutNestingStock.OriginId = $"{newScrap2.Id}";
                                plateOffcutNestingStock.LockFlag = ZalneBex.Enums.Nesting.NestingStockLock.AdditionnedPlateOffcutNest;

                                listNestingStockForSave.Add(plateOffcutNestingStock);

                                // Only this differing-size branch marks its nesting for the
                                // change-type update below.
                                changedNestingIds.Add(ns.NestingId);
                            }

                            // All rewritten rows and copies of this remnant are saved in one call,
                            // before the offcut quantities change.
                            nestingStockService.Value.SaveNestingStockListPOCO(listNestingStockForSave);

                            // One decrement per queued entry; an offcut queued by several rows is
                            // decremented several times.
                            foreach (int poId in recomputePlateOffcutQuantitiesFor) {
                                nestingService.Value.DecrementPlateOffcutQuantities(poId);
                            }

                            // Runs even when no nesting was marked, with an empty set.
                            nestingStockService.Value.SetNestingsStockChangeTypeFromNeststk(changedNestingIds);
                        }
                    }
                }
            }
            #endregion
        }
    }
}
