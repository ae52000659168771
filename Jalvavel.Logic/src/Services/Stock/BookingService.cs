/*
 * Validates booking save requests, keeps option bookings and nesting stock in step with booking
 * quantities, and persists everything through the booking repository. CreateBookings,
 * UpdateBookings and SaveBookings create a fresh BookingManager. PrepareBookings fills its create,
 * update and delete lists and its nesting-stock lists, ManageBookings hands the whole manager to
 * the repository, and the returned ids are reloaded as DTOs. The Unbook methods draw an outgoing
 * stock quantity from matching bookings in list order and then update or delete them through the
 * same path. The POCO methods work directly on entity objects inside their own TransactionScope,
 * and each dependent service is resolved only when its Lazy Value is first read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Transactions;

using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Logic.Mappers.Nesting;
using Jalvavel.Logic.Mappers.Stock;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Exceptions;
using Jalvavel.Logic.Objects.Nesting;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Repositories.Stock;
using Jalvavel.Logic.Services.Base;
using Jalvavel.Logic.Services.Nesting;
using ZalneBex;
using ZalneBex.Base;
using ZalneBex.Enums;
using ZalneBex.Enums.Base;
using ZalneBex.Enums.Nesting;
using ZalneBex.Enums.Stock;
using ZalneBex.Nesting;
using ZalneBex.Stock;

namespace Jalvavel.Logic.Services.Stock
{
    /// <summary>
    /// Combines the booking repository with five lazily resolved services. Stock management loads
    /// and creates stock articles, nesting stock and nesting adjust reserved bars and offcuts, base
    /// info supplies companies, locations and profiles, and tracking supplies tracking records.
    /// </summary>
    internal class BookingService : ServiceBase, IBookingService
    {
        private readonly IBookingRepository bookingRepository;
        /// <summary>
        /// Each service is wrapped in Lazy, so a call only builds the services it actually reads
        /// through Value; a plain read such as GetBookingStats touches none of them.
        /// </summary>
        private readonly Lazy<IStockManagementService> stockManagementService;
        private readonly Lazy<INestingStockService> nestingStockService;
        private readonly Lazy<IBaseInfoService> baseInfoService;
        private readonly Lazy<ITrackingService> trackingService;
        private readonly Lazy<INestingService> nestingService;

        /// <summary>
        /// Only stores the references; no Lazy Value is read here, so constructing the service
        /// never resolves any dependent service.
        /// </summary>
        public BookingService(IBookingRepository bookingRepository,
            Lazy<IStockManagementService> stockManagementService,
            Lazy<INestingStockService> nestingStockService,
            Lazy<IBaseInfoService> baseInfoService,
            Lazy<ITrackingService> trackingService,
            Lazy<INestingService> nestingService)
        {
            this.bookingRepository = bookingRepository;
            this.stockManagementService = stockManagementService;
            this.nestingStockService = nestingStockService;
            this.trackingService = trackingService;
            this.baseInfoService = baseInfoService;
            this.nestingService = nestingService;
        }

        /// <summary>
        /// Expand booking with StockArticle
        /// </summary>
        /// <param name="bookingToExpandList"></param>
        /// <param name="bookingExpandMode"></param>
        /// <param name="stockArticleExpandMode"></param>
        /// <param name="productExpandMode"></param>
        private void ExpandBookings(List<IBookingDto> bookingToExpandList, BookingExpandMode bookingExpandMode, StockArticleExpandMode stockArticleExpandMode, ProductExpandMode productExpandMode)
        {
            // A None mode, a null list or an empty list returns at once. Articles are only
            // attached when both the StockArticle and StockArticleExpand flags are set;
            // StockArticle alone runs the loop but changes nothing.
            if (bookingExpandMode != BookingExpandMode.None && bookingToExpandList != null && bookingToExpandList.Any())
            {
                if (bookingExpandMode.HasFlag(BookingExpandMode.StockArticle))
                {
                    var expandStockArticle = bookingExpandMode.HasFlag(BookingExpandMode.StockArticleExpand);
                    Dictionary<int, IStockArticleDto> stockArticles = null;
                    // Build [stockArticleReference - IStockArticleDto] dictionary
                    if (expandStockArticle)
                    {
                        // Only positive article ids are collected, and the hash set removes
                        // duplicates so each article is fetched once in a single batch call:
                        // bookings on articles 7, 7, 7 and 9 request {7, 9}.
                        var stockArticleIds = bookingToExpandList.Where(boo => boo.StockArticleId > 0).Select(boo => boo.StockArticleId).ToHashSet();
                        stockArticles = stockManagementService.Value.GetStockArticlesByIdsAsDictionary(stockArticleIds, stockArticleExpandMode, productExpandMode);
                    }

                    // False when the lookup returned null or an empty dictionary, which keeps the
                    // loop from calling TryGetValue on a null dictionary.
                    var doStockArticle = stockArticles != null && stockArticles.Any();
                    foreach (var booking in bookingToExpandList)
                    {
                        // Expand StockArticle
                        if (expandStockArticle && booking.StockArticleId > 0 && doStockArticle)
                        {
                            // A booking whose article id is missing from the returned dictionary
                            // keeps whatever StockArticle it already had.
                            if (stockArticles.TryGetValue(booking.StockArticleId, out var stockArticleDto))
                            {
                                // The as cast yields null when the returned object is not a
                                // StockArticleDto, so such a booking gets a null StockArticle
                                // instead of an exception.
                                booking.StockArticle = stockArticleDto as StockArticleDto;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Create bookings
        /// </summary>
        /// <param name="bookingDtoList"></param>
        /// <returns></returns>
        public List<IBookingDto> CreateBookings(List<IBookingSaveDto> bookingDtoList)
        {
            // Create is allowed and update is not, and nesting stock is never adjusted on this
            // path. The ids gathered by ManageBookings are reloaded so the caller gets the stored
            // state of the new bookings and of any option bookings they drew from.
            var bookingManager = new BookingManager();
            PrepareBookings(bookingManager, bookingDtoList, true, false, false);
            var bookingIdSet = ManageBookings(bookingManager);
            return GetBookingByIds(bookingIdSet);
        }

        /// <summary>
        /// Delete bookings
        /// </summary>
        /// <param name="bookingIds"></param>
        /// <param name="manageNestingQuantity"></param>
        /// <returns></returns>
        public int DeleteBookings(HashSet<int> bookingIds, bool manageNestingQuantity)
        {
            // A null or empty id set returns 0 without any repository call.
            if (bookingIds != null && bookingIds.Any())
            {
                // The nesting lists start empty so the loop below can add to them without null
                // checks; BookingToCreateList and BookingToUpdateKeyList are only created once
                // bookings are reloaded further down.
                var bookingManager = new BookingManager()
                { 
                    // Initialize list
                    BookingToDeleteList = bookingIds,
                    NeststkToUpdateList = new List<INeststk>(),
                    NeststkToDeleteList = new HashSet<int>(),
                    NestingToUpdateList = new HashSet<int>()
                };

                // Nesting stock lines tied to these bookings (StockType.Booking, matched by
                // booking id) are released or removed only when the caller asks for it.
                if (manageNestingQuantity)
                {
                    var nestingStockList = nestingStockService.Value.GetNeststkByCleImpIdsPOCO(StockType.Booking, bookingIds.ToHashSet(), true);
                    if (nestingStockList != null && nestingStockList.Any())
                    {
                        foreach (var nestingStock in nestingStockList)
                        {
                            // Manage virtual stock
                            if (nestingStock.LockFlag == NestingStockLock.Virtual)
                            {
                                // A virtual line with a positive BarsQuantity is kept but released
                                // and reset to BarsQuantity. For example, a virtual line holding 3
                                // with BarsQuantity 6 becomes a released line of 6. The continue
                                // skips the delete branch, and its nesting is not added to
                                // NestingToUpdateList.
                                if (nestingStock.BarsQuantity != null && nestingStock.BarsQuantity > 0)
                                {
                                    nestingStock.LockFlag = NestingStockLock.Released;
                                    nestingStock.OriginId = null;
                                    nestingStock.Quantity = nestingStock.BarsQuantity;
                                    bookingManager.NeststkToUpdateList.Add(nestingStock);
                                    continue;
                                }
                            }
                            
                            // A virtual line left over here has no positive BarsQuantity and is
                            // deleted outright. Any other lock is released and detached from its
                            // booking, and its nesting id is recorded so that nesting is queued
                            // for update.
                            if (nestingStock.LockFlag == NestingStockLock.Virtual)
                            {
                                bookingManager.NeststkToDeleteList.Add(nestingStock.Id);
                            }
                            else
                            {
                                nestingStock.LockFlag = NestingStockLock.Released;
                                nestingStock.OriginId = null;
                                bookingManager.NeststkToUpdateList.Add(nestingStock);
                                bookingManager.NestingToUpdateList.Add(nestingStock.NestingId);
                            }
                        }
                    }
                }

                // The bookings are reloaded from storage before deletion, so the
                // OptionOriginalQuantity given back below is the stored value, not the one the
                // caller holds.
                var bookingList = GetBookingByIds(bookingIds);
                if (bookingList != null)
                {
                    if (bookingList.Any())
                    {
                        bookingManager.BookingToCreateList = new List<IBookingSave>();
                        bookingManager.BookingToUpdateKeyList = new BookingSaveKeyList();

                        // Only Booked bookings can hold option quantity taken from other bookings,
                        // so only they give quantity back.
                        foreach (var booking in bookingList.Where(boo => boo.Status == BookingStatus.Booked))
                        {
                            // Get unused quantities and replace on new bookings
                            if (booking.OptionOriginalQuantity != null && 
                                booking.OptionOriginalQuantity > 0)
                            {
                                // Finds option bookings that match this booking; the first one,
                                // when present, receives the whole returned amount.
                                var targetBookingList = GetStockArticleOptionsPOCO(booking.ToSavePoco());
                                if (targetBookingList != null && targetBookingList.Any())
                                {
                                    // Get first booking
                                    var targetBooking = targetBookingList.FirstOrDefault();
                                    // Example: the booking held OptionOriginalQuantity 4 and the
                                    // first option has 10, so the option becomes 14 and is queued
                                    // for update.
                                    targetBooking.Quantity += booking.OptionOriginalQuantity.ToDouble(0);
                                    bookingManager.BookingToUpdateKeyList.Add(targetBooking.ToSavePoco());
                                }
                                else
                                {
                                    // Insert remaining unused quantities
                                    var bookingSave = booking.ToSavePoco();
                                    bookingSave.Origin = BookingOrigins.Manual;
                                    bookingSave.NestingId = null;
                                    bookingSave.Status = BookingStatus.NotBooked;
                                    bookingSave.TrackingId = null;
                                    bookingSave.PlateOffcutId = null;
                                    bookingSave.Id = 0;
                                    bookingSave.Quantity = booking.OptionOriginalQuantity.ToDouble(0);
                                    bookingSave.OptionOriginalQuantity = null;
                                    bookingManager.BookingToCreateList.Add(bookingSave);
                                }
                            }
                        }
                    }
                }

                // Manage changes
                ManageBookings(bookingManager);
                // Returns the number of ids passed in, whatever the repository actually removed.
                return bookingIds.Count();
            }

            return 0;
        }

        /// <summary>
        /// Get booked quantity
        /// </summary>
        /// <param name="dateTime"></param>
        /// <param name="profileId"></param>
        /// <param name="materialId"></param>
        /// <param name="treatmentId"></param>
        /// <param name="trackingId"></param>
        /// <param name="nestingId"></param>
        /// <param name="storageId"></param>
        /// <param name="locationId"></param>
        /// <param name="length"></param>
        /// <param name="width"></param>
        /// <param name="contractId"></param>
        /// <param name="projectId"></param>
        /// <param name="plateOffcutId"></param>
        /// <param name="productId"></param>
        /// <returns></returns>
        public int GetBookedQuantity(DateTime dateTime, int profileId, int materialId, int treatmentId, int trackingId, int nestingId, int storageId, int locationId, double length, double width, int contractId, int projectId, int plateOffcutId, int productId)
        {
            // A positive profile id is replaced by its equality profile before querying, so
            // equivalent profiles count toward the same booked quantity. Non-positive values are
            // passed through unchanged.
            if (profileId > 0)
            {
                profileId = baseInfoService.Value.GetEqualityProfileIdForStock(profileId);
            }

            return bookingRepository.GetBookedQuantity(dateTime, profileId, materialId, treatmentId, trackingId, nestingId, storageId, locationId, length, width, contractId, projectId, plateOffcutId, productId);
        }

        /// <summary>
        /// Get all active bookings by list of id
        /// </summary>
        /// <param name="nestingId"></param>
        /// <param name="bookingIdList"></param>
        /// <returns></returns>
        public List<IBookingDto> GetBookingList(int nestingId, HashSet<int> bookingIdList)
        {
            // The as cast turns any repository result that is not a BookingList into null, and the
            // method then returns null rather than an empty list.
            var bookingList = bookingRepository.GetBookingList(nestingId, bookingIdList) as BookingList;
            if (bookingList == null)
            {
                return null;
            }

            return bookingList.ToList<IBooking>().ToDtoList();
        }

        /// <summary>
        /// Get an booking by id
        /// </summary>
        /// <param name="bookingId"></param>
        /// <param name="bookingExpandMode"></param>
        /// <param name="stockArticleExpandMode"></param>
        /// <param name="productExpandMode"></param>
        /// <returns></returns>
        public IBookingDto GetBooking(int bookingId, BookingExpandMode bookingExpandMode, StockArticleExpandMode stockArticleExpandMode, ProductExpandMode productExpandMode)
        {
            // The expand mode goes to the repository as well as to ExpandBookings. Wrapping the
            // single booking in a list reuses the batch expansion, and it only runs when a booking
            // was found.
            var booking = bookingRepository.GetBooking(bookingId, bookingExpandMode).ToDto();

            if (booking != null)
            {
                ExpandBookings(new List<IBookingDto>() { booking }, bookingExpandMode, stockArticleExpandMode, productExpandMode);
            }

            return booking;
         }

        /// <summary>
        /// Get booking
        /// </summary>
        /// <param name="cpyId"></param>
        /// <param name="cntId"></param>
        /// <param name="comId"></param>
        /// <param name="nesId"></param>
        /// <param name="staId"></param>
        /// <param name="len"></param>
        /// <param name="wdt"></param>
        /// <param name="ploId"></param>
        /// <param name="trkId"></param>
        /// <param name="locId"></param>
        /// <param name="bookingStatusFilter"></param>
        /// <param name="bookingExpandMode"></param>
        /// <param name="stockArticleExpandMode"></param>
        /// <param name="productExpandMode"></param>
        /// <returns></returns>
        public List<IBookingDto> GetBookings(int cpyId, int cntId, int comId, int nesId, int staId, double len, double wdt, int ploId, int trkId, int locId, BookingStatus bookingStatusFilter, BookingExpandMode bookingExpandMode, StockArticleExpandMode stockArticleExpandMode, ProductExpandMode productExpandMode)
        {
            // The stock article and product expand modes are not sent to the repository; only
            // ExpandBookings receives them, and it loads all referenced articles in one batch.
            var bookingList = bookingRepository.GetBookings(cpyId, cntId, comId, nesId, staId, len, wdt, ploId, trkId, locId, bookingStatusFilter, bookingExpandMode).ToDtoList();

            ExpandBookings(bookingList, bookingExpandMode, stockArticleExpandMode, productExpandMode);

            return bookingList;
        }

        /// <summary>
        /// Update bookings
        /// </summary>
        /// <param name="bookingDtoList"></param>
        /// <param name="manageNestingQuantity"></param>
        /// <returns></returns>
        public List<IBookingDto> UpdateBookings(List<IBookingSaveDto> bookingDtoList, bool manageNestingQuantity)
        {
            // Passes isCreateAllowed false and isUpdateAllowed true to PrepareBookings, which
            // hands them to CheckIdForCreateOrUpdate for every booking's id. Nesting stock is
            // adjusted only when manageNestingQuantity is set.
            var bookingManager = new BookingManager();
            PrepareBookings(bookingManager, bookingDtoList, false, true, manageNestingQuantity);
            var bookingIdSet = ManageBookings(bookingManager);
            return GetBookingByIds(bookingIdSet);
        }

        /// <summary>
        /// Save booking
        /// </summary>
        /// <param name="bookingDtoList"></param>
        /// <param name="manageNestingQuantity"></param>
        /// <returns></returns>
        public List<IBookingDto> SaveBookings(List<IBookingSaveDto> bookingDtoList, bool manageNestingQuantity)
        {
            // Both flags are true, so one list may mix new bookings (Id 0) and existing ones;
            // PrepareBookings routes each by its id.
            var bookingManager = new BookingManager();
            PrepareBookings(bookingManager, bookingDtoList, true, true, manageNestingQuantity);
            var bookingIdSet = ManageBookings(bookingManager);
            return GetBookingByIds(bookingIdSet);
        }

        /// <summary>
        /// Unbook no tracking quantity
        /// </summary>
        /// <param name="stockOutput"></param>
        /// <param name="contractId"></param>
        /// <param name="projectId"></param>
        /// <param name="nestingId"></param>
        /// <returns></returns>
        public bool Unbook(IStockMovementDto stockOutput, int contractId = -1, int projectId = -1, int nestingId = -1)
        {
            // A null movement throws before anything is read.
            if (stockOutput == null)
            {
                throw new ArgumentNullException("stockOutput");
            }

            bool result = false;
            // Delete quantity
            var bookingList = GetStockArticleBookings(stockOutput, contractId, projectId, nestingId);
            List<IBookingDto> deleteList = null;
            if (bookingList != null && bookingList.Count > 0)
            {
                // The output quantity is drawn greedily from the first booking that still has
                // quantity. Example: output 7 against bookings of 5 and 4. The first pass empties
                // the 5, moves it to deleteList and leaves 2 to draw; the second pass cuts the 4
                // down to 2. If the output quantity is zero or negative the loop never runs and
                // nothing is saved.
                double qtyOut = stockOutput.Quantity;
                while (qtyOut > 0)
                {
                    // When the output exceeds the total booked, no positive booking remains and
                    // this throws before any update or delete has been sent, so nothing is
                    // persisted.
                    var targetBooking = bookingList.FirstOrDefault(book => book.Quantity > 0);
                    if (targetBooking == null)
                    {
                        throw new ArgumentNullException("bookingList");
                    }

                    // Setting quantity
                    if (targetBooking.Quantity > qtyOut)
                    {
                        targetBooking.Quantity -= qtyOut;

                        // The option share is reduced by at most what it holds, so it never goes
                        // below zero: an option of 3 with 5 drawn becomes 0. A booking that is
                        // emptied in the else branch keeps its value, because DeleteBookings
                        // reloads it and gives back the stored amount.
                        if (targetBooking.OptionOriginalQuantity != null &&
                            targetBooking.OptionOriginalQuantity > 0)
                        {
                            targetBooking.OptionOriginalQuantity -= Math.Min(targetBooking.OptionOriginalQuantity.ToDouble(0), qtyOut);
                        }

                        qtyOut = 0;
                    }
                    else
                    {
                        qtyOut -= targetBooking.Quantity;
                        targetBooking.Quantity = 0;
                    }

                    // Save deleting
                    if (targetBooking.Quantity <= 0)
                    {
                        if (deleteList == null)
                        {
                            deleteList = new List<IBookingDto>();
                        }
                        deleteList.Add(targetBooking);
                        bookingList.Remove(targetBooking);
                    }

                    result = true;
                }

                // True whenever the loop ran at least once. The remaining list still includes
                // bookings the loop never reached, and all of them go through UpdateBookings with
                // their unchanged quantities.
                if (result)
                {
                    if (bookingList != null && bookingList.Count > 0)
                    {
                        // Nesting management is forced on, so PrepareBookings releases or shrinks
                        // nesting stock lines that now hold more than their booking.
                        UpdateBookings(bookingList.Select(boo => boo.ToSaveDto()).ToList(), true);
                        Log.WriteLog(LogEventType.Information, "BookingService.Unbook => update");
                        foreach (var booking in bookingList)
                        {
                            Log.WriteLog(LogEventType.Information, string.Format("BookingService.Unbook => Id:{0}, Description:{1}, Quantity:{2}", booking.Id, booking.Description, booking.Quantity));
                        }
                    }

                    if (deleteList != null && deleteList.Count > 0)
                    {
                        // Clear
                        DeleteBookings(deleteList.Select(book => book.Id).ToHashSet(), true);
                        Log.WriteLog(LogEventType.Information, "BookingService.Unbook => delete");
                        foreach (var booking in deleteList)
                        {
                            Log.WriteLog(LogEventType.Information, string.Format("BookingService.Unbook => Id:{0}, Description:{1}, Quantity:{2}", booking.Id, booking.Description, booking.Quantity));
                        }
                    }

                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Runs the same greedy draw as Unbook(stockOutput) on the loaded bookings but persists
        /// nothing. It returns the reduced bookings and the ids of emptied ones so the caller can
        /// apply both itself, and it throws the same exception when bookings run out.
        /// </summary>
        public (IEnumerable<IBookingDto> UpdateList, HashSet<int> DeleteIdSet) GetUnbooks(IStockMovementDto stockOutput, int contractId = -1, int projectId = -1, int nestingId = -1)
        {
            if (stockOutput == null)
            {
                throw new ArgumentNullException("stockOutput");
            }

            bool result = false;
            // Delete quantity
            var bookingList = GetStockArticleBookings(stockOutput, contractId, projectId, nestingId);
            List<IBookingDto> deleteList = null;
            if (bookingList != null && bookingList.Count > 0)
            {
                double qtyOut = stockOutput.Quantity;
                while (qtyOut > 0)
                {
                    var targetBooking = bookingList.FirstOrDefault(book => book.Quantity > 0);
                    if (targetBooking == null)
                    {
                        throw new ArgumentNullException("bookingList");
                    }

                    // Setting quantity
                    if (targetBooking.Quantity > qtyOut)
                    {
                        targetBooking.Quantity = targetBooking.Quantity - qtyOut;

                        if (targetBooking.OptionOriginalQuantity != null &&
                            targetBooking.OptionOriginalQuantity > 0)
                        {
                            targetBooking.OptionOriginalQuantity -= Math.Min(targetBooking.OptionOriginalQuantity.ToDouble(0), qtyOut);
                        }

                        qtyOut = 0;
                    }
                    else
                    {
                        qtyOut -= targetBooking.Quantity;
                        targetBooking.Quantity = 0;
                    }

                    // Save deleting
                    if (targetBooking.Quantity <= 0)
                    {
                        if (deleteList == null)
                        {
                            deleteList = new List<IBookingDto>();
                        }
                        deleteList.Add(targetBooking);
                        bookingList.Remove(targetBooking);
                    }

                    result = true;
                }

                if (result)
                {
                    // UpdateList can be empty when every touched booking was emptied, and
                    // DeleteIdSet is null when none was. The pair (null, null) comes back when no
                    // booking matched or the output quantity was not positive.
                    return (bookingList,deleteList == null?null: deleteList.Select(b=> b.Id).ToHashSet() );
                }
            }


            return (null, null);
        }
        
        /// <summary>
        /// Unbook
        /// </summary>
        /// <param name="quantity"></param>
        /// <param name="booking"></param>
        /// <param name="manageNestingQuantity"></param>
        /// <returns></returns>
        public bool Unbook(double quantity, IBookingDto booking, bool manageNestingQuantity = true)
        {
            // A negative quantity or one larger than the booking holds throws. Zero is accepted
            // and leads to an update with the quantity unchanged.
            if (quantity < 0)
            {
                throw new ArgumentOutOfRangeException("quantity");
            }
            if (booking == null)
            {
                throw new ArgumentNullException("booking");
            }
            if (booking.Quantity < quantity)
            {
                throw new ArgumentOutOfRangeException("booking.Quantity");
            }

            bool result = false;

            // Setting quantity + optionOriginalQuantity
            booking.Quantity -= quantity;

            if (booking.OptionOriginalQuantity != null &&
                booking.OptionOriginalQuantity > 0)
            {
                booking.OptionOriginalQuantity -= Math.Min(booking.OptionOriginalQuantity.ToDouble(0), quantity);
            }

            // Save deleting
            if (booking.Quantity > 0)
            {
                UpdateBookings(new List<IBookingSaveDto>() { booking.ToSaveDto() }, manageNestingQuantity);
                // Both log lines read booking.Tracking.Number, so the booking passed in needs its
                // Tracking populated.
                Log.WriteLog(LogEventType.Information, string.Format("BookingService.Unbook => Id:{0}, Tracking:{1}, Quantity:{2}", booking.Id, booking.Tracking.Number, booking.Quantity));
            }
            else
            {
                DeleteBookings(new HashSet<int>() { booking.Id }, manageNestingQuantity);
                Log.WriteLog(LogEventType.Information, string.Format("BookingService.Unbook => Id:{0}, Tracking:{1}", booking.Id, booking.Tracking.Number));
            }

            // The method returns true on every path that does not throw.
            result = true;
            return result;
        }

        /// <summary>
        /// Gets stock article bookings
        /// </summary>
        /// <param name="stockOutput"></param>
        /// <param name="contractId"></param>
        /// <param name="projectId"></param>
        /// <param name="nestingId"></param>
        /// <returns></returns>
        public List<IBookingDto> GetStockArticleBookings(IStockMovementDto stockOutput, int contractId = -1, int projectId = -1, int nestingId = -1)
        {
            // The movement is mapped to its entity form first, because the specification check and
            // the repository query both use the mapped StockArticle.
            var stockMovement = StockMovementMapper.ToPoco.StockMovementDto(stockOutput);

            // The article must be identified either by a positive ProductId or by both a positive
            // ProfileId and MaterialId. For example, ProfileId 12 with MaterialId 0 and no product
            // throws.
            if (!(stockMovement.StockArticle.ProductId > 0) &&
                !(stockMovement.StockArticle.ProfileId > 0 && stockMovement.StockArticle.MaterialId > 0))
            {
                throw new LogicException(ErrorCode.Stock_InventorySpecificationRequired, null, "Stock article specification required");
            }

            // The -1 defaults are passed to the repository unchanged, and the result is converted
            // to DTOs so the Unbook methods can mutate and resave them.
            return bookingRepository.GetStockArticleBookings(stockMovement, contractId, projectId, nestingId).ToList<IBooking>().ToDtoList();
        }

        /// <summary>
        /// Gets stock article options.
        /// </summary>
        /// <param name="booking"></param>
        /// <returns></returns>
        public List<Booking> GetStockArticleOptionsPOCO(IBookingSave booking)
        {
            // Every caller here treats the list order as priority: quantity is drawn from the
            // first option onward, and given-back quantity always goes to the first entry.
            return bookingRepository.GetStockArticleOptions(booking);
        }

        /// <summary>
        /// Release booking
        /// </summary>
        /// <param name="bookingIdList"></param>
        public void ReleaseBookingByIds(HashSet<int> bookingIdList)
        {
            // Passes the id set straight to the repository; no nesting stock or option bookings
            // are touched on this path.
            bookingRepository.ReleaseBookingByIds(bookingIdList);
        }

        /// <summary>
        /// Get bookings by ids
        /// </summary>
        /// <param name="bookingIdList"></param>
        /// <returns></returns>
        public List<IBookingDto> GetBookingByIds(HashSet<int> bookingIdList)
        {
            // Goes through GetBookingByIdsPOCO, which returns null when the repository result is
            // not a BookingList.
            return GetBookingByIdsPOCO(bookingIdList).ToDtoList();
        }

        /// <summary>
        /// Get bookings by ids
        /// </summary>
        /// <param name="bookingIdList"></param>
        /// <returns></returns>
        public Dictionary<int, IBookingDto> GetBookingByIdsAsDictionary(HashSet<int> bookingIdList)
        {
            // Keyed form used by PrepareBookings to find the stored version of each booking being
            // updated.
            return GetBookingByIdsPOCO(bookingIdList).ToDtoDictionary();
        }

        /// <summary>
        /// Get bookings by ids
        /// </summary>
        /// <param name="bookingIdList"></param>
        /// <returns></returns>
        public List<IBooking> GetBookingByIdsPOCO(HashSet<int> bookingIdList)
        {
            // The as cast maps any other result type to null, and callers must allow for it.
            var bookingList = bookingRepository.GetByIds(bookingIdList) as BookingList;
            if (bookingList != null)
            {
                return bookingList.ToList<IBooking>();
            }

            return null;
        }

        /// <summary>
        /// Gets bookings and equivalents by nestingId
        /// </summary>
        /// <param name="nestingId"></param>
        /// <param name="bookingIdList"></param>
        /// <returns></returns>
        public List<IBooking> GetBookingsAndEquivalentsByNestingId(int nestingId, HashSet<int> bookingIdList)
        {
            // Pass-through to the repository; bookingIdList narrows the result inside the
            // repository query.
            return bookingRepository.GetBookingsAndEquivalentsByNestingId(nestingId, bookingIdList);
        }

        /// <summary>
        /// Get bookings by tracking ids
        /// </summary>
        /// <param name="trkIds"></param>
        /// <param name="bookingExpandMode"></param>
        /// <param name="stockArticleExpandMode"></param>
        /// <param name="productExpandMode"></param>
        /// <returns></returns>
        public List<IBookingDto> GetBookingsByTrackingIds(HashSet<int> trkIds, BookingExpandMode bookingExpandMode, StockArticleExpandMode stockArticleExpandMode, ProductExpandMode productExpandMode)
        {
            // Stock article expansion happens here after the query, as in GetBookings.
            var bookingList = bookingRepository.GetBookingsByTrackingIds(trkIds, bookingExpandMode).ToDtoList();

            ExpandBookings(bookingList, bookingExpandMode, stockArticleExpandMode, productExpandMode);

            return bookingList;
        }

        /// <summary>
        /// Get bookings by tracking ids
        /// </summary>
        /// <param name="trkIds"></param>
        /// <returns></returns>
        public List<IBooking> GetBookingsByTrackingIdsPOCO(HashSet<int> trkIds)
        {
            // No expansion is requested, so the entities come back without related objects.
            return bookingRepository.GetBookingsByTrackingIds(trkIds, BookingExpandMode.None);
        }

        /// <summary>
        /// Manages bookings.
        /// </summary>
        /// <param name="bookingManager"></param>
        /// <returns>Ids to reload</returns>
        public HashSet<int> ManageBookings(IBookingManager bookingManager)
        {
            // The repository applies the whole manager. Only ids of created and updated bookings
            // are collected afterwards, and deleted ones are left out. Created ids are read after
            // the call, so they are whatever Id the objects hold once the repository returns.
            bookingRepository.ManageBookings(bookingManager);

            var result = new HashSet<int>();
            // Option bookings that PrepareBookings reduced also sit in these lists, so their ids
            // are reloaded and returned along with the caller's own bookings. The hash set drops
            // an id that appears twice.
            if (bookingManager.BookingToCreateList != null &&
                bookingManager.BookingToCreateList.Any())
            {
                foreach (var booking in bookingManager.BookingToCreateList)
                {
                    result.Add(booking.Id);
                }
            }
            if (bookingManager.BookingToUpdateKeyList != null &&
                bookingManager.BookingToUpdateKeyList.Any())
            {
                foreach (var booking in bookingManager.BookingToUpdateKeyList)
                {
                    result.Add(booking.Id);
                }
            }

            return result;
        }

        /// <summary>
        /// Save bookings
        /// </summary>
        /// <param name="bookingManager"></param>
        /// <param name="bookingToPrepareList"></param>
        /// <param name="isCreateAllowed"></param>
        /// <param name="isUpdateAllowed"></param>
        /// <param name="manageNestingQuantity"></param>
        public void PrepareBookings(IBookingManager bookingManager, List<IBookingSaveDto> bookingToPrepareList, bool isCreateAllowed, bool isUpdateAllowed, bool manageNestingQuantity)
        {
            // Both arguments are required. An empty list leaves the manager untouched, with its
            // lists still null, which ManageBookings tolerates.
            if (bookingManager == null)
            {
                throw new ArgumentNullException("bookingManager");
            }
            if (bookingToPrepareList == null)
            {
                throw new ArgumentNullException("bookingToPrepareList");
            }

            if (bookingToPrepareList != null && bookingToPrepareList.Any())
            {
                // Label passed to the check helpers for their error messages.
                const string itemName = "Booking";

                // A first pass gathers every referenced id, so trackings, locations, stock
                // articles and offcuts each load with one call instead of one per booking.
                var bookingToUpdateIds = new HashSet<int>();
                Dictionary<int, IBookingDto> existingBookings = null;
                var trackingIds = new HashSet<int>();
                Dictionary<int, ITrackingDto> trackings = null;
                var locationIds = new HashSet<int>();
                Dictionary<int, ILocationDto> locations = null;
                var plateOffcutIds = new HashSet<int>();
                Dictionary<int, IPlateOffcutDto> plateOffcuts = null;
                Dictionary<int, IStockArticleDto> stockArticles = null;
                // All companies are loaded once and searched in memory for each booking.
                var companyList = baseInfoService.Value.GetAllCompanies();

                var bookingListByCompany = new Dictionary<int, List<IBookingSaveDto>>();
                foreach (var bookingToPrepare in bookingToPrepareList)
                {
                    // Control
                    if (!(bookingToPrepare.CompanyId > 0))
                    {
                        throw new LogicException(ErrorCode.Loading_InvalidReferential, null, "CompanyId");
                    }
                    if (!companyList.Any(cpy => cpy.Id == bookingToPrepare.CompanyId))
                    {
                        throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.ExportToTargetBusinessSoftwareNotConfigured, string.Format("Company not found id '{0}' !", bookingToPrepare.CompanyId));
                    }

                    // Receives the allow flags from the public entry points together with the
                    // booking's id.
                    CheckIdForCreateOrUpdate(bookingToPrepare.Id, isCreateAllowed, isUpdateAllowed, itemName);

                    if (bookingToPrepare.Id > 0)
                    {
                        bookingToUpdateIds.Add(bookingToPrepare.Id);
                    }

                    // For a null nullable id the lifted comparison with 0 is false, so nulls are
                    // never added to the lookup sets.
                    if (bookingToPrepare.LocationId > 0)
                    {
                        locationIds.Add(bookingToPrepare.LocationId.Value);
                    }
                    if (bookingToPrepare.TrackingId > 0)
                    {
                        trackingIds.Add(bookingToPrepare.TrackingId.Value);
                    }
                    if (bookingToPrepare.PlateOffcutId > 0)
                    {
                        plateOffcutIds.Add(bookingToPrepare.PlateOffcutId.Value);
                    }

                    // Sort by companyId list
                    Helper.AddToDictionary(bookingToPrepare, bookingListByCompany, booking => booking.CompanyId, booking => booking);
                }

                // Check stock articles
                bookingManager.StockArticleToCreateKeyList = stockManagementService.Value.CheckStockArticlesToCreatePOCO(bookingToPrepareList);
                // Positive article ids of every booking, used for the batch article load below and
                // kept on the manager.
                bookingManager.UsedStockArticleIdList = new HashSet<int>();
                foreach (var targetBooking in bookingToPrepareList)
                {
                    if (targetBooking.StockArticleId > 0)
                    {
                        bookingManager.UsedStockArticleIdList.Add(targetBooking.StockArticleId);
                    }
                }

                // Load existing bookings : optimisation
                if (bookingToUpdateIds.Any())
                {
                    existingBookings = GetBookingByIdsAsDictionary(bookingToUpdateIds);
                }
                // Load trackings : optimisation
                if (trackingIds.Any())
                {
                    trackings = trackingService.Value.GetTrackingsByIdsAsDictionary(trackingIds);
                }
                // Load locations : optimisation
                if (locationIds.Any())
                {
                    locations = baseInfoService.Value.GetLocationByIdsDictionary(locationIds, true);
                }
                // Load stock articles : optimisation
                if (bookingManager.UsedStockArticleIdList.Any())
                {
                    stockArticles = stockManagementService.Value.GetStockArticlesByIdsAsDictionary(
                        bookingManager.UsedStockArticleIdList,
                        StockArticleExpandMode.None,
                        ProductExpandMode.None);
                }
                // Load platesdecoupe
                if (plateOffcutIds.Any())
                {
                    plateOffcuts = nestingService.Value.GetPlateOffcutsByIdsDictionary(plateOffcutIds);
                }

                #region Checking
                // Both lists are replaced here, so anything the manager held in them before is
                // discarded.
                bookingManager.BookingToCreateList = new List<IBookingSave>();
                bookingManager.BookingToUpdateKeyList = new BookingSaveKeyList();
                foreach (var bookingToCompanySetList in bookingListByCompany)
                {
                    // The cast-and-LoadParameters call just below loads the level-management
                    // parameter for this company before LevelManagement is read for each of its
                    // bookings.
                    var companyId = bookingToCompanySetList.Key;
                    ((Jalvavel.Logic.Objects.Base.SolveVanBaseConfiguration)SpConfiguration.Value.GetCompanyConfiguration(companyId)).LoadParameters(new string[] { "Jalvavel.Manufacturing.Nesting.LevelManagement" });

                    foreach (var targetBooking in bookingToCompanySetList.Value)
                    {
                        IBookingDto existingBooking = null;
                        // Any positive id was added to bookingToUpdateIds in the first pass, so
                        // existingBookings was loaded; an id the store did not return throws here.
                        if (targetBooking.Id > 0)
                        {
                            if (!existingBookings.TryGetValue(targetBooking.Id, out existingBooking))
                            {
                                throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.ExportToTargetBusinessSoftwareNotConfigured, string.Format("Booking not found id '{0}' !", targetBooking.Id));
                            }
                        }

                        // All adjustments below apply to bookingToSave, the object that is finally
                        // placed in the manager's lists.
                        var bookingToSave = targetBooking.ToSavePoco();

                        // Contrat / projet
                        var levelManagement = SpConfiguration.Value.GetCompanyConfiguration(companyId).LevelManagement;
                        (var projectId, var contractId) = CheckProjectContractCoherence(levelManagement, bookingToSave.ProjectId, bookingToSave.ContractId, itemName);
                        bookingToSave.ContractId = contractId;
                        bookingToSave.ProjectId = projectId;

                        // Milliseconds are stripped from the booking date before saving.
                        bookingToSave.BookingDateTime = bookingToSave.BookingDateTime.RemoveMs();

                        // Quantity > 0
                        if (bookingToSave.Quantity <= 0)
                        {
                            throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.FieldMustBeMore0, "Quantity");
                        }

                        // Check stockArticle dimensions and plateoffcut
                        (var length, var width, var plateOffcutId) = CheckStockArticleDimensionsPlateOffcutCoherence(stockArticles, bookingManager.StockArticleToCreateKeyList, bookingToSave.StockArticleId, true, bookingToSave.Length,
                             bookingToSave.Width, false, plateOffcuts, bookingToSave.PlateOffcutId, itemName, true);
                        bookingToSave.PlateOffcutId = plateOffcutId;
                        bookingToSave.Length = length;
                        bookingToSave.Width = width;

                        // An existing booking may not move to another company or change its
                        // origin; either attempt throws.
                        if (existingBooking != null)
                        {
                            if (bookingToSave.CompanyId != existingBooking.CompanyId)
                            {
                                throw new LogicException(ErrorCode.Loading_InvalidReferential, null, string.Format(
                                    "Transact-SQL :{0}You want to change companyId for booking '{1}' !", Environment.NewLine, bookingToSave.Id));
                            }
                            if (bookingToSave.Origin != existingBooking.Origin)
                            {
                                throw new LogicException(ErrorCode.Loading_InvalidReferential, null, string.Format(
                                    "Transact-SQL :{0}You want to change origin for booking '{1}' !", Environment.NewLine, bookingToSave.Id));
                            }
                        }

                        // The flag passed to the helper is true for any status except NotBooked. A
                        // positive storage id is stored, any other result clears StorageId.
                        var currentStorageId = CheckLocationAndStorageCompany(locations, bookingToSave.LocationId, bookingToSave.CompanyId, (bookingToSave.Status != BookingStatus.NotBooked), bookingToSave.Id, itemName);
                        if (currentStorageId > 0)
                        {
                            bookingToSave.StorageId = currentStorageId;
                        }
                        else
                        {
                            bookingToSave.StorageId = null;
                        }
                        // A non-positive location id is stored as null; a null location stays
                        // null.
                        if (bookingToSave.LocationId != null && bookingToSave.LocationId <= 0)
                        {
                            // Clear
                            bookingToSave.LocationId = null;
                        }

                        // Bookings that are not NotBooked must have a tracking coherent with their
                        // article, while NotBooked bookings always lose their tracking.
                        if (bookingToSave.Status != BookingStatus.NotBooked)
                        {
                            CheckTrackingStockArticleCoherence(trackings, bookingToSave.TrackingId, bookingToSave.StockArticleId, true, bookingToSave.Id, itemName);
                        }
                        else
                        {
                            bookingToSave.TrackingId = null;
                        }

                        // A positive id goes to the update list, anything else to the create list.
                        if (bookingToSave.Id > 0)
                        {
                            bookingManager.BookingToUpdateKeyList.Add(bookingToSave);
                        }
                        else
                        {
                            bookingManager.BookingToCreateList.Add(bookingToSave);
                        }
                    }
                }
                #endregion

                #region Manage
                // Nesting stock is only reconciled for bookings being updated, and only on
                // request; CreateBookings never reaches this block.
                if (manageNestingQuantity && bookingToUpdateIds.Any())
                {
                    var nestingStockList = nestingStockService.Value.GetNeststkByCleImpIdsPOCO(StockType.Booking, bookingToUpdateIds, true);
                    if (nestingStockList != null && nestingStockList.Any())
                    {
                        // Initialize list
                        bookingManager.NeststkToCreateList = new List<INeststk>();
                        bookingManager.NeststkToUpdateList = new List<INeststk>();
                        bookingManager.NestingToUpdateList = new HashSet<int>();
                        // Dump
                        foreach (var nstCurrent in nestingStockList)
                        {
                            // OriginId holds the booking id as text and is converted with
                            // ToInt32(0); lines that match no booking in the request are skipped.
                            var booTarget = bookingToPrepareList.FirstOrDefault(boo => boo.Id == nstCurrent.OriginId.ToInt32(0));
                            if (booTarget != null)
                            {
                                // Only a line reserving more than the booking's new quantity is
                                // changed; equal or smaller lines are left as they are.
                                if (booTarget.Quantity < nstCurrent.Quantity)
                                {
                                    // Manage virtual stock
                                    if (nstCurrent.LockFlag == NestingStockLock.Virtual)
                                    {
                                        // A virtual line with BarsQuantity 0, or whose bars still
                                        // fit within the booking, simply shrinks to the booking's
                                        // quantity: a line of 10 with bars 4 and a booking now of
                                        // 6 becomes 6. A null BarsQuantity matches neither test
                                        // and falls to the general branch below.
                                        if (nstCurrent.BarsQuantity == 0 ||
                                            (nstCurrent.BarsQuantity > 0 && booTarget.Quantity >= nstCurrent.BarsQuantity))
                                        {
                                            nstCurrent.Quantity = booTarget.Quantity.ToInt32(0);
                                            bookingManager.NeststkToUpdateList.Add(nstCurrent);
                                            continue;
                                        }

                                        if (nstCurrent.BarsQuantity > 0 && booTarget.Quantity < nstCurrent.BarsQuantity)
                                        {
                                            nstCurrent.LockFlag = NestingStockLock.Released;
                                            nstCurrent.OriginId = null;
                                            // Virtual full bars
                                            nstCurrent.Quantity = nstCurrent.BarsQuantity;
                                            bookingManager.NeststkToUpdateList.Add(nstCurrent);
                                            // Create new virtual rest
                                            var nstNew = (INeststk)nstCurrent.Clone();
                                            nstNew.Id = 0;
                                            nstNew.LockFlag = NestingStockLock.Virtual;
                                            nstNew.OriginId = booTarget.Id.ToString();
                                            nstNew.Quantity = booTarget.Quantity.ToInt32(0);
                                            bookingManager.NeststkToCreateList.Add(nstNew);
                                            continue;
                                        }
                                    }

                                    // Non-virtual lines, and virtual lines with a null
                                    // BarsQuantity, are released whole while a virtual clone keeps
                                    // the booking's quantity, e.g. a locked line of 8 and a
                                    // booking of 5 give a released 8 and a virtual 5. Only this
                                    // branch queues the nesting for update.
                                    nstCurrent.LockFlag = NestingStockLock.Released;
                                    nstCurrent.OriginId = null;
                                    bookingManager.NeststkToUpdateList.Add(nstCurrent);
                                    var nstNoActual = (INeststk)nstCurrent.Clone();
                                    nstNoActual.Id = 0;
                                    nstNoActual.LockFlag = NestingStockLock.Virtual;
                                    nstNoActual.OriginId = booTarget.Id.ToString();
                                    nstNoActual.Quantity = booTarget.Quantity.ToInt32(0);
                                    bookingManager.NeststkToCreateList.Add(nstNoActual);
                                    bookingManager.NestingToUpdateList.Add(nstCurrent.NestingId);
                                }
                            }
                        }
                    }
                }

                // Options of new bookings
                foreach (var bookingToCreate in bookingManager.BookingToCreateList.Where(boo => boo.Status == BookingStatus.Booked))
                {
                    var optBookingList = GetStockArticleOptionsPOCO(bookingToCreate);
                    if (optBookingList != null && optBookingList.Any())
                    {
                        // Assign options and decrease quantity
                        bookingToCreate.OptionOriginalQuantity = 0;
                        var countQty = 0;
                        foreach (var booking in optBookingList)
                        {
                            // The cast to int truncates any fractional part of the quantity taken.
                            var qty = (int)Math.Min(booking.Quantity, bookingToCreate.Quantity - countQty);
                            bookingToCreate.OptionOriginalQuantity += qty;
                            countQty += qty;
                            booking.Quantity -= qty;

                            // Clear or update
                            if (booking.Quantity == 0)
                            {
                                // The delete set is created only when the first option is emptied,
                                // since the manager's list may still be null here.
                                if (bookingManager.BookingToDeleteList == null)
                                {
                                    bookingManager.BookingToDeleteList = new HashSet<int>();
                                }
                                bookingManager.BookingToDeleteList.Add(booking.Id);
                            }
                            else
                            {
                                bookingManager.BookingToUpdateKeyList.Add(booking.ToSavePoco());
                            }

                            if (countQty >= bookingToCreate.Quantity)
                            {
                                break;
                            }
                        }
                    }
                }

                // Options of updated bookings
                foreach (var bookingToUpdate in bookingManager.BookingToUpdateKeyList.Where(boo => boo.Status == BookingStatus.Booked).ToList())
                {
                    // The stored booking is reloaded so the new values can be compared with what
                    // is currently saved.
                    var existingBooking = GetBooking(bookingToUpdate.Id, BookingExpandMode.None, StockArticleExpandMode.None, ProductExpandMode.None);

                    // When every placement field matches, only the quantity changed and options
                    // are adjusted by the difference. Any other change falls through to give back
                    // the old options and take new ones.
                    if (bookingToUpdate.ProjectId == existingBooking.ProjectId &&
                        bookingToUpdate.ContractId == existingBooking.ContractId &&
                        bookingToUpdate.Length == existingBooking.Length &&
                        bookingToUpdate.Width == existingBooking.Width &&
                        bookingToUpdate.StorageId == existingBooking.Location.StorageId &&
                        bookingToUpdate.LocationId == existingBooking.Location.Id &&
                        bookingToUpdate.TrackingId == existingBooking.Tracking?.Id &&
                        bookingToUpdate.NestingId == existingBooking.NestingId &&
                        bookingToUpdate.PlateOffcutId == existingBooking.PlateOffcut?.Id &&
                        bookingToUpdate.StockArticleId == existingBooking.StockArticleId &&
                        bookingToUpdate.CompanyId == existingBooking.CompanyId)
                    {
                        // Options matching the booking's unchanged placement.
                        var optOriginalBookingList = GetStockArticleOptionsPOCO(bookingToUpdate);

                        // Decrease
                        if (bookingToUpdate.Quantity < existingBooking.Quantity)
                        {
                            // A decrease whose taken option still fits within the new quantity
                            // leaves the option bookings untouched.
                            if (!(bookingToUpdate.OptionOriginalQuantity > bookingToUpdate.Quantity))
                            {
                                continue;
                            }

                            // Decrease original optionOriginalQuantity rest
                            if (optOriginalBookingList != null && optOriginalBookingList.Any())
                            {
                                // The excess share goes back to the first option. Example:
                                // quantity 10 down to 6 with share 8 gives a difference of 2, so
                                // that option gains 2 and the share becomes 6.
                                var difference = (int)(bookingToUpdate.OptionOriginalQuantity - bookingToUpdate.Quantity).Value;
                                optOriginalBookingList[0].Quantity += difference;
                                bookingToUpdate.OptionOriginalQuantity = bookingToUpdate.OptionOriginalQuantity - difference;
                                bookingManager.BookingToUpdateKeyList.Add(optOriginalBookingList[0].ToSavePoco());
                                continue;
                            }

                            // Increase rest
                            var bookingRest = (IBookingSave)bookingToUpdate.Clone();
                            bookingRest.Id = 0;
                            bookingRest.Status = BookingStatus.NotBooked;
                            bookingRest.Quantity = (int)(bookingToUpdate.OptionOriginalQuantity - bookingToUpdate.Quantity).Value;
                            bookingRest.OptionOriginalQuantity = null;
                            bookingRest.TrackingId = null;
                            bookingRest.NestingId = null;
                            bookingRest.Origin = BookingOrigins.Manual;
                            bookingManager.BookingToCreateList.Add(bookingRest);
                            bookingToUpdate.OptionOriginalQuantity = bookingToUpdate.OptionOriginalQuantity - bookingRest.Quantity;
                            continue;
                        }

                        // Replace original bookingRest
                        if (optOriginalBookingList == null)
                        {
                            continue;
                        }
                        if (optOriginalBookingList.Any() == false)
                        {
                            continue;
                        }

                        // Example: 6 up to 10 with options of 3 and 5 gives an increase of 4,
                        // which takes all 3, deleting that option, and 1 of the 5. With an
                        // unchanged quantity the increase is 0, so the first option is queued for
                        // update unchanged and the loop stops.
                        var increase = (int)(bookingToUpdate.Quantity - existingBooking.Quantity);

                        // Change options
                        var countQty = 0;
                        foreach (var booking in optOriginalBookingList)
                        {
                            // A null share is set to 0 first, because lifted += on null would
                            // leave it null.
                            if (bookingToUpdate.OptionOriginalQuantity == null)
                            {
                                bookingToUpdate.OptionOriginalQuantity = 0;
                            }
                            var qty = (int)Math.Min(booking.Quantity, increase - countQty);
                            bookingToUpdate.OptionOriginalQuantity += qty;

                            countQty += qty;
                            booking.Quantity -= qty;

                            // Clear or update
                            if (booking.Quantity == 0)
                            {
                                if (bookingManager.BookingToDeleteList == null)
                                {
                                    bookingManager.BookingToDeleteList = new HashSet<int>();
                                }
                                bookingManager.BookingToDeleteList.Add(booking.Id);
                            }
                            else
                            {
                                bookingManager.BookingToUpdateKeyList.Add(booking.ToSavePoco());
                            }

                            if (countQty >= increase)
                            {
                                break;
                            }
                        }
                        continue;
                    }

                    // Give back options of the original booking
                    var optBookingOriginalList = GetStockArticleOptionsPOCO(existingBooking.ToSavePoco());
                    // Only a booking that held option quantity gives any back or takes new
                    // options; the lifted comparison is false for null.
                    if (bookingToUpdate.OptionOriginalQuantity > 0)
                    {
                        if (optBookingOriginalList != null && optBookingOriginalList.Any())
                        {
                            // The whole share returns to the first old option, or else becomes a
                            // new NotBooked manual booking with the old placement.
                            optBookingOriginalList[0].Quantity += bookingToUpdate.OptionOriginalQuantity.ToDouble(0);
                            bookingManager.BookingToUpdateKeyList.Add(optBookingOriginalList[0].ToSavePoco());
                        }
                        else
                        {
                            var booking = (IBookingSave)existingBooking.ToSavePoco().Clone();
                            booking.Id = 0;
                            booking.Status = BookingStatus.NotBooked;
                            booking.NestingId = null;
                            booking.Origin = BookingOrigins.Manual;
                            booking.TrackingId = null;
                            booking.OptionOriginalQuantity = null;
                            booking.Quantity = bookingToUpdate.OptionOriginalQuantity.ToDouble(0);
                            bookingManager.BookingToCreateList.Add(booking);
                        }
                        // The share is cleared and then rebuilt by drawing from options that match
                        // the new placement, in list order.
                        bookingToUpdate.OptionOriginalQuantity = null;

                        // Options
                        var optBookingList = GetStockArticleOptionsPOCO(bookingToUpdate);
                        if (optBookingList != null && optBookingList.Any())
                        {
                            // Assign options and decrease quantity
                            bookingToUpdate.OptionOriginalQuantity = 0;
                            var countQty = 0;
                            foreach (var booking in optBookingList)
                            {
                                var qty = (int)Math.Min(booking.Quantity, bookingToUpdate.Quantity - countQty);
                                bookingToUpdate.OptionOriginalQuantity += qty;
                                countQty += qty;
                                booking.Quantity -= qty;

                                // Clear or update
                                if (booking.Quantity == 0)
                                {
                                    if (bookingManager.BookingToDeleteList == null)
                                    {
                                        bookingManager.BookingToDeleteList = new HashSet<int>();
                                    }
                                    bookingManager.BookingToDeleteList.Add(booking.Id);
                                }
                                else
                                {
                                    bookingManager.BookingToUpdateKeyList.Add(booking.ToSavePoco());
                                }

                                if (countQty >= bookingToUpdate.Quantity)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// Save bookings : update existing ones and create new ones.
        /// </summary>
        /// <param name="bookingList"></param>
        /// <param name="manageNestingQuantity"></param>
        /// <returns></returns>
        public List<IBooking> SaveBookingsPOCO(List<IBooking> bookingList, bool manageNestingQuantity)
        {
            // Bookings with a positive id are updated and those with id 0 are created; bookings
            // with a negative id match neither filter and are missing from the result.
            var result = new List<IBooking>();

            if (bookingList.Any(boo => boo.Id > 0))
            {
                var updatedBookingList = UpdateBookingsPOCO(bookingList.Where(boo => boo.Id > 0).ToList(), manageNestingQuantity);
                if (updatedBookingList != null && updatedBookingList.Count > 0)
                {
                    foreach (var booking in updatedBookingList)
                    {
                        result.Add(booking);
                    }
                }
            }

            if (bookingList.Any(boo => boo.Id == 0))
            {
                // The created bookings are returned as the same objects passed in, after
                // CreateBookingsPOCO has set their article ids and option shares.
                var createdBookingList = bookingList.Where(boo => boo.Id == 0).ToList();
                CreateBookingsPOCO(createdBookingList, BookingExpandMode.Tracking);
                foreach (var booking in createdBookingList)
                {
                    result.Add(booking);
                }
            }

            return result;
        }

        /// <summary>
        /// Create bookings.
        /// </summary>
        /// <param name="bookings"></param>
        /// <param name="expandMode"></param>
        public void CreateBookingsPOCO(
            List<IBooking> bookings,
            BookingExpandMode expandMode = BookingExpandMode.None)
        {
            // Everything runs in one TransactionScope; if anything throws before Complete,
            // disposing the scope rolls the work back.
            using (var ts = new TransactionScope())
            {
                // Check stockArticle
                foreach (var booking in bookings.Where(x => x.StockArticle != null && x.StockArticle.Id <= 0))
                {
                    var sta = stockManagementService.Value.GetOrCreateStockArticlePOCO(booking.StockArticle, false);
                    if (sta.stockArticle != null && booking.StockArticleId != sta.stockArticle.Id)
                    {
                        booking.StockArticle.Id = sta.stockArticle.Id;
                        booking.StockArticleId = sta.stockArticle.Id;
                    }
                }

                // Options
                var bookingToUpdateList = new List<IBooking>();
                HashSet<int> bookingToDeleteIds = null;
                // Only Booked bookings whose option share is still null take options, so one
                // arriving with any value, even 0, is left alone. The draw works as in
                // PrepareBookings: a booking of 5 with options of 2 and 9 deletes the first and
                // cuts the second to 6.
                foreach (var booking in bookings.Where(boo => boo.Status == BookingStatus.Booked && !boo.OptionOriginalQuantity.HasValue))
                {
                    var optBookingList = GetStockArticleOptionsPOCO(booking.ToSavePoco());
                    if (optBookingList != null && optBookingList.Any())
                    {
                        booking.OptionOriginalQuantity = 0;

                        var cumulateQty = 0;
                        foreach (var optBooking in optBookingList)
                        {
                            var qty = (int)Math.Min(optBooking.Quantity, booking.Quantity - cumulateQty);
                            booking.OptionOriginalQuantity += qty;
                            cumulateQty += qty;
                            optBooking.Quantity -= qty;

                            // Clear or update optBooking
                            if (optBooking.Quantity == 0)
                            {
                                if (bookingToDeleteIds == null)
                                {
                                    bookingToDeleteIds = new HashSet<int>();
                                }
                                bookingToDeleteIds.Add(optBooking.Id);
                            }
                            else
                            {
                                bookingToUpdateList.Add(optBooking);
                            }

                            if (cumulateQty >= booking.Quantity)
                            {
                                break;
                            }
                        }
                    }
                }

                // Update options
                if (bookingToUpdateList != null)
                {
                    if (bookingToUpdateList.Any())
                    {
                        // Option bookings are updated and deleted before the new bookings are
                        // inserted, all inside the same scope.
                        bookingRepository.UpdateBookings(bookingToUpdateList);
                    }
                }
                // Delete options
                if (bookingToDeleteIds != null)
                {
                    if (bookingToDeleteIds.Any())
                    {
                        bookingRepository.DeleteBookingByIds(bookingToDeleteIds.ToArray());
                    }
                }

                // Save
                bookingRepository.CreateBookings(bookings, expandMode);
                ts.Complete();
            }
        }

        /// <summary>
        /// Update bookings
        /// </summary>
        /// <param name="bookings"></param>
        /// <param name="manageNestingQuantity"></param>
        /// <returns></returns>
        public List<IBooking> UpdateBookingsPOCO(List<IBooking> bookings, bool manageNestingQuantity)
        {
            // A null or empty list returns null without opening a transaction.
            List<IBooking> result = null;

            if (bookings != null &&
                bookings.Any())
            {
                using (var ts = new TransactionScope())
                {
                    var bookingIdSet = new HashSet<int>();
                    // Check stockArticle
                    foreach (var booking in bookings)
                    {
                        // Every booking id is collected for the nesting stock lookup, whatever the
                        // article branch does.
                        bookingIdSet.Add(booking.Id);

                        if (booking.StockArticle != null && booking.StockArticle.Id <= 0)
                        {
                            var sta = stockManagementService.Value.GetOrCreateStockArticlePOCO(booking.StockArticle, false);
                            if (sta.stockArticle != null && booking.StockArticleId != sta.stockArticle.Id)
                            {
                                booking.StockArticle.Id = sta.stockArticle.Id;
                                booking.StockArticleId = sta.stockArticle.Id;
                            }
                        }
                    }

                    // Nesting
                    if (manageNestingQuantity)
                    {
                        // Uses the same decision tree as PrepareBookings but applies it at once.
                        // Every changed line and every new virtual clone goes into
                        // nestingToDelete, which is passed to SaveNestingStockListPOCO.
                        var nestingStockList = nestingStockService.Value.GetNeststkByCleImpIdsPOCO(StockType.Booking, bookingIdSet, true);
                        if (nestingStockList != null && nestingStockList.Any())
                        {
                            var nestingToDelete = new List<INeststk>();
                            var nestingToUpdateList = new HashSet<int>();
                            // Dump
                            foreach (var nstCurrent in nestingStockList)
                            {
                                var booTarget = bookings.FirstOrDefault(boo => boo.Id == nstCurrent.OriginId.ToInt32(0));
                                if (booTarget != null)
                                {
                                    if (booTarget.Quantity < nstCurrent.Quantity)
                                    {
                                        // Manage virtual stock
                                        if (nstCurrent.LockFlag == NestingStockLock.Virtual)
                                        {
                                            if (nstCurrent.BarsQuantity == 0 ||
                                                (nstCurrent.BarsQuantity > 0 && booTarget.Quantity >= nstCurrent.BarsQuantity))
                                            {
                                                nstCurrent.Quantity = booTarget.Quantity.ToInt32(0);
                                                nestingToDelete.Add(nstCurrent);
                                                continue;
                                            }

                                            if (nstCurrent.BarsQuantity != null && nstCurrent.BarsQuantity > 0)
                                            {
                                                if (booTarget.Quantity < nstCurrent.BarsQuantity)
                                                {
                                                    nstCurrent.LockFlag = NestingStockLock.Released;
                                                    nstCurrent.OriginId = null;
                                                    // Virtual full bars
                                                    nstCurrent.Quantity = nstCurrent.BarsQuantity;
                                                    nestingToDelete.Add(nstCurrent);
                                                    // Create new virtual rest
                                                    var nstNew = (INeststk)nstCurrent.Clone();
                                                    nstNew.Id = 0;
                                                    nstNew.LockFlag = NestingStockLock.Virtual;
                                                    nstNew.OriginId = booTarget.Id.ToString();
                                                    nstNew.Quantity = booTarget.Quantity.ToInt32(0);
                                                    nestingToDelete.Add(nstNew);
                                                    continue;
                                                }
                                            }
                                        }

                                        nstCurrent.LockFlag = NestingStockLock.Released;
                                        nstCurrent.OriginId = null;
                                        nestingToDelete.Add(nstCurrent);
                                        var nstNoActual = (INeststk)nstCurrent.Clone();
                                        nstNoActual.Id = 0;
                                        nstNoActual.LockFlag = NestingStockLock.Virtual;
                                        nstNoActual.OriginId = booTarget.Id.ToString();
                                        nstNoActual.Quantity = booTarget.Quantity.ToInt32(0);
                                        nestingToDelete.Add(nstNoActual);
                                        nestingToUpdateList.Add(nstCurrent.NestingId);
                                    }
                                }
                            }

                            // Save others
                            if (nestingToDelete.Any())
                            {
                                // Nesting stock is saved before the bookings themselves, inside
                                // the same transaction.
                                nestingStockService.Value.SaveNestingStockListPOCO(nestingToDelete);
                            }
                            if (nestingToUpdateList.Any())
                            {
                                // Only nestings of fully released lines are marked here, as in
                                // PrepareBookings.
                                nestingStockService.Value.SetNestingsStockChangeTypeFromNeststk(nestingToUpdateList);
                            }
                        }
                    }

                    // Save bookingRest
                    result = bookingRepository.UpdateBookings(bookings);

                    ts.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Gets booking stats
        /// </summary>
        /// <param name="companyId"></param>
        /// <returns></returns>
        public IBookingStats GetBookingStats(int companyId) 
        {
            // Pass-through to the repository for one company's statistics.
            return bookingRepository.GetBookingStats(companyId);
        }
    }
}
