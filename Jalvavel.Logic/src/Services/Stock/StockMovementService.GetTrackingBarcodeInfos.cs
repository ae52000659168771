/*
 * Builds barcode details for a single stock movement and holds helpers for handling stock
 * feedback. GetTrackingBarcodeInfos loads the movement and expands its tracking through the
 * tracking service. It then adds location and plate offcut details from the base-info and nesting
 * services. Both booking getters share the bookingsByCompany field as a cache: ReadParameters sets
 * it back to null, the first getter to run fills it, and later calls return that list whichever
 * query filled it. ReadParameters also copies company settings into fields, while FindLowestGap,
 * GetMaxDate and ExactMatchOk choose or compare stock entries against scanned dimensions.
 */
using ValvoNia.Base.Constants;
using ValvoNia.Base.Enums;
using Jalvavel.Logic.Mappers.Stock;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Feedback;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Repositories.Stock;
using Jalvavel.Logic.Services.Analysis;
using Jalvavel.Logic.Services.Base;
using Jalvavel.Logic.Services.Nesting;
using ZalneBex.Base;
using ZalneBex.Enums.Base;
using ZalneBex.Enums.Stock;
using ZalneBex.Nesting;
using ZalneBex.Stock;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Transactions;

namespace Jalvavel.Logic.Services.Stock
{
    internal partial class StockMovementService : ServiceBase, IStockMovementService
    {
        /// <summary>
        /// When the id matches no movement, an empty TrackingBarcodeInfoDto is returned rather than
        /// null, so callers get no Tracking, Location or PlateOffcut in that case.
        /// </summary>
        public ITrackingBarcodeInfoDto GetTrackingBarcodeInfos(IStockMovementBarcodeArgsDto stockMovementBarcodeArgs)
        {
            List<ITrackingDto> trackings = null;
            ITrackingBarcodeInfoDto trackingBarcodeInfos = new TrackingBarcodeInfoDto();
            // Deliveries are expanded to detail level only when the caller asks for Product;
            // otherwise only the delivery itself is expanded.
            DeliveryExpandMode deliveryExpandMode = DeliveryExpandMode.DeliveryDetail;
            if (!stockMovementBarcodeArgs.ExpandMode.HasFlag(TrackingExpandMode.Product))
            {
                deliveryExpandMode = DeliveryExpandMode.Delivery;
            }

            IStockMovementDto stockMovement = null;
            // Only the first returned movement is used, even if the service gives back more than
            // one.
            var stockMovements = this.GetStockMovements(new HashSet<int>() { stockMovementBarcodeArgs.StockMovementId });
            if (stockMovements != null && stockMovements.Count > 0)
            {
                stockMovement = stockMovements.First();
                trackings = new List<ITrackingDto> { stockMovement.Tracking };

                // Expansion uses the caller's ExpandMode for the tracking, while certificates,
                // delivery details and stock articles are not expanded.
                this.trackingService.Value.ExpandTrackings(trackings, stockMovementBarcodeArgs.ExpandMode, CertificateExpandMode.None, deliveryExpandMode, DeliveryDetailExpandMode.None, StockArticleExpandMode.None);
            }

            if (stockMovement == null)
            {
                return trackingBarcodeInfos;
            }

            // This runs after expansion, so any StockArticle set on the tracking during expansion
            // is replaced by the movement's own article.
            stockMovement.Tracking.StockArticle = stockMovement.StockArticle; // Override due to stand alone StockArticle details

            // The as cast leaves Tracking null if the movement's tracking is not a TrackingDto.
            trackingBarcodeInfos.Tracking = stockMovement.Tracking as TrackingDto;

            // Zero or negative dimensions are reported as 0, for example a Length of -5 becomes 0
            // and 1200 stays 1200.
            trackingBarcodeInfos.Length = stockMovement.Length > 0 ? stockMovement.Length : 0;
            trackingBarcodeInfos.Width = stockMovement.Width > 0 ? stockMovement.Width : 0;

            if (stockMovement != null)
            {
                // A null Location makes the lifted comparison false, so no lookup is made.
                if (stockMovement.Location?.Id > 0)
                {
                    // Only the first location returned for this id is kept; a null or empty result
                    // leaves Location unset.
                    var locs = this.baseInfoService.Value.GetLocations(-1, null, stockMovement.Location.Id);
                    if (locs != null && locs.Count > 0)
                    {
                        trackingBarcodeInfos.Location = locs.First() as LocationDto;
                    }
                }
            }

            if (stockMovement != null)
            {
                if (stockMovement.PlateOffcut?.Id > 0)
                {
                    // The offcut is fetched by its id alone, and the first match is kept.
                    var platesOffcut = this.nestingService.Value.GetPlateOffcutsByIds(new HashSet<int>() { stockMovement.PlateOffcut.Id });
                    if (platesOffcut != null && platesOffcut.Count > 0)
                    {
                        trackingBarcodeInfos.PlateOffcut = platesOffcut.First() as PlateOffcutDto;
                    }
                }
            }

            return trackingBarcodeInfos;
        }
        
