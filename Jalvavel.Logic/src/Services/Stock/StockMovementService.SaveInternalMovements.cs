/*
 * Records internal stock transfers between locations. Every request is validated first, and the
 * stock articles, locations, trackings and plate offcuts it refers to are loaded in bulk. Then,
 * inside one transaction scope, each request gets an Exit movement at its current location and a
 * linked Entree movement at its destination. When the source holds booked stock and the request
 * does not set OnlyMoveNonbooked, bookings and their nesting stock are moved or split to the
 * destination. At the end, movement prices may be recalculated with PMP, and the scope is
 * completed only if nothing threw.
 */
using Newtonsoft.Json;
using ValvoNia.Base.Extensions;
using Jalvavel.Logic.Mappers.Stock;
using Jalvavel.Logic.Objects.Exceptions;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Services.Analysis;
using Jalvavel.Logic.Services.Base;
using Jalvavel.Logic.Services.Nesting;
using ZalneBex.Base;
using ZalneBex.Enums;
using ZalneBex.Enums.Stock;
using ZalneBex.Nesting;
using ZalneBex.Stock;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Transactions;

namespace Jalvavel.Logic.Services.Stock
{
    internal partial class StockMovementService : ServiceBase, IStockMovementService
    {
        /// <summary>
        /// Returns true whenever no exception escapes; any failure is reported by throwing. An
        /// empty list passes validation, loads nothing, creates no movements and still completes
        /// the transaction.
        /// </summary>
        public bool SaveInternalMovements(List<IStockInternalMovementDto> internalMovements)
        {
            // Sanado de datos
            HashSet<int> stockArticleIds = new HashSet<int>();
            // The sets remove duplicate ids, so each referenced entity is fetched once per batch
            // however many requests share it.
            HashSet<int> locationIds = new HashSet<int>();
            HashSet<int> trackingIds = new HashSet<int>();
            HashSet<int> plateOffcutIds = new HashSet<int>();

            // Validation runs over the whole batch before any database read, so one bad request
            // rejects the batch before any movement is written.
            foreach (IStockInternalMovementDto inernalMovement in internalMovements)
            {
                // Compared with the local clock from DateTime.Now; a timestamp even slightly in
                // the future is rejected.
                if (inernalMovement.Datetime > DateTime.Now)
                {
                    throw GetBusinessErrorLogicException(ZalneBex.Enums.BusinessErrorMessageEnum.INVALID_DATE, string.Format(Constant.STOCK_INTERNAL_MOVEMENT_DATE_GREATER_THAN_NOW_ERROR_MESSAGE, Constant.ALIAS_STOCKMOVEMENT_DATETIME, inernalMovement.Datetime));
                }

                if (inernalMovement.StockArticleId <= 0)
                {
                    throw new LogicException(ErrorCode.INVALID_PARAMETERS, null, Constant.ALIAS_STOCKMOVEMENT_STOCKARTICLEID);
                }

                if (inernalMovement.CurrentLocationId <= 0)
                {
                    throw new LogicException(ErrorCode.INVALID_PARAMETERS, null, Constant.ALIAS_STOCKMOVEMENT_CURRENTLOCATIONID);
                }

                if (inernalMovement.DestinationLocationId <= 0)
                {
                    throw new LogicException(ErrorCode.INVALID_PARAMETERS, null, Constant.ALIAS_STOCKMOVEMENT_DESTINATIONLOCATIONID);
                }

                // Moving stock onto the location it already occupies is rejected, because it would
                // produce an Exit and an Entree at the same place.
                if (inernalMovement.DestinationLocationId == inernalMovement.CurrentLocationId)
                {
                    throw GetBusinessErrorLogicException(ZalneBex.Enums.BusinessErrorMessageEnum.INVALID_DATE, string.Format(Constant.PROPERTY_NOT_DIFFERENT_FROM_OTHER_ERROR_MESSAGE, Constant.ALIAS_STOCKMOVEMENT_DESTINATIONLOCATIONID, Constant.ALIAS_STOCKMOVEMENT_CURRENTLOCATIONID, inernalMovement.CurrentLocationId));
                }


                // Every request must carry a tracking; its Number is later used to filter the
                // source stock levels.
                if (inernalMovement.TrackingId <= 0)
                {
                    throw new LogicException(ErrorCode.INVALID_PARAMETERS, null, Constant.ALIAS_STOCKMOVEMENT_TRACKINGID);
                }

                // PlateOffcutId is nullable, and a lifted comparison with null is false, so null,
                // zero and negative ids are all left out; such a request is handled as a movement
                // without an offcut.
                if (inernalMovement.PlateOffcutId > 0)
                {
                    plateOffcutIds.Add(inernalMovement.PlateOffcutId.Value);
                }

                // Validation has already ensured every request adds a positive article, two
                // locations and a tracking, so for a non-empty batch the first three lookups below
                // always run.
                stockArticleIds.Add(inernalMovement.StockArticleId);
                locationIds.Add(inernalMovement.CurrentLocationId);
                locationIds.Add(inernalMovement.DestinationLocationId);
                trackingIds.Add(inernalMovement.TrackingId);
            }


            // Sanado de BBDD
            Dictionary<int, IStockArticleDto> stockArticlesDictionary = null;
            // Each dictionary is filled only when its id set is non-empty. The offcut dictionary
            // stays null unless some request has a positive PlateOffcutId, and it is read only
            // when isNOOFFCUTMovement is true, which needs that same condition.
            if (stockArticleIds.Any())
            {
                stockArticlesDictionary = stockManagementService.Value.GetStockArticlesByIdsAsDictionary(stockArticleIds, StockArticleExpandMode.None, ZalneBex.Enums.Base.ProductExpandMode.None);
            }

            Dictionary<int, ILocationDto> locationDictionary = null;
            if (locationIds.Any())
            {
                locationDictionary = baseInfoService.Value.GetLocationByIdsDictionary(locationIds, false);
            }

            Dictionary<int, ITrackingDto> trackingsDictionary = null;
            if (trackingIds.Any())
            {
                trackingsDictionary = trackingService.Value.GetTrackingsByIdsAsDictionary(trackingIds);
            }


            Dictionary<int, IPlateOffcutDto> plateOffcutDictionary = null;
            if (plateOffcutIds.Any())
            {
                plateOffcutDictionary = nestingService.Value.GetPlateOffcutsByIdsDictionary(plateOffcutIds);
            }



            // PROCESO MOVIMIENTOS INTERNS
            using (TransactionScope tScope = new TransactionScope())
            {
                // Collects every created movement, Exit and Entree alike, for the price update at
                // the end of the transaction.
                List<IStockMovementDto> stockMovements = new List<IStockMovementDto>();
                foreach (IStockInternalMovementDto internalMovement in internalMovements)
                {
                    // True exactly when the request carries a positive PlateOffcutId; this drives
                    // offcut lookup, weight and the stock-level filter below.
                    bool isNOOFFCUTMovement = (internalMovement.PlateOffcutId ?? 0) > 0;
                    // The Exit half of the transfer. Its Quantity is the requested
                    // DestinationQuantity. Weight stays null unless an offcut supplies it below.
                    StockMovementDto outputMovement = new StockMovementDto
                    {
                        CompanyId = internalMovement.CompanyId,
                        MvtDateTime = internalMovement.Datetime,
                        MvtType = ZalneBex.Enums.Stock.StockMovementType.Exit,
                        MvtOrigin = ZalneBex.Enums.Stock.StockMovementOrigin.Internal,
                        Length = internalMovement.Length,
                        Width = internalMovement.Width,
                        Quantity = internalMovement.DestinationQuantity,
                        OriginId = null,
                        StockArticleId = internalMovement.StockArticleId,
                        Weight = null
                    };
                    StockMovementDto inputMovement;

                    IStockArticleDto stockArticle;
                    // An id that passed validation but does not exist in storage surfaces here as
                    // EntityIdNotExist.
                    if (stockArticlesDictionary.TryGetValue(internalMovement.StockArticleId, out stockArticle))
                    {
                        outputMovement.StockArticle = stockArticle as StockArticleDto;
                    }
                    else
                    {
                        throw GetBusinessErrorLogicException(ZalneBex.Enums.BusinessErrorMessageEnum.EntityIdNotExist, string.Format(Constant.INTERNAL_MOVEMENT_ERROR_ENTITY_DONT_FIND, Constant.ALIAS_STOCKMOVEMENT_STOCKARTICLEID, internalMovement.StockArticleId));
                    }

                    ILocationDto location;
                    if (locationDictionary.TryGetValue(internalMovement.CurrentLocationId, out location))
                    {
                        outputMovement.Location = location as LocationDto;
                        // Storage is copied from the location because the stock-level filter below
                        // reads Storage.Id from the movement.
                        outputMovement.Storage = location.Storage;
                    }
                    else
                    {
                        throw GetBusinessErrorLogicException(ZalneBex.Enums.BusinessErrorMessageEnum.EntityIdNotExist, string.Format(Constant.INTERNAL_MOVEMENT_ERROR_ENTITY_DONT_FIND, Constant.ALIAS_STOCKMOVEMENT_CURRENTLOCATIONID, internalMovement.CurrentLocationId));
                    }

                    ITrackingDto tracking;
                    if (trackingsDictionary.TryGetValue(internalMovement.TrackingId, out tracking))
                    {
                        outputMovement.Tracking = tracking as TrackingDto;
                    }
                    else
                    {
                        throw GetBusinessErrorLogicException(ZalneBex.Enums.BusinessErrorMessageEnum.EntityIdNotExist, string.Format(Constant.INTERNAL_MOVEMENT_ERROR_ENTITY_DONT_FIND, Constant.ALIAS_STOCKMOVEMENT_TRACKINGID, internalMovement.TrackingId));
                    }

                    if (isNOOFFCUTMovement)
                    {
                        IPlateOffcutDto plateOffcut;
                        if (plateOffcutDictionary.TryGetValue(internalMovement.PlateOffcutId.Value, out plateOffcut))
                        {
                            outputMovement.PlateOffcut = plateOffcut as PlateOffcutDto;
                            // Weight is the offcut's per-piece weight times the moved quantity,
                            // for example 12.5 × 4 = 50.
                            outputMovement.Weight = plateOffcut.Weight * outputMovement.Quantity;
                        }
                        else
                        {
                            throw GetBusinessErrorLogicException(ZalneBex.Enums.BusinessErrorMessageEnum.EntityIdNotExist, string.Format(Constant.INTERNAL_MOVEMENT_ERROR_ENTITY_DONT_FIND, Constant.ALIAS_STOCKMOVEMENT_PLATEOFFCUTID, internalMovement.PlateOffcutId));
                        }
                    }

                    #region Movimiento negativo
                    // Reads stock levels at the source for the article's profile, material,
                    // treatment and product (-1 when the article has none), restricted to this
                    // tracking number, storage, location and offcut. The read happens before the
                    // Exit movement is created.
                    var stockLevels = this.stockManagementService.Value.GetStockLevels(new ZalneBex.Stock.StockLevelFilterDto
                    {
                        CompanyId = internalMovement.CompanyId,

                        WithProfiles = outputMovement.StockArticle.ProfileId > 0,
                        ProfileCategory = null,
                        ProfileId = outputMovement.StockArticle.ProfileId ?? -1,

                        MaterialId = outputMovement.StockArticle.MaterialId ?? -1,
                        TreatmentId = outputMovement.StockArticle.TreatmentId ?? -1,

                        WithProducts = outputMovement.StockArticle.ProductId > 0,
                        ProductId = outputMovement.StockArticle.ProductId ?? -1,

                        TrackingNumber = outputMovement.Tracking.Number,
                        StorageId = outputMovement.Storage.Id,
                        LocationId = outputMovement.Location.Id,

                        StorageDetail = true,
                        TrackingDetail = true,

                        DateTime = null,
                        Unbooked = false,
                        ProjectManagerDetail = true,
                        DestockPurpose = false,
                        PlateOffcutId = isNOOFFCUTMovement ? outputMovement.PlateOffcut.Id : (int?)null,
                        WithEqualityProfile = false
                    });

                    // stockQuantity takes StockQuantity from the first matching level only, while
                    // bookedQuantity sums BookedQuantity over every match. For example, matching
                    // levels (10 stock, 3 booked) and (10 stock, 2 booked) give stockQuantity 10
                    // and bookedQuantity 5.
                    double stockQuantity = 0;
                    double bookedQuantity = 0;
                    if (stockLevels != null && stockLevels.Any())
                    {
                        var firstLevel = false;
                        foreach (var level in stockLevels)
                        {
                            // A level matches only if its Length and Width are exactly equal, as
                            // doubles, to the movement's and it has a positive LocationId.
                            if (level.Length == outputMovement.Length && level.Width == outputMovement.Width && level.LocationId > 0)
                            {
                                if (!firstLevel)
                                {
                                    stockQuantity = level.StockQuantity;
                                    firstLevel = true;
                                }
                                bookedQuantity += level.BookedQuantity;
                            }
                        }
                    }

                    // The created Exit supplies the Entree's OriginId and Price, so it must exist
                    // before the Entree is built.
                    IStockMovementDto outputMovement_Created = CreateStockMovement(outputMovement);

                    stockMovements.Add(outputMovement_Created);
                    #endregion

                    #region Movimiento positivo
                    // Reset for every request. If creating the Exit returned null, it stays null,
                    // and both the Entree and the booking handling are skipped.
                    inputMovement = null;
                    if (outputMovement_Created != null)
                    {
                        // The Entree mirrors the Exit at the destination and is linked to it
                        // through OriginId. Its weight uses the same offcut-weight-times-quantity
                        // rule, and it is null when there is no offcut.
                        inputMovement = new StockMovementDto
                        {
                            CompanyId = internalMovement.CompanyId,
                            MvtDateTime = internalMovement.Datetime,
                            MvtType = ZalneBex.Enums.Stock.StockMovementType.Entree,
                            MvtOrigin = ZalneBex.Enums.Stock.StockMovementOrigin.Internal,
                            Length = internalMovement.Length,
                            Width = internalMovement.Width,
                            Quantity = internalMovement.DestinationQuantity,
                            OriginId = outputMovement_Created.Id,
                            StockArticle = outputMovement.StockArticle,
                            StockArticleId = outputMovement.StockArticle.Id,
                            Tracking = outputMovement.Tracking,
                            PlateOffcut = isNOOFFCUTMovement ? outputMovement.PlateOffcut : null,
                            Weight = isNOOFFCUTMovement ? (outputMovement.PlateOffcut?.Weight ?? (double?)null) * internalMovement.DestinationQuantity : (double?)null,
                            Price = outputMovement_Created.Price
                        };

                        // The destination is resolved only here, after the Exit has been created.
                        // An unknown destination throws, and because the scope is never completed
                        // the Exit is not committed.
                        if (locationDictionary.TryGetValue(internalMovement.DestinationLocationId, out location))
                        {
                            inputMovement.Location = location as LocationDto;
                            inputMovement.Storage = location.Storage;
                        }
                        else
                        {
                            throw GetBusinessErrorLogicException(ZalneBex.Enums.BusinessErrorMessageEnum.EntityIdNotExist, string.Format(Constant.INTERNAL_MOVEMENT_ERROR_ENTITY_DONT_FIND, Constant.ALIAS_STOCKMOVEMENT_DESTINATIONLOCATIONID, internalMovement.DestinationLocationId));
                        }

                        var inputMovement_Created = CreateStockMovement(inputMovement);
                        // Export runs per request, right after the Entree is created, and receives
                        // both halves of the pair.
                        if (IsPniIntegrationEnabled(internalMovement.CompanyId))
                        {
                            this.exportDataService.Value.ExportStockInternalMovement(GetExportParamDto(internalMovement.CompanyId), inputMovement_Created, outputMovement_Created);
                        }
                        stockMovements.Add(inputMovement_Created);
                    }
                    #endregion

                    // Booking handling runs only when the Entree exists and the source has some
                    // booked quantity. With OnlyMoveNonbooked set, only the stock movements are
                    // written.
                    if (inputMovement != null && bookedQuantity > 0)
                    {
                        // Actualizar reserves i material de nesting
                        if (!internalMovement.OnlyMoveNonbooked)
                        {
                            // Movimiento con reservas
                            // Actualizar reserves a la nova localització (excepte nesting)
                            // Consumir i actualizar material de nesting

                            var bookings = bookingService.Value.GetBookings(internalMovement.CompanyId, -1, -1, -1, internalMovement.StockArticleId, internalMovement.Length, internalMovement.Width, internalMovement.PlateOffcutId ?? -1, internalMovement.TrackingId, internalMovement.CurrentLocationId,
                            BookingStatus.UnbookedStock, BookingExpandMode.Nesting, StockArticleExpandMode.None, ZalneBex.Enums.Base.ProductExpandMode.None);

                            // Actualizar reserves tot a la nova localització (excepte nesting)
                            if (internalMovement.DestinationQuantity == stockQuantity)
                            {
                                // Full transfer: the moved quantity exactly equals the source's
                                // first stock quantity. The bookings fetched at the source are
                                // saved through ToSaveDto, then nesting stock is looked up for
                                // those that have a NestingId.
                                bookingService.Value.SaveBookings(bookings.Select(x => x.ToSaveDto()).ToList());

                                // Consumir i actualizar material de nesting
                                var nestingStocks = nestingStockService.Value.GetNestingStockByBookingIdsPOCO(new HashSet<int>(bookings.Where(booking => booking.NestingId.HasValue).Select(x => x.Id)));

                                if (nestingStocks is null)
                                {
                                    // This continue belongs to the loop over requests, so with no
                                    // nesting stock the batch moves on to the next request.
                                    continue;
                                }

                                if (!nestingStocks.Any())
                                {
                                    continue;
                                }

                                // Points nesting stock at the destination's location and storage;
                                // both become null if the Entree has no Location.
                                nestingStocks.ForEach(nestingStock => { nestingStock.LocationId = inputMovement.Location?.Id; nestingStock.StorageId = inputMovement.Location?.StorageId; });

                                nestingStockService.Value.SaveNestingStockListPOCO(nestingStocks);
                            }
                            else
                            {
                                // Actualitzar reserves a la nova localització (excepte nesting) i localitzacio conserva la vella
                                var internalMovementBookings = internalMovement.Bookings?.Where(booking => booking.DestinationQuantity > 0);
                                // Partial transfer: the caller must say which bookings move and
                                // how much, through Bookings entries with a positive
                                // DestinationQuantity; otherwise the batch fails.
                                if (internalMovementBookings is null || !internalMovementBookings.Any())
                                {
                                    throw new LogicException(ErrorCode.SQL_ERROR, null, Constant.ALIAS_STOCKMOVEMENT_BOOKINGS);
                                }

                                foreach (var internalMovementBooking in internalMovementBookings)
                                {
                                    // Each requested booking must be among those fetched at the
                                    // source location for this article, size, offcut and tracking.
                                    IBookingDto booking = bookings.FirstOrDefault(x => x.Id == internalMovementBooking.Id);

                                    if (booking is null)
                                    {
                                        throw GetBusinessErrorLogicException(ZalneBex.Enums.BusinessErrorMessageEnum.EntityIdNotExist, string.Format(Constant.BOOKING_NOT_FOUND_ERROR_MESSAGE, Constant.ALIAS_STOCKMOVEMENT_BOOKINGS, internalMovementBooking.Id));
                                    }

                                    // The booking keeps the same tracking as the Exit, because the
                                    // tracking does not change in an internal move.
                                    booking.Tracking = outputMovement.Tracking;

                                    // The whole booking moves: it is relocated to the destination
                                    // and saved as it is.
                                    if (internalMovementBooking.DestinationQuantity == booking.Quantity)
                                    {
                                        booking.Location = inputMovement.Location;
                                        bookingService.Value.SaveBookings(new List<IBookingSaveDto> { booking.ToSaveDto() });

                                        // Consumir i actualizar material de nesting
                                        var nestingStocks = nestingStockService.Value.GetNestingStockByBookingIdsPOCO(new HashSet<int> { internalMovementBooking.Id });

                                        if (nestingStocks is null)
                                        {
                                            // Here continue belongs to the loop over requested
                                            // bookings, so processing skips to the next booking of
                                            // the same request.
                                            continue;
                                        }

                                        if (!nestingStocks.Any())
                                        {
                                            continue;
                                        }

                                        nestingStocks.ForEach(nestingStock => { nestingStock.LocationId = inputMovement.Location?.Id; nestingStock.StorageId = inputMovement.Location?.StorageId; });

                                        nestingStockService.Value.SaveNestingStockListPOCO(nestingStocks);

                                    }
                                    else
                                    {
                                        // Partial booking: the original keeps the remainder at the
                                        // source, and a clone with Id 0 is saved as a new booking
                                        // at the destination. For example, booking 10 with 4 moved
                                        // leaves 6 at the source and creates 4 at the destination.
                                        var clonedBooking = (booking as ICloneable).Clone() as IBookingDto;

                                        booking.Quantity -= internalMovementBooking.DestinationQuantity;

                                        clonedBooking.Id = 0;
                                        clonedBooking.Quantity = internalMovementBooking.DestinationQuantity;
                                        clonedBooking.Location = inputMovement.Location;

                                        var bookingsCreated = bookingService.Value.SaveBookings(new List<IBookingSaveDto> { booking.ToSaveDto(), clonedBooking.ToSaveDto() });

                                        // Sorts the saved results by Id: the one matching the
                                        // original booking's Id is the original, and any other
                                        // result is taken as the newly created booking.
                                        IBookingDto originalBooking = null;
                                        IBookingDto bookingCreated = null;
                                        foreach (var b in bookingsCreated)
                                        {
                                            if (b.Id == booking.Id)
                                            {
                                                originalBooking = b;
                                            }
                                            else
                                            {
                                                bookingCreated = b;
                                            }
                                        }

                                        // Consumir i actualizar material de nesting
                                        var nestingStocks = nestingStockService.Value.GetNestingStockByBookingIdsPOCO(new HashSet<int> { originalBooking.Id });

                                        // As above, continue goes to the next requested booking.
                                        if (nestingStocks is null)
                                        {
                                            continue;
                                        }

                                        if (!nestingStocks.Any())
                                        {
                                            continue;
                                        }

                                        foreach (var nestingStock in nestingStocks)
                                        {
                                            // Each nesting stock of the original booking is split
                                            // by the moved quantity, converted with ToInt32. The
                                            // callback places the split-off part at the
                                            // destination's location and storage.
                                            nestingStockService.Value.SplitNestingStockPOCO(nestingStock, internalMovementBooking.DestinationQuantity.ToInt32(), newNestingStock => { newNestingStock.LocationId = inputMovement.Location?.Id; newNestingStock.StorageId = inputMovement.Location?.StorageId; });
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                #region Expand stock increment and Update Prices
                // The company is taken from the first created movement only, and its configuration
                // decides pricing for every movement in the batch. An empty list yields a null
                // company and skips the update.
                var stockMvmtFrst = stockMovements?.FirstOrDefault();
                int? companyId = stockMvmtFrst?.CompanyId;
                if (companyId.HasValue)
                {
                    int intCompanyId = companyId.GetValueOrDefault();
                    if (intCompanyId > 0)
                    {
                        if (SpConfiguration.Value.GetCompanyConfiguration(intCompanyId).ValuationEnabled)
                        {
                            if (SpConfiguration.Value.GetCompanyConfiguration(intCompanyId).ValuationType == StockValuationType.Pmp)
                            {
                                // Recalculates prices over every collected movement, inside the
                                // same transaction as their creation.
                                UpdateStockMovementsPriceWithPMP(stockMovements);
                            }
                        }
                    }
                }
                #endregion

                // Completing the scope commits all work enlisted in it. Any exception thrown
                // earlier leaves the scope uncompleted, so disposing it rolls that work back.
                tScope.Complete();
            }

            // Reached only when every request was processed without an exception.
            return true;
        }
    }
}
