/*
 * Plans and performs stock exits for shipped products, where each line comes from either a
 * shipment detail or a package detail. GetShippingProductToDestock loads the lines through
 * GetShippingProductToDestockPOCO. On request it also proposes stock levels to take each line's
 * quantity from, running one stock level query per prepared date. DestockShippingProducts checks
 * the caller's chosen bookings and tracking locations against lines reloaded from the repository.
 * It reduces in-memory booking and level quantities as it goes, builds one exit movement and one
 * project row per chosen source, and hands everything to the repository in a single save. Both
 * methods allocate greedily in list order, so earlier lines use up shared quantities before later
 * ones.
 */
using ZalneBex.Ship;
using ObvaTec.Framework.Lab.Secrets;
namespace Jalvavel.Logic.Services.Ship
{
    using ValvoNia.Base.Extensions;
    using Jalvavel.Logic.Mappers.Ship;
    using Jalvavel.Logic.Mappers.Stock;
    using Jalvavel.Logic.Objects.Base;
    using Jalvavel.Logic.Objects.Ship;
    using Jalvavel.Logic.Objects.Stock;
    using Jalvavel.Logic.Repositories.Ship;
    using Jalvavel.Logic.Repositories.Stock;
    using Jalvavel.Logic.Services.Stock;
    using ZalneBex.Enums;
    using ZalneBex.Enums.Stock;
    using ZalneBex.ProjectManager;
    using ZalneBex.Stock;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// The shipment service.
    /// </summary>
    /// <seealso cref="Sp.Logic.Services.ServiceBase" />
    /// <seealso cref="Sp.Logic.Services.Ship.IShipmentService" />
    internal class ShipmentService : ServiceBase, IShipmentService
    {
        /// <summary>
        /// The shipment repository.
        /// </summary>
        private readonly IShipmentRepository shipmentRepository;

        /// <summary>
        /// The stock movement repository.
        /// </summary>
        private Lazy<IStockMovementRepository> stockMovementRepository;

        /// <summary>
        /// The stock management service.
        /// </summary>
        private Lazy<IStockManagementService> stockManagementService;

        /// <summary>
        /// The booking service.
        /// </summary>
        private Lazy<IBookingService> bookingService;

        /// <summary>
        /// The stock movement service.
        /// </summary>
        private Lazy<IStockMovementService> stockMovementService;

        /// <summary>
        /// Only the shipment repository is used directly. The other four dependencies are wrapped
        /// in Lazy and resolved on first use of Value, so a lookup without destock proposals never
        /// builds the stock or booking services.
        /// </summary>
        public ShipmentService(IShipmentRepository shipmentRepository, Lazy<IStockManagementService> stockManagementService, Lazy<IBookingService> bookingService, Lazy<IStockMovementService> stockMovementService, Lazy<IStockMovementRepository> stockMovementRepository)
        {
            // The constructor checks nothing; a missing dependency shows up only when a method
            // first dereferences it.
            this.shipmentRepository = shipmentRepository;
            this.bookingService = bookingService;
            this.stockMovementRepository = stockMovementRepository;
            this.stockManagementService = stockManagementService;
            this.stockMovementService = stockMovementService;
        }