        /// <summary>
        /// Hands the ids straight to the repository and returns its result unchanged.
        /// </summary>
        public List<IStockMovement> GetStockMovementByIdsForDeletePOCO(HashSet<int> ids)
        {
            return (this.stockMovementRepository.GetStockMovementByIdsForDelete(ids));
        }

        public void ManageDeleteStockMovement(IDeleteStockMovementManager deleteStockMovementManager)
        {
            this.stockMovementRepository.ManageDeleteStockMovement(deleteStockMovementManager);
        }

        /// <summary>
        /// Looks up a non-public instance method by name on the runtime type and returns its
        /// Description attribute text. If the method or the attribute is not found, it returns the
        /// name itself, so a public method always gives back its name.
        /// </summary>
        private string GetMethodDescription(string methodName)
        {
            string methodDescription = methodName;
            var stackTrace = this.GetType().GetMethod(methodName, BindingFlags.NonPublic | BindingFlags.Instance);
            if (stackTrace != null)
            {
                var attWatchdogLogAttribute = (DescriptionAttribute)Attribute.GetCustomAttribute(stackTrace, typeof(DescriptionAttribute));
                if (attWatchdogLogAttribute != null)
                {
                    methodDescription = attWatchdogLogAttribute.Description;
                }
            }
            return methodDescription;
        } 

        /// <summary>
        /// The first call queries all bookings of the feedback's company and caches them. A null
        /// service result is cached as an empty list, so the query is not repeated until
        /// ReadParameters clears the cache.
        /// </summary>
        private List<IBooking> GetBookingsByCompany(IFeedbackBarStock feedbackBarStock)
        {
            if (this.bookingsByCompany == null)
            {
                var bookings = this.bookingService.Value.GetBookings(feedbackBarStock.CompanyId, -1, -1, -1, -1, -1, -1, -1, -1, -1, BookingStatus.None, BookingExpandMode.Product | BookingExpandMode.StockArticle | BookingExpandMode.Location | BookingExpandMode.Tracking, StockArticleExpandMode.None, ProductExpandMode.None); // Must expand StockArticle to ensure migration of Booking quantities, expand Tracking to manage existing Booking versus Barcode Tracking, expand Product to be able to complete StockArticle name
                if (bookings != null)
                {
                    bookingsByCompany = bookings.Select(x => BookingMapper.ToPoco(x)).ToList();
                }
                else
                {
                    bookingsByCompany = new List<IBooking>();
                }
            }
            return bookingsByCompany;
        }

        /// <summary>
        /// Shares the bookingsByCompany cache. If GetBookingsByCompany already filled it, trkIds
        /// are ignored and the company-wide list is returned, and a list loaded here is likewise
        /// returned by later GetBookingsByCompany calls.
        /// </summary>
        private List<IBooking> GetBookingsForAutoStockOutputFix(HashSet<int> trkIds)
        {
            if (this.bookingsByCompany == null)
            {
                var booking = this.bookingService.Value.GetBookingsByTrackingIds(trkIds, BookingExpandMode.Product | BookingExpandMode.StockArticle | BookingExpandMode.Location | BookingExpandMode.Tracking, StockArticleExpandMode.None, ProductExpandMode.None); // Must expand StockArticle to ensure migration of Booking quantities, expand Tracking to manage existing Booking versus Barcode Tracking, expand Product to be able to complete StockArticle name

                this.bookingsByCompany = booking.Select(x => BookingMapper.ToPoco(x)).ToList();
            }
            return bookingsByCompany;
        }

        // For StockRefillCSL (Optimize only) and StockRefillCutBox (Optimize only)
        private StockLevelList GetStockLevels(IFeedbackBarStock feedbackBarStock)
        {
            // Stays null when the service finds no stock levels, so callers get null rather than
            // an empty list.
            StockLevelList stockLevelList = null;
            DateTime dateFrom = feedbackBarStock.DateTime;
            if (feedbackBarStock != null)
            {
                // Feedback Barcode do not have second, so looking for StockMovement changes within the current minute, in case of multi CSL(s) having different Stock scan
                dateFrom = dateFrom.AddSeconds(feedbackBarStock.DateTime.Second * -1);

                IStockLevelFilterDto stockLevelFilter = new StockLevelFilterDto()
                {
                    CompanyId = feedbackBarStock.CompanyId,
                    StorageDetail = true,
                    TrackingDetail = true,
                    DateTime = dateFrom,
                    Unbooked = true
                };

                var objects = this.stockManagementService.Value.GetStockLevels(stockLevelFilter); // Look for existing StockMovement > DateTimeFrom
                // Each result is mapped to a StockLevel; a null service result leaves stockLevels
                // null.
                var stockLevels = objects?.Select(x => StockLevelMapper.ToPoco.StockLevelDto(x as StockLevelDto) as StockLevel);

                if (stockLevels != null)
                {
                    // An empty sequence also leads to a null return.
                    if (stockLevels.Any())
                    {
                        stockLevelList = new StockLevelList(stockLevels);
                    }
                }
            }
            return stockLevelList;
        }

