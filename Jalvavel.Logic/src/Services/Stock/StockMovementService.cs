/*
 * Reads stock movements as DTOs and creates single movements by delegating to the batch
 * CreateStockMovements. The filtered read first loads the stock articles that match the filter,
 * then asks the repository only for movements on those article ids. It then loads every tracking
 * those movements reference in one call. Before mapping, each movement that is a Move-origin
 * Modification copies two origin data values from the movement it points to. Collaborating
 * services are held as Lazy and built on first use of Value.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using ValvoNia.Base.Enums;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Repositories.Stock;
using Jalvavel.Logic.Services.Base;
using Jalvavel.Logic.Services.Feedback;
using Jalvavel.Logic.Services.Nesting;
using Jalvavel.Logic.Services.Ship;
using Jalvavel.Logic.Services.Stock;
using ZalneBex;
using ZalneBex.Enums;
using ZalneBex.Enums.Feedback;
using ZalneBex.Enums.Stock;
using Jalvavel.Logic.Mappers.Stock;
using ZalneBex.Feedback;
using ZalneBex.Stock;

namespace Jalvavel.Logic.Services.Stock
{
    /// <inheritdoc cref="IStockMovementService"/>
    internal partial class StockMovementService : ServiceBase, IStockMovementService
    {
        #region members

        private IStockMovementRepository stockMovementRepository;

        /// <summary>
        /// Each service is wrapped in Lazy, so it is only created when its Value is first read.
        /// </summary>
        private Lazy<IExportDataService> exportDataService;
        private Lazy<IBookingService> bookingService;
        private Lazy<INestingStockService> nestingStockService;
        private Lazy<ITrackingService> trackingService;
        private Lazy<IStockManagementService> stockManagementService;
        private Lazy<ILockService> lockService;
        private Lazy<IBaseInfoService> baseInfoService;
        private Lazy<IFeedbackService> feedbackService;
        private Lazy<INestingService> nestingService;
        private Lazy<ITradService> tradService;
        private Lazy<IShipmentService> shipmentService;
        private Lazy<IPackageService> packageService;
        private Lazy<IDeliveryService> deliveryService;

        private double stockDimensionTolerance = 0.03;
        private StockLevelManagement stockLevelManagement = StockLevelManagement.Predictive;
        private int stockScrapSizeIncrement;
        private List<IBooking> bookingsByCompany;
        private bool paramPreAssembly;

        #endregion members
        #region constructor

        /// <summary>
        /// Only stores the references; no Lazy is read here, so no dependent service is built while
        /// this one is constructed.
        /// </summary>
        public StockMovementService(IStockMovementRepository stockMovementRepository, Lazy<IExportDataService> exportDataService, Lazy<IBookingService> bookingService, Lazy<INestingStockService> nestingStockService, Lazy<ITrackingService> trackingService, Lazy<IStockManagementService> stockManagementService, Lazy<ILockService> lockService, Lazy<IBaseInfoService> baseInfoService, Lazy<IFeedbackService> feedbackService, Lazy<INestingService> nestingService, Lazy<ITradService> tradService, Lazy<IShipmentService> shipmentService, Lazy<IPackageService> packageService, Lazy<IDeliveryService> deliveryService)
        {
            this.stockMovementRepository = stockMovementRepository;
            this.stockManagementService = stockManagementService;
            this.packageService = packageService;
            this.lockService = lockService;
            this.tradService = tradService;
            this.trackingService = trackingService;
            this.deliveryService = deliveryService;
            this.bookingService = bookingService;
            this.feedbackService = feedbackService;
            this.shipmentService = shipmentService;
            this.nestingStockService = nestingStockService;
            this.baseInfoService = baseInfoService;
            this.nestingService = nestingService;
            this.exportDataService = exportDataService;
        }

        #endregion constructor
        #region methods


        /// <inheritdoc cref="IStockMovementService.GetStockMovements(IStockMovementFilterDto)"/>
        public List<IStockMovementDto> GetStockMovements(IStockMovementFilterDto stockMovementFilterDto)
        {
            // Filter ids that are null are passed as -1; the fourth id and the following flag are
            // always -1 and false here.
            var stockArticlesAsDictionary = stockManagementService.Value.GetStockArticlesAsDictionary(stockMovementFilterDto.ProfileId ?? -1, stockMovementFilterDto.MaterialId ?? -1, stockMovementFilterDto.TreatmentId ?? -1, -1, stockMovementFilterDto.ProductId ?? -1, false, stockMovementFilterDto.WithProfiles, stockMovementFilterDto.WithProducts, stockMovementFilterDto.ProfileCategory, stockMovementFilterDto.FunctionalFamilyId, stockMovementFilterDto.StockArticleExpandMode, stockMovementFilterDto.ProductExpandMode);
            var stockMovementDtoList = new List<IStockMovementDto>();
            // With no matching articles the repository is never queried and an empty list is
            // returned.
            if (stockArticlesAsDictionary != null && stockArticlesAsDictionary.Any())
            {
                var stockMovementFilter = StockMovementMapper.ToPoco.StockMovementFilterDto(stockMovementFilterDto);
                // A null result, or one that is not a StockMovementList, fails the pattern and
                // also leaves the list empty.
                if (stockMovementRepository.GetStockMovements(stockMovementFilter, stockArticlesAsDictionary.Keys.ToHashSet()) is StockMovementList stockMovements && stockMovements.Any())
                {
                    // Built only when the first Move/Modification movement is met, so lists
                    // without one skip the cost; ToDictionary throws if two movements share an Id.
                    Dictionary<int, StockMovement> dicStockMovementsById = null;
                    // One batch lookup of the distinct positive tracking ids; for TrackingIds 5,
                    // null, 5 and 0 the set sent is {5}.
                    var trackingsAsDictionary = trackingService.Value.GetTrackingsByIdsAsDictionary(stockMovements.Where(mvt => mvt.TrackingId > 0).Select(mvt => mvt.TrackingId.Value).ToHashSet());
                    var withTracking = trackingsAsDictionary != null && trackingsAsDictionary.Any();
                    foreach (var stockMovement in stockMovements)
                    {
                        if (stockMovement.MvtOrigin == StockMovementOrigin.Move && stockMovement.MvtType == StockMovementType.Modification && stockMovement.OriginId > 0)
                        {
                            if (dicStockMovementsById == null)
                                dicStockMovementsById = stockMovements.ToDictionary(mvt => mvt.Id);
                            // The origin is only found if it is in this same result list;
                            // otherwise the movement keeps its own origin data.
                            if (dicStockMovementsById.TryGetValue(stockMovement.OriginId.Value, out var stockMovementOrigine))
                            {
                                // This writes to the repository object before mapping, so the DTO
                                // built below carries the origin's values.
                                stockMovement.OriginDataInt1 = stockMovementOrigine.OriginDataInt1;
                                stockMovement.OriginDataInt2 = stockMovementOrigine.OriginDataInt2;
                            }
                        }
                        var stockMovementDto = StockMovementMapper.ToDto.StockMovement(stockMovement);
                        // The indexer throws if the article id is absent, and the as cast leaves
                        // StockArticle null when the value is not a StockArticleDto.
                        stockMovementDto.StockArticle = stockArticlesAsDictionary[stockMovementDto.StockArticleId] as StockArticleDto;
                        // withTracking guards against a null or empty dictionary, but a tracking
                        // id missing from a non-empty dictionary still throws.
                        if (stockMovement.TrackingId > 0 && withTracking)
                            stockMovementDto.Tracking = trackingsAsDictionary[stockMovement.TrackingId.Value] as TrackingDto;
                        stockMovementDtoList.Add(stockMovementDto);
                    }
                }
            }
            return stockMovementDtoList;
        }


        /// <inheritdoc cref="IStockMovementService.GetStockMovements(HashSet{int})"/>
        public List<IStockMovementDto> GetStockMovements(HashSet<int> bradavanId)
        {
            // Maps the repository result directly, without the stock article and tracking
            // enrichment done by the filtered overload.
            return StockMovementMapper.ToDto.StockMovementList(stockMovementRepository.GetStockMovements(bradavanId));
        }

        /// <summary>
        /// Wraps the DTO in a one-element list and passes both flags through; the result is null if
        /// the batch call returns null or an empty list.
        /// </summary>
        public IStockMovementDto CreateStockMovement(IStockMovementDto stockMovementDto, bool computePMP = true, bool updateStockMovements = true)
        {
            var result = CreateStockMovements(new List<IStockMovementDto> { stockMovementDto }, computePMP, updateStockMovements);
            return result?.FirstOrDefault();
        }
        #endregion methods
    }
}