        /// <summary>
        /// Gets the shipping products to destock.
        /// </summary>
        /// <param name="args">The arguments.</param>
        public List<IShippingProductDto> GetShippingProductToDestock(IShippingProductArgsDto args)
        {
            // A null argument is rejected before any repository call is made.
            if (args == null)
            {
                throw new ArgumentNullException(LightSecretSilo.kBafiwowhMUpNeXQwZZ(31418));
            }

            // Returns the lines as loaded; destock proposals are added only when WithDestock is
            // set.
            var shippingProductList = ShipmentMapper.ToShippingProductDtoList(this.GetShippingProductToDestockPOCO(args.CompanyId, args.ShipmentIds, args.PackageIds, args.WithPackageShipmentDetail));

            #region add destock infos

            if (args.WithDestock)
            {
                // A null or empty list from the mapper skips the whole proposal step and is
                // returned as it is.
                if (shippingProductList?.Any() == true)
                {
                    // Keyed by the exact DateTime. Two lines prepared on the same day at 08:00 and
                    // 09:00 get two separate filters and two separate queries; two lines at the
                    // same instant share one.
                    var stockLevelFilterByDateTimeDict = new Dictionary<DateTime, IStockLevelFilterDto>();

                    foreach (var shippingProduct in shippingProductList)
                    {
                        // Lines without a stock article or without a prepared date add nothing to
                        // the filters.
                        if (shippingProduct.StockArticleId != null)
                        {
                            var stockArticleId = shippingProduct.StockArticleId ?? 0;
                            var preparedDateTime = shippingProduct.PreparedDateTime;
                            if (preparedDateTime != null)
                            {
                                var datetime = (DateTime)preparedDateTime;
                                // One filter per prepared date: all articles shipped at the same
                                // date share a single stock level query instead of one query per
                                // line.
                                if (stockLevelFilterByDateTimeDict.TryGetValue(datetime, out IStockLevelFilterDto filter) == true)
                                {
                                    // StockArticleIds is a HashSet, so several lines of the same
                                    // article at the same date add the id only once and the query
                                    // is not widened.
                                    filter.StockArticleIds.Add(stockArticleId);
                                }
                                else
                                {
                                    // The first line seen for a date creates its filter, carrying
                                    // the caller's company id; location, project and contract are
                                    // set to 0 on every filter built here.
                                    stockLevelFilterByDateTimeDict.Add(datetime, new StockLevelFilterDto()
                                    {
                                        CompanyId = args.CompanyId,
                                        DateTime = datetime,
                                        StockArticleIds = new HashSet<int>() { stockArticleId },
                                        LocationId = 0,
                                        ProjectId = 0,
                                        ContractId = 0
                                    });
                                }
                            }
                        }
                    }

                    // Each date maps to the list its query returned. The level objects in these
                    // lists are the ones reduced in place during allocation, which is how lines
                    // later in the list see less stock.
                    var stockLevelByDateTimeDict = new Dictionary<DateTime, List<IStockLevelDto>>();
                    if (stockLevelFilterByDateTimeDict.Any() == true)
                    {
                        // One query is made per distinct prepared date, in the order the dates
                        // were first met in the line list.
                        foreach (var filterByDateTime in stockLevelFilterByDateTimeDict.Values)
                        {
                            // Each date's query must return something; an empty result throws and
                            // aborts the whole call, even if only one line needed that date.
                            var stockLevelList = this.stockManagementService.Value.GetStockLevelsAndBookingsByStaIds(filterByDateTime);
                            if (stockLevelList == null || stockLevelList.Any() == false)
                            {
                                throw this.GetBusinessErrorLogicException(BusinessErrorMessageEnum.NoResultAvailable, string.Format(LightSecretSilo.kBafiwowhMUpNeXQwZZ(30806), LightSecretSilo.kBafiwowhMUpNeXQwZZ(32691), filterByDateTime.DateTime));
                            }

                            // The filter's DateTime was set from a non-null prepared date when it
                            // was created, so this cast always has a value.
                            stockLevelByDateTimeDict.Add((DateTime)filterByDateTime.DateTime, stockLevelList);
                        }
                    }

                    // Second pass: each line is served from the shared level lists built above,
                    // starting from its full QuantityToShip.
                    foreach (var shippingProduct in shippingProductList)
                    {
                        // A line without a stock article uses id 0 here. It still gets an empty
                        // proposal list when another line shares its prepared date, and it can
                        // only match levels whose article id is 0.
                        var stockArticleId = shippingProduct.StockArticleId ?? 0;
                        var preparedDateTime = shippingProduct.PreparedDateTime;
                        var stockLevelBookingToDestockList = new List<StockLevelDto>();

                        // caution here quantity to destock is in the other sense than the method destock because the quantity is the exact amount requested whereas for other method quantity is to remove from current quantity
                        var remainingQuantityToDestock = shippingProduct.QuantityToShip;

                        // by project : try first to find a destock with a project
                        // for each project get the theorical level quantity : the real level minus the bookings affected to other locations / packages

                        var stockLevelList = preparedDateTime != null && stockLevelByDateTimeDict.TryGetValue((DateTime)preparedDateTime, out List<IStockLevelDto> stockLevelList2) == true ? stockLevelList2 : null;

                        // With no list for this date, the line had no prepared date or its date
                        // produced no filter, and its proposal list is left as the mapper set it.
                        if (stockLevelList != null)
                        {
                            if (stockLevelList.Any())
                            {
                                // The proposal list is only created when levels exist for the
                                // date; if no level matches, it stays empty and the remaining
                                // quantity is not reported anywhere.
                                shippingProduct.StockLevelBookingToDestockList = new List<StockLevelDto>();

                                // get the stockLevel matching the stockArticle / project / contract
                                var matchingStockLevels = stockLevelList.Where(level => level.StockArticleId == stockArticleId && (level.Project?.Id ?? 0) == shippingProduct.ProjectId && (level.Contract?.Id ?? 0) == shippingProduct.ContractId).OrderByDescending(level => level.Project != null && level.Project.Id == shippingProduct.ProjectId && level.Contract != null && level.Contract.Id == shippingProduct.ContractId);

                                // matchingStockLevels is a deferred query, run once by Any and
                                // again by foreach. Both runs give the same sequence because the
                                // filter and sort read only article, project and contract, never
                                // the quantities changed in the loop. OrderByDescending on a bool
                                // puts true first, so levels carrying both a project and a
                                // contract object are tried before the others. Levels without them
                                // match only when the line's project and contract ids equal 0.
                                if (matchingStockLevels != null && matchingStockLevels.Any() == true)
                                {
                                    // Greedy allocation: each level either covers the whole
                                    // remainder and ends the loop, or gives all it has. Levels
                                    // already at zero are passed over, and the search goes on to
                                    // the next level.
                                    foreach (var matchingStockLevel in matchingStockLevels)
                                    {
                                        // we take just what we need
                                        if (matchingStockLevel.StockQuantity >= remainingQuantityToDestock)
                                        {
                                            // The clone carries only the needed quantity into the
                                            // result, while the shared level is reduced below;
                                            // later products for the same date and article
                                            // therefore see only what is left, so the order of
                                            // shippingProductList decides who gets stock first.
                                            // Example: level 10, first product needs 4, second
                                            // needs 8: the first gets 4, the second gets the
                                            // remaining 6 and then looks for more.
                                            var stockLevelToDestockCopy = (StockLevelDto)matchingStockLevel.Clone();
                                            stockLevelToDestockCopy.StockQuantity = remainingQuantityToDestock;
                                            shippingProduct.StockLevelBookingToDestockList.Add(stockLevelToDestockCopy);

                                            // we remove what we used
                                            matchingStockLevel.StockQuantity -= remainingQuantityToDestock;
                                            // Setting the remainder to zero marks the line as
                                            // fully covered, and break keeps later levels for this
                                            // article and date untouched for the following lines.
                                            remainingQuantityToDestock = 0;
                                            break;
                                        }
                                        else if (matchingStockLevel.StockQuantity > 0)
                                        {
                                            // we take all we can
                                            var stockLevelToDestockCopy = (StockLevelDto)matchingStockLevel.Clone();
                                            // The clone is taken before the level is zeroed, so it
                                            // carries the full remaining quantity of this level as
                                            // the amount to destock from it.
                                            shippingProduct.StockLevelBookingToDestockList.Add(stockLevelToDestockCopy);

                                            // we determine what is still needed
                                            remainingQuantityToDestock -= matchingStockLevel.StockQuantity.ToInt32(0);

                                            // we remove all we used
                                            matchingStockLevel.StockQuantity = 0;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            #endregion

            // Returns the mapped lines with any proposals attached to them.
            return shippingProductList;
        }

        /// <summary>
        /// Gets the shipping product to destock poco.
        /// </summary>
        public List<IShippingProduct> GetShippingProductToDestockPOCO(int companyId, HashSet<int> shipmentIds, HashSet<int> packageIds, bool withPackageShipmentDetail)
        {
            // Used by both flows. DestockShippingProducts always asks for package-shipment
            // details, while GetShippingProductToDestock passes on the caller's flag.
            return this.shipmentRepository.GetShippingProductToDestock(companyId, shipmentIds, packageIds, withPackageShipmentDetail);
        }

        /// <summary>
        /// Destocks the shipping products.
        /// </summary>
        /// <param name="shippingProductToDestockDtoList">The shipping product to destock dto list.</param>
        /// <param name="allowPartialDestock">if set to <c>true</c> [allow partial destock].</param>
        public bool DestockShippingProducts(int companyId, List<IShippingProductToDestockDto> shippingProductToDestockDtoList, bool allowPartialDestock)
        {
            // Stays false on every early return and is replaced only by the value the repository
            // returns after a save.
            bool result = false;

            ((SolveVanBaseConfiguration)SpConfiguration.Value.GetCompanyConfiguration(companyId)).LoadParameters(new string[] { LightSecretSilo.kBafiwowhMUpNeXQwZZ(31436), LightSecretSilo.kBafiwowhMUpNeXQwZZ(31436) });

            #region check method arg

            // Checked copies of the input lines, kept in input order. The algorithm below walks
            // this list, so input order decides which line draws first from a shared booking or
            // level.
            List<IShippingProductToDestock> shippingProductToDestockList = new List<IShippingProductToDestock>();

            // Null or empty input is not treated as an error: nothing is loaded or saved and false
            // is returned.
            if (shippingProductToDestockDtoList == null || shippingProductToDestockDtoList.Any() == false)
            {
                return result;
            }

            // Collected while checking the input. Shipment and package ids drive the reload of
            // stored lines, and booking ids drive the booking lookup by id.
            var shipmentIds = new HashSet<int>();
            var packageIds = new HashSet<int>();
            var bookingIds = new HashSet<int>();
            // Any invalid entry throws, so a single bad line rejects the whole call before
            // anything is loaded or saved.
            foreach (var shippingProduct in shippingProductToDestockDtoList)
            {
                //// a shipping product can be a shipment detail if shipment id is present or a package detail if package id is present

                int? shipmentId = null;
                int? packageId = null;
                int? shipmentDetailId = null;
                int? packageDetailId = null;

                // shipmentDetail
                if (shippingProduct.ShipmentId > 0)
                {
                    // A positive ShipmentId wins even when PackageId is also set, so such a line
                    // is always handled as a shipment detail.
                    shipmentId = shippingProduct.ShipmentId;
                    shipmentIds.Add((int)shippingProduct.ShipmentId);

                    if (shippingProduct.ShipmentDetailId > 0)
                    {
                        shipmentDetailId = shippingProduct.ShipmentDetailId;
                        // A shipment detail keeps its PackageDetailId as given, because the later
                        // pairing with stored lines compares all four ids, and a package detail id
                        // also changes the movement origin.
                        packageDetailId = shippingProduct.PackageDetailId;
                    }
                    else
                    {
                        // A shipment line without a positive shipment detail id is rejected.
                        throw this.GetBusinessErrorLogicException(BusinessErrorMessageEnum.TechnicalError, LightSecretSilo.kBafiwowhMUpNeXQwZZ(31257));
                    }
                }
                else if (shippingProduct.PackageId > 0)
                {
                    // packageDetail

                    packageId = shippingProduct.PackageId;
                    // Package lines leave ShipmentId and ShipmentDetailId null. The shipment
                    // detail, if any, is read later from the stored line.
                    packageIds.Add((int)shippingProduct.PackageId);

                    if (shippingProduct.PackageDetailId > 0)
                    {
                        packageDetailId = shippingProduct.PackageDetailId;
                    }
                    else
                    {
                        throw this.GetBusinessErrorLogicException(BusinessErrorMessageEnum.TechnicalError, LightSecretSilo.kBafiwowhMUpNeXQwZZ(31161));
                    }
                }
                else
                {
                    // A line with neither a positive ShipmentId nor a positive PackageId is
                    // rejected.
                    throw this.GetBusinessErrorLogicException(BusinessErrorMessageEnum.TechnicalError, LightSecretSilo.kBafiwowhMUpNeXQwZZ(31114));
                }

                var shippingProductToDestock = new ShippingProductToDestock()
                {
                    ShipmentId = shipmentId,
                    PackageId = packageId,
                    ShipmentDetailId = shipmentDetailId,
                    PackageDetailId = packageDetailId,
                    StockLevelBookingList = new List<IShippingProductToDestockStockLevelBooking>(),
                };

                // build a shippingProductToStockLevelBooking list with stockLevelId / shipping location (trackingId / locationId)/ quantity

                // 1. a shippingProductToDestockDto = 1 shippingProductToDestock = 1 or several shippingProductToStockLevelBooking
                if (shippingProduct.StockLevelBookingList?.Any() == true)
                {
                    // Every entry must have a positive quantity; a zero or negative quantity
                    // throws instead of being skipped.
                    foreach (var shippingStockLevelBooking in shippingProduct.StockLevelBookingList)
                    {
                        // check only quantities > 0
                        if (shippingStockLevelBooking.Quantity > 0)
                        {
                            // get the shipping stock level or the shipping location
                            if (shippingStockLevelBooking.BookingId > 0)
                            {
                                // Booking entries keep only booking id and quantity. Tracking,
                                // location and storage are taken later from the loaded booking.
                                bookingIds.Add((int)shippingStockLevelBooking.BookingId);

                                shippingProductToDestock.StockLevelBookingList.Add(new ShippingProductToDestockStockLevelBooking()
                                {
                                    BookingId = shippingStockLevelBooking.BookingId,
                                    Quantity = shippingStockLevelBooking.Quantity,
                                });
                            }
                            else
                            {
                                // Without a booking, the entry must name both a positive tracking
                                // and a positive location. Project and contract are optional, and
                                // whether they are set decides later whether bookings or free
                                // stock are used.
                                if (shippingStockLevelBooking.TrackingId > 0 && shippingStockLevelBooking.LocationId > 0)
                                {
                                    shippingProductToDestock.StockLevelBookingList.Add(new ShippingProductToDestockStockLevelBooking()
                                    {
                                        TrackingId = shippingStockLevelBooking.TrackingId,
                                        LocationId = shippingStockLevelBooking.LocationId,
                                        ProjectId = shippingStockLevelBooking.ProjectId,
                                        ContractId = shippingStockLevelBooking.ContractId,
                                        Quantity = shippingStockLevelBooking.Quantity,
                                    });
                                }
                                else
                                {
                                    throw this.GetBusinessErrorLogicException(BusinessErrorMessageEnum.TechnicalError, LightSecretSilo.kBafiwowhMUpNeXQwZZ(31201));
                                }
                            }
                        }
                        else
                        {
                            throw this.GetBusinessErrorLogicException(BusinessErrorMessageEnum.TechnicalError, LightSecretSilo.kBafiwowhMUpNeXQwZZ(31019));
                        }
                    }
                }
                else
                {
                    // An input line with no source entries at all is rejected, and the error names
                    // its shipment and package detail ids.
                    throw this.GetBusinessErrorLogicException(BusinessErrorMessageEnum.NoResultAvailable, string.Format(LightSecretSilo.kBafiwowhMUpNeXQwZZ(31005), LightSecretSilo.kBafiwowhMUpNeXQwZZ(31094), Environment.NewLine, LightSecretSilo.kBafiwowhMUpNeXQwZZ(31058), shippingProduct.ShipmentDetailId, Environment.NewLine, LightSecretSilo.kBafiwowhMUpNeXQwZZ(31041), shippingProduct.PackageDetailId));
                }

                shippingProductToDestockList.Add(shippingProductToDestock);
            }

            #endregion

            #region get meta data

            if (shipmentIds.Any() == false && packageIds.Any() == false)
            {
                return result;
            }

            // Stored lines are reloaded for every shipment and package referenced, including lines
            // the caller did not send. The pairing below handles those unmatched lines.
            var shippingProductLogicList = this.GetShippingProductToDestockPOCO(companyId, shipmentIds, packageIds, true);

            // If nothing is stored for the referenced shipments and packages, there is nothing to
            // destock and false is returned.
            if (shippingProductLogicList == null || shippingProductLogicList.Any() == false)
            {
                return result;
            }

            // These three collections decide the loads that follow: free-stock filters per
            // prepared date, tracking ids for project or contract bookings, and article ids for
            // the article and weight lookups.
            Dictionary<DateTime, IStockLevelFilterDto> stockLevelFilterDict = new Dictionary<DateTime, IStockLevelFilterDto>();
            HashSet<int> bookingTrackingIdSet = new HashSet<int>();
            HashSet<int> bookingStockArticleIdSet = new HashSet<int>();

            // Each stored line is checked, paired with its input entry and its quantities summed
            // before any stock data is loaded.
            foreach (var shippingProduct in shippingProductLogicList)
            {
                var stockArticleId = shippingProduct.StockArticleId;
                // This check runs on every stored line, including ones later skipped as unmatched,
                // so a missing or non-positive article on any reloaded line aborts the call.
                if ((stockArticleId ?? 0) <= 0)
                {
                    throw this.GetBusinessErrorLogicException(BusinessErrorMessageEnum.Unknown, string.Format(LightSecretSilo.kBafiwowhMUpNeXQwZZ(30897), LightSecretSilo.kBafiwowhMUpNeXQwZZ(30861), shippingProduct.ProductName, Environment.NewLine, LightSecretSilo.kBafiwowhMUpNeXQwZZ(31058), shippingProduct.ShipmentDetailId, Environment.NewLine, LightSecretSilo.kBafiwowhMUpNeXQwZZ(31041), shippingProduct.PackageDetailId));
                }

                // Input and loaded lines are paired on all four ids, so a shipment line given with
                // a different PackageDetailId than the stored one is treated as missing.
                var shippingProductToDestock = shippingProductToDestockList.FirstOrDefault(destock => destock.ShipmentId == shippingProduct.ShipmentId && destock.PackageId == shippingProduct.PackageId && destock.ShipmentDetailId == shippingProduct.ShipmentDetailId && destock.PackageDetailId == shippingProduct.PackageDetailId);

                if (shippingProductToDestock == null)
                {
                    // Loaded lines absent from the input throw unless partial destock is allowed;
                    // with partial destock they are skipped and have no CurrentShippingProduct.
                    if (allowPartialDestock == false)
                    {
                        throw this.GetBusinessErrorLogicException(BusinessErrorMessageEnum.TechnicalError, string.Format(LightSecretSilo.kBafiwowhMUpNeXQwZZ(30974), LightSecretSilo.kBafiwowhMUpNeXQwZZ(30916), shippingProduct.ShipmentId, Environment.NewLine, LightSecretSilo.kBafiwowhMUpNeXQwZZ(31058), shippingProduct.ShipmentDetailId, Environment.NewLine, LightSecretSilo.kBafiwowhMUpNeXQwZZ(31041), shippingProduct.PackageDetailId));
                    }
                }
                else
                {
                    // Attaching the stored line marks this entry for processing; entries that
                    // never get one are skipped by the algorithm.
                    shippingProductToDestock.CurrentShippingProduct = shippingProduct;
                    var preparedDateTime = shippingProductToDestock.CurrentShippingProduct.PreparedDateTime;
                    // The cast relies on the check above, which has already rejected null and
                    // non-positive article ids.
                    int currentStockArticleId = (int)shippingProductToDestock.CurrentShippingProduct.StockArticleId;
                    // Casting assumes every matched line has a prepared date; a null date throws
                    // here.
                    DateTime currentPreparedDateTime = (DateTime)preparedDateTime;
                    bookingStockArticleIdSet.Add(currentStockArticleId);
                    int bookingQuantity = 0;
                    foreach (var stockLevelBooking in shippingProductToDestock.StockLevelBookingList)
                    {
                        bookingQuantity += stockLevelBooking.Quantity.ToInt32(0);
                        if (stockLevelBooking.BookingId == null)
                        {
                            // Tracking lines with a project or contract are served from bookings
                            // on that tracking, so only the tracking id is collected; lines
                            // without both are served from free stock levels, queried per prepared
                            // date.
                            if (stockLevelBooking.ProjectId != null || stockLevelBooking.ContractId != null)
                            {
                                // TrackingId is cast without a null check; input checking already
                                // required a positive tracking id for every entry without a
                                // booking.
                                bookingTrackingIdSet.Add((int)stockLevelBooking.TrackingId);
                            }
                            else
                            {
                                // Same grouping as in GetShippingProductToDestock: one filter per
                                // exact prepared date, with article ids deduplicated by the
                                // HashSet.
                                if (stockLevelFilterDict.TryGetValue(currentPreparedDateTime, out IStockLevelFilterDto stockLevelFilter) == true)
                                {
                                    stockLevelFilter.StockArticleIds.Add(currentStockArticleId);
                                }
                                else
                                {
                                    stockLevelFilterDict.Add(currentPreparedDateTime, new StockLevelFilterDto()
                                    {
                                        CompanyId = companyId,
                                        DateTime = currentPreparedDateTime,
                                        StockArticleIds = new HashSet<int>() { currentStockArticleId },
                                        LocationId = 0,
                                        ProjectId = 0,
                                        ContractId = 0
                                    });
                                }
                            }
                        }
                    }

                    // The booking quantities, truncated to integers, must add up exactly to the
                    // quantity to ship. Example: 3 and 2 for a line shipping 5 passes; 3 and 1
                    // throws.
                    if (bookingQuantity != shippingProductToDestock.CurrentShippingProduct.QuantityToShip)
                    {
                        throw this.GetBusinessErrorLogicException(BusinessErrorMessageEnum.TechnicalError, string.Format(LightSecretSilo.kBafiwowhMUpNeXQwZZ(30777), LightSecretSilo.kBafiwowhMUpNeXQwZZ(30726), bookingQuantity, shippingProductToDestock.CurrentShippingProduct.QuantityToShip, LightSecretSilo.kBafiwowhMUpNeXQwZZ(30836), Environment.NewLine, LightSecretSilo.kBafiwowhMUpNeXQwZZ(31058), shippingProductToDestock.ShipmentDetailId, Environment.NewLine, LightSecretSilo.kBafiwowhMUpNeXQwZZ(31041), shippingProductToDestock.PackageDetailId));
                    }
                }
            }

            // Loaded once for all matched articles. The algorithm finds each line's article in
            // this list with First, which throws if the article is absent.
            var stockArticleList = this.stockManagementService.Value.GetStockArticlesByIdsPOCO(bookingStockArticleIdSet, false);

            if (stockArticleList == null || stockArticleList.Any() == false)
            {
                throw this.GetBusinessErrorLogicException(BusinessErrorMessageEnum.Unknown, LightSecretSilo.kBafiwowhMUpNeXQwZZ(30821));
            }

            // Value assumes every stock article has a product; the weights are filled in place by
            // the next call.
            var stockArticleUnitaryWeightList = stockArticleList.Select(sta => new StockArticleWeightDto(sta.ProductId.Value)).ToList<IStockArticleWeightDto>();
            // One weight entry is built per loaded article and looked up by product id; when two
            // articles share a product, the lookup below takes the first entry.
            this.stockManagementService.Value.GetStockArticlesUnitaryWeight(stockArticleUnitaryWeightList);

            // Holds free stock levels per prepared date, queried only when some entry has no
            // booking, project or contract. An empty result for any date throws, as in the
            // proposal method.
            var lineWithBookingIdsBookingDict = new Dictionary<DateTime, List<IStockLevelDto>>();

            if (stockLevelFilterDict.Any() == true)
            {
                foreach (var filterByDateTime in stockLevelFilterDict.Values)
                {
                    var stockLevelList = this.stockManagementService.Value.GetStockLevelsAndBookingsByStaIds(filterByDateTime);
                    if (stockLevelList == null || stockLevelList.Any() == false)
                    {
                        throw this.GetBusinessErrorLogicException(BusinessErrorMessageEnum.NoResultAvailable, string.Format(LightSecretSilo.kBafiwowhMUpNeXQwZZ(30806), LightSecretSilo.kBafiwowhMUpNeXQwZZ(32691), filterByDateTime.DateTime));
                    }

                    lineWithBookingIdsBookingDict.Add((DateTime)filterByDateTime.DateTime, stockLevelList);
                }
            }

            // Stays null when there are no booking ids and no tracking bookings. Every entry with
            // a booking id added that id to bookingIds, so the lookup by id is made whenever the
            // booking branch below can run.
            Dictionary<int, IBookingDto> bookingDtoDict = null;

            if (bookingIds.Any())
            {
                bookingDtoDict = this.bookingService.Value.GetBookingByIdsAsDictionary(bookingIds);
            }

            if (bookingTrackingIdSet.Any() == true)
            {
                // Bookings on the trackings of project or contract entries are merged into the
                // same dictionary, so the search below also sees bookings first loaded by id.
                var bookingList = this.bookingService.Value.GetBookingsByTrackingIdsPOCO(bookingTrackingIdSet);
                if (bookingList != null && bookingList.Any() == true)
                {
                    if (bookingDtoDict == null)
                    {
                        bookingDtoDict = new Dictionary<int, IBookingDto>();
                    }

                    foreach (var booking in bookingList)
                    {
                        // Bookings already loaded by id are kept as they are, so quantities loaded
                        // once are not overwritten by the same booking found through its tracking.
                        if (bookingDtoDict.Keys.Contains(booking.Id) == false)
                        {
                            bookingDtoDict.Add(booking.Id, BookingMapper.ToDto(booking));
                        }
                    }
                }
            }

            #endregion

            #region travels business objects

            // Collects every change for the single repository save: new movements and project
            // rows, booking updates and deletions, and the detail ids whose status changes.
            // Valuation settings come from the company configuration. The movement quantity check
            // is passed as a delegate, which resolves the lazy stock movement repository here even
            // when nothing is saved.
            var destocksManager = new ShippingProductsDestockManager()
            {
                StockMovementToCreateKeyList = new StockMovementSaveKeyList(),
                StockMovementProjectToCreateList = new List<IStockMovementProject>(),
                BookingToUpdateKeyList = new BookingSaveKeyList(),
                BookingToDeleteIds = new HashSet<int>(),
                ShipmentDetailToStockIds = new HashSet<int>(),
                PackageDetailToStockIds = new HashSet<int>(),
                IsValuationEnabled = SpConfiguration.Value.GetCompanyConfiguration(companyId).ValuationEnabled,
                ValuationType = SpConfiguration.Value.GetCompanyConfiguration(companyId).ValuationType,
                CheckPostMvtFunction = stockMovementRepository.Value.CheckPostMovementsQuantities
            };

            // Movements stay unmapped here until PrepareStockMovements has run; only then are they
            // converted for the manager.
            List<IStockMovement> stockMovements = new List<IStockMovement>();
            // Ids of bookings whose in-memory quantity changed. Only these are saved or deleted at
            // the end, and the set keeps each id once.
            HashSet<int> bookingDtoToUpdateIds = new HashSet<int>();
            #endregion

            #region algo

            // Temporary negative ids, decreasing from -1, link each movement to its project row
            // before the real ids are assigned on save.
            var stockMovementId = -1; // temporary id

            // With partial destock, a line left without CurrentShippingProduct is skipped here.
            foreach (var shippingProductToDestock in shippingProductToDestockList)
            {
                if (shippingProductToDestock.CurrentShippingProduct == null)
                {
                    continue;
                }

                var currentStockArticleId = (int)shippingProductToDestock.CurrentShippingProduct.StockArticleId;
                // First throws when the article lookup did not return this article, which aborts
                // the whole call.
                var currentStockArticle = stockArticleList.First(sta => sta.Id == currentStockArticleId);
                // The weight entry is found through the article's product id, the same key the
                // weight list was built from.
                var stockArticleUnitaryWeight = stockArticleUnitaryWeightList.First(weight => weight.ProductId == currentStockArticle.ProductId);

                // Each source entry produces its own exit movement, so a line drawn from two
                // bookings creates two movements.
                foreach (var stockLevel in shippingProductToDestock.StockLevelBookingList)
                {
                    // Every branch below either sets all three from its source or throws, so each
                    // movement carries the place of the booking or level it came from.
                    int trackingId = 0;
                    int locationId = 0;
                    int storageId = 0;

                    #region update Dto booking and destock booking from level (if booking id present) else destock level from Dto lvl (if needed in case of shipping location = level location)

                    // is is level = booking
                    if (stockLevel.BookingId != null)
                    {
                        // The booking must exist, belong to the same stock article, have a
                        // positive quantity and cover the requested quantity; the dictionary copy
                        // is reduced so later lines using the same booking see what is left.
                        if (bookingDtoDict.TryGetValue((int)stockLevel.BookingId, out IBookingDto dtoBooking))
                        {
                            // The booking must belong to the same stock article as the stored
                            // line.
                            if (dtoBooking.StockArticleId == shippingProductToDestock.CurrentShippingProduct.StockArticleId)
                            {
                                if (dtoBooking.Quantity > 0)
                                {
                                    // Example: a booking of 10 and an entry of 4 leave 6 in the
                                    // dictionary, and a later entry on the same booking may take
                                    // at most those 6.
                                    if (stockLevel.Quantity <= dtoBooking.Quantity)
                                    {
                                        dtoBooking.Quantity -= stockLevel.Quantity;

                                        bookingDtoToUpdateIds.Add(dtoBooking.Id);

                                        // The movement's tracking and location come from the
                                        // booking, and the storage from the booking's location.
                                        trackingId = dtoBooking.Tracking.Id;
                                        storageId = dtoBooking.Location.StorageId;
                                        locationId = dtoBooking.Location.Id;
                                    }
                                    else
                                    {
                                        throw this.GetBusinessErrorLogicException(BusinessErrorMessageEnum.TechnicalError, string.Format(LightSecretSilo.kBafiwowhMUpNeXQwZZ(32633), LightSecretSilo.kBafiwowhMUpNeXQwZZ(32464), stockLevel.BookingId));
                                    }
                                }
                                else
                                {
                                    throw this.GetBusinessErrorLogicException(BusinessErrorMessageEnum.TechnicalError, string.Format(LightSecretSilo.kBafiwowhMUpNeXQwZZ(32454), LightSecretSilo.kBafiwowhMUpNeXQwZZ(32464), stockLevel.BookingId));
                                }
                            }
                            else
                            {
                                throw this.GetBusinessErrorLogicException(BusinessErrorMessageEnum.TechnicalError, string.Format(LightSecretSilo.kBafiwowhMUpNeXQwZZ(32665), LightSecretSilo.kBafiwowhMUpNeXQwZZ(30861), dtoBooking.StockArticleId, Environment.NewLine, LightSecretSilo.kBafiwowhMUpNeXQwZZ(30861), shippingProductToDestock.CurrentShippingProduct.StockArticleId));
                            }
                        }
                        else
                        {
                            // A booking id that the lookup did not return throws.
                            throw this.GetBusinessErrorLogicException(BusinessErrorMessageEnum.Unknown, string.Format(LightSecretSilo.kBafiwowhMUpNeXQwZZ(32293), LightSecretSilo.kBafiwowhMUpNeXQwZZ(32464), stockLevel.BookingId));
                        }
                    }

                    // if booking id is null, level id is null
                    else
                    {
                        // reliquat!
                        if (stockLevel.ProjectId != null || stockLevel.ContractId != null)
                        {
                            // ATTENTION bookingDtoList doit etre trie par dateTime croissant ici en plus de quantity > 0
                            var checkBookingList = (bookingDtoDict?.Values ?? Enumerable.Empty<IBookingDto>()).Where(boo => boo.Tracking.Id == stockLevel.TrackingId && boo.Location.Id == stockLevel.LocationId && boo.ProjectId == stockLevel.ProjectId && boo.ContractId == stockLevel.ContractId && boo.Quantity > 0).OrderBy(boo => boo.BookingDateTime).ToList();
                            if (checkBookingList.Any())
                            {
                                // Example: the oldest matching bookings hold 3 and 5 and the entry
                                // needs 6; the first drops to 0 and the second to 2, and both ids
                                // are recorded for saving.
                                var mustBeUpdated = stockLevel.Quantity;
                                foreach (var destockBooking in checkBookingList)
                                {
                                    if (destockBooking.Quantity >= mustBeUpdated)
                                    {
                                        destockBooking.Quantity -= mustBeUpdated;
                                        mustBeUpdated = 0;

                                        bookingDtoToUpdateIds.Add(destockBooking.Id);
                                    }
                                    else
                                    {
                                        mustBeUpdated -= destockBooking.Quantity;
                                        destockBooking.Quantity = 0;

                                        bookingDtoToUpdateIds.Add(destockBooking.Id);
                                    }

                                    if (mustBeUpdated == 0)
                                    {
                                        trackingId = (int)stockLevel.TrackingId;
                                        // Storage comes from the oldest matching booking, while
                                        // tracking and location come from the entry, which every
                                        // candidate matches.
                                        storageId = checkBookingList.First().Location.StorageId;
                                        locationId = (int)stockLevel.LocationId;
                                        break;
                                    }
                                }

                                // If all matching bookings together cannot cover the quantity, the
                                // whole call throws.
                                if (mustBeUpdated != 0)
                                {
                                    throw this.GetBusinessErrorLogicException(BusinessErrorMessageEnum.Unknown, string.Format(LightSecretSilo.kBafiwowhMUpNeXQwZZ(32283), Environment.NewLine, LightSecretSilo.kBafiwowhMUpNeXQwZZ(31058), shippingProductToDestock.ShipmentDetailId, Environment.NewLine, LightSecretSilo.kBafiwowhMUpNeXQwZZ(31041), shippingProductToDestock.PackageDetailId, Environment.NewLine, LightSecretSilo.kBafiwowhMUpNeXQwZZ(32154), stockLevel.TrackingId, Environment.NewLine, LightSecretSilo.kBafiwowhMUpNeXQwZZ(32129), stockLevel.LocationId, Environment.NewLine, LightSecretSilo.kBafiwowhMUpNeXQwZZ(32082), stockLevel.ProjectId, Environment.NewLine, LightSecretSilo.kBafiwowhMUpNeXQwZZ(32072), stockLevel.ContractId));
                                }
                            }
                            else
                            {
                                // No booking with a positive quantity at the same tracking,
                                // location, project and contract exists, so the entry cannot be
                                // served.
                                throw this.GetBusinessErrorLogicException(BusinessErrorMessageEnum.Unknown, string.Format(LightSecretSilo.kBafiwowhMUpNeXQwZZ(31933), Environment.NewLine, LightSecretSilo.kBafiwowhMUpNeXQwZZ(31058), shippingProductToDestock.ShipmentDetailId, Environment.NewLine, LightSecretSilo.kBafiwowhMUpNeXQwZZ(31041), shippingProductToDestock.PackageDetailId, Environment.NewLine, LightSecretSilo.kBafiwowhMUpNeXQwZZ(32154), stockLevel.TrackingId, Environment.NewLine, LightSecretSilo.kBafiwowhMUpNeXQwZZ(32129), stockLevel.LocationId, Environment.NewLine, LightSecretSilo.kBafiwowhMUpNeXQwZZ(32082), stockLevel.ProjectId, Environment.NewLine, LightSecretSilo.kBafiwowhMUpNeXQwZZ(32072), stockLevel.ContractId));
                            }
                        }
                        else
                        {
                            // The indexer lookup by date finds its key, because the metadata pass
                            // built a filter for this line's prepared date when it met this same
                            // entry.
                            var preparedDateTime = shippingProductToDestock.CurrentShippingProduct.PreparedDateTime;
                            // Free stock is taken only from a level without project and contract
                            // at the same tracking and location, and is reduced in place so
                            // several lines cannot use the same stock twice.
                            var currentStockLevel = lineWithBookingIdsBookingDict[(DateTime)preparedDateTime].FirstOrDefault(level => level.TrackingId == stockLevel.TrackingId && level.LocationId == stockLevel.LocationId && level.Project == null && level.Contract == null);

                            if (currentStockLevel != null)
                            {
                                // Example: a free level of 7 and an entry of 5 leave 2 for later
                                // entries at the same tracking and location.
                                if (currentStockLevel.StockQuantity >= stockLevel.Quantity)
                                {
                                    currentStockLevel.StockQuantity -= stockLevel.Quantity;

                                    trackingId = (int)stockLevel.TrackingId;
                                    storageId = currentStockLevel.Location.StorageId;
                                    locationId = (int)stockLevel.LocationId;
                                }
                                else
                                {
                                    throw this.GetBusinessErrorLogicException(BusinessErrorMessageEnum.Unknown, string.Format(LightSecretSilo.kBafiwowhMUpNeXQwZZ(31961), Environment.NewLine, LightSecretSilo.kBafiwowhMUpNeXQwZZ(31058), shippingProductToDestock.ShipmentDetailId, Environment.NewLine, LightSecretSilo.kBafiwowhMUpNeXQwZZ(31041), shippingProductToDestock.PackageDetailId, Environment.NewLine, LightSecretSilo.kBafiwowhMUpNeXQwZZ(32154), stockLevel.TrackingId, Environment.NewLine, LightSecretSilo.kBafiwowhMUpNeXQwZZ(32129), stockLevel.LocationId));
                                }
                            }
                            else
                            {
                                throw this.GetBusinessErrorLogicException(BusinessErrorMessageEnum.Unknown, string.Format(LightSecretSilo.kBafiwowhMUpNeXQwZZ(31864), Environment.NewLine, LightSecretSilo.kBafiwowhMUpNeXQwZZ(31058), shippingProductToDestock.ShipmentDetailId, Environment.NewLine, LightSecretSilo.kBafiwowhMUpNeXQwZZ(31041), shippingProductToDestock.PackageDetailId, Environment.NewLine, LightSecretSilo.kBafiwowhMUpNeXQwZZ(32154), stockLevel.TrackingId, Environment.NewLine, LightSecretSilo.kBafiwowhMUpNeXQwZZ(32129), stockLevel.LocationId));
                            }
                        }
                    }
                    #endregion

                    #region build stock movement and stock movement project

                    // One exit movement per source, dated at the line's prepared date and carrying
                    // the entry's quantity. A line with a package detail id gets the packaging
                    // list origin even when it came in as a shipment detail, and its OriginId then
                    // points at the package detail.
                    var stockMovement = new StockMovement()
                    {
                        Id = stockMovementId--,
                        CompanyId = companyId,
                        TrackingId = trackingId,
                        StorageId = storageId,
                        LocationId = locationId,
                        StockArticleId = currentStockArticleId,
                        StockArticle = currentStockArticle as StockArticle,
                        MvtDateTime = (DateTime)shippingProductToDestock.CurrentShippingProduct.PreparedDateTime,
                        MvtType = StockMovementType.Exit,
                        MvtOrigin = shippingProductToDestock.PackageDetailId != null ? StockMovementOrigin.PackagingList : StockMovementOrigin.Shipment,
                        Quantity = stockLevel.Quantity,
                        OriginId = shippingProductToDestock.PackageDetailId ?? shippingProductToDestock.ShipmentDetailId
                    };

                    // Links to the movement through its temporary id and takes the project from
                    // the stored line. Weight is unit weight times quantity; for example, 2.5 per
                    // unit and 4 units give 10.
                    var stockMovementProject = new StockMovementProject()
                    {
                        StockMovementId = stockMovement.Id,
                        Order = 1, // des le debut careful
                        ProjectId = shippingProductToDestock.CurrentShippingProduct.ProjectId,
                        AllocationType = StockMovementProjectAllocationType.Percentage,
                        Weight = stockArticleUnitaryWeight.UnitaryWeight * stockLevel.Quantity
                    };

                    stockMovements.Add(stockMovement);
                    destocksManager.StockMovementProjectToCreateList.Add(stockMovementProject);
                    #endregion

                    #region update shipment status

                    // Both the shipment detail and its package detail are marked as taken from
                    // stock when both are known, whichever side the line came from.
                    if (shippingProductToDestock.ShipmentId != null)
                    {
                        // HashSets keep each detail id once, even when several entries of the same
                        // line are destocked.
                        destocksManager.ShipmentDetailToStockIds.Add((int)shippingProductToDestock.ShipmentDetailId);
                        if (shippingProductToDestock.PackageDetailId != null)
                        {
                            destocksManager.PackageDetailToStockIds.Add((int)shippingProductToDestock.PackageDetailId);
                        }
                    }
                    else if (shippingProductToDestock.PackageId != null)
                    {
                        destocksManager.PackageDetailToStockIds.Add((int)shippingProductToDestock.PackageDetailId);
                        // For package lines the shipment detail id comes from the stored line,
                        // which was reloaded with package-shipment details.
                        if (shippingProductToDestock.CurrentShippingProduct.ShipmentDetailId != null)
                        {
                            destocksManager.ShipmentDetailToStockIds.Add((int)shippingProductToDestock.CurrentShippingProduct.ShipmentDetailId);
                        }
                    }
                    #endregion
                }
            }

            #region bookings
            // Only bookings reduced above are saved or deleted; bookings that were loaded but
            // never reduced are left out.
            if (bookingDtoToUpdateIds.Any())
            {
                var bookingDtoListToUpdate = new List<IBookingSaveDto>();
                foreach (var id in bookingDtoToUpdateIds)
                {
                    var saveBookingDto = bookingDtoDict[id];
                    // Bookings brought to zero are deleted, all others are saved with their new
                    // quantity.
                    if (saveBookingDto.Quantity == 0d)
                    {
                        destocksManager.BookingToDeleteIds.Add(saveBookingDto.Id);
                    }
                    else
                    {
                        bookingDtoListToUpdate.Add(BookingMapper.ToSaveDto(saveBookingDto));
                    }
                }

                if (bookingDtoListToUpdate.Any())
                {
                    // PrepareBookings fills a fresh manager, whose update key list then replaces
                    // the empty one set on the destocks manager.
                    var bookingManager = new BookingManager();
                    this.bookingService.Value.PrepareBookings(bookingManager, bookingDtoListToUpdate, false, true, false);
                    destocksManager.BookingToUpdateKeyList = bookingManager.BookingToUpdateKeyList;
                }
            }
            #endregion

            #region stock movements
            // When no movement was built, the repository is not called and false is returned.
            if (stockMovements.Any())
            {
                // Movements are prepared before mapping, and the repository saves movements,
                // project rows, booking changes and status flags from the manager in one call.
                this.stockMovementService.Value.PrepareStockMovements(stockMovements, true, true, false);

                foreach (var stockMovement in stockMovements)
                {
                    destocksManager.StockMovementToCreateKeyList.Add(StockMovementMapper.ToSavePoco(stockMovement));
                }

                result = this.shipmentRepository.DestockShippingProducts(destocksManager);
            }
            #endregion

            #endregion

            return result;
        }

        /// <summary>
        /// Gets the shipments for dashboard poco.
        /// </summary>
        /// <param name="companyId">The company identifier.</param>
        /// <param name="startDate">The start date.</param>
        /// <param name="endDate">The end date.</param>
        /// <returns>A list of IShipment.</returns>
        public List<IShipment> GetShipmentsForDashboardPOCO(int companyId, DateTime startDate, DateTime endDate)
        {
            // Passes the company and date range straight to the repository; the order of the two
            // dates is not checked here.
            return this.shipmentRepository.GetShipmentsForDashboard(companyId, startDate, endDate);
        }

        /// <summary>
        /// Gets the shipmen detail ids by package detail ids.
        /// </summary>
        /// <param name="packageDetailIds">The package detail ids.</param>
        public HashSet<int> GetShipmenDetailIdsByPackageDetailIds(HashSet<int> packageDetailIds)
        {
            // Passes the package detail ids straight to the repository, which decides the returned
            // ids.
            return this.shipmentRepository.GetShipmenDetailIdsByPackageDetailIds(packageDetailIds);
        }
    }
}