        /// <summary>
        /// Clearing the booking cache here means the next booking getter reloads for the current
        /// context. The tolerance is stored as a fraction, for example 5 becomes 0.05.
        /// </summary>
        private void ReadParameters(int cpyId)
        {
            bookingsByCompany = null;

            stockScrapSizeIncrement = SpConfiguration.Value.GetCompanyConfiguration(cpyId).ScrapSizeIncrement;
            stockLevelManagement = SpConfiguration.Value.GetCompanyConfiguration(cpyId).LevelManagement;
            stockDimensionTolerance = SpConfiguration.Value.GetCompanyConfiguration(cpyId).DimensionTolerance / 100d;

            ((SolveVanBaseConfiguration)SpConfiguration.Value.GetCompanyConfiguration(cpyId)).LoadParameters(new string[] { ParameterConstants.ParamCompany, ParameterConstants.ParamCMD, ParameterConstants.ParamWorkflows, ParameterConstants.ParamQualityManagement });
            // PreAssembly is read only after the named parameter groups have been loaded into the
            // company configuration.
            paramPreAssembly = SpConfiguration.Value.GetCompanyConfiguration(cpyId).PreAssembly;
        }

        /// <summary>
        /// Picks the entry whose length is closest to the scanned length, but a later entry with a
        /// closer width clears the choice unless it also won on length. Example with scan L=1000,
        /// W=50: A(L=1010, W=60) wins with a length gap of 10 and keeps the width gap of 10.
        /// B(L=1100, W=52) has a larger length gap but a smaller width gap of 2, so the result
        /// becomes null.
        /// </summary>
        private IStockInfoBase FindLowestGap(IEnumerable<IStockInfoBase> stockLevelBaseList, IFeedbackBarStock feedbackBarStock)
        {
            double? minValue = null;
            double? minWidthValue = null;
            IStockInfoBase stockResult = null;
            bool isPeerfectLength = false;

            if (stockLevelBaseList != null)
            {
                if (stockLevelBaseList.Any())
                {
                    foreach (IStockInfoBase stockLevelBase in stockLevelBaseList)
                    {
                        // The flag is reset for each entry so that only a length win by this same
                        // entry protects the result from a width win.
                        isPeerfectLength = false;

                        // Entries with zero or negative length can never be chosen on length.
                        if (stockLevelBase.Length > 0)
                        {
                            double value = Math.Abs(stockLevelBase.Length - feedbackBarStock.Length);
                            if (!minValue.HasValue || value < minValue)
                            {
                                minValue = value;
                                stockResult = stockLevelBase;
                                isPeerfectLength = true;
                            }
                        }

                        // Width is only weighed when the scan carries a positive width.
                        if (feedbackBarStock.Width > 0)
                        {
                            double widthValue = Math.Abs(stockLevelBase.Width - feedbackBarStock.Width);
                            if (!minWidthValue.HasValue || widthValue < minWidthValue)
                            {
                                minWidthValue = widthValue;
                                if (!isPeerfectLength)
                                {
                                    stockResult = null;
                                }
                            }
                        }
                    }
                }
            }
            return stockResult;
        }

        /// <summary>
        /// Returns the booking with the latest BookingDateTime, or null for a null or empty list.
        /// OrderByDescending is stable, so among equal dates the one earliest in the list wins.
        /// </summary>
        private IStockInfoBase GetMaxDate(List<IBooking> bookings)
        {
            IBooking booking = null;
            if (bookings != null && bookings.Count > 0)
            {
                booking = bookings.OrderByDescending(book => book.BookingDateTime).FirstOrDefault();
            }
            return booking;
        }

        /// <summary>
        /// A matching positive plate offcut id counts as a match at once. A null or non-positive
        /// scan id, or a different booking id, falls back to exact equality of both length and
        /// width as doubles.
        /// </summary>
        private bool ExactMatchOk(IStockInfoBase booking, IStockDimension feedbackBarStock)
        {
            int? fbsPoId = feedbackBarStock.PlateOffcutId;

            if (fbsPoId > 0)
            {
                int? bookPoId = booking.PlateOffcutId;
                if (bookPoId == fbsPoId)
                {
                    return true;
                }
            }

            return booking.Length == feedbackBarStock.Length && booking.Width == feedbackBarStock.Width;
        }
    }
}
