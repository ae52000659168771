/*
 * Batch-fills related data onto stock levels, suppliers and stock articles, and finds or creates
 * stock articles from a set of ids. Each expand helper checks its flags mode, collects the
 * distinct positive ids into a set, fetches the related records in one call, and then assigns the
 * matches onto each item of the given list in place. The public GetOrCreateStockArticle overloads
 * all lead to the POCO overload that builds a StockArticle and returns Item1 of another overload's
 * result; the DTO versions map that result through StockArticleMapper.
 */
using Newtonsoft.Json.Linq;
using Jalvavel.Logic.Mappers.Base;
using Jalvavel.Logic.Mappers.Stock;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Repositories.Stock;
using Jalvavel.Logic.Services.Base;
using Jalvavel.Logic.Services.Nesting;
using ZalneBex.Base;
using ZalneBex.Enums;
using ZalneBex.Enums.Base;
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;

namespace Jalvavel.Logic.Services.Stock
{
    internal partial class StockManagementService : ServiceBase, IStockManagementService
    {
        #region Private Fields

        private readonly IStockManagementRepository stockManagementRepository;
        private readonly IStockArticleRepository stockArticleRepository;
        /// <summary>
        /// Dependent services are held as Lazy, so each one is only resolved when a method below
        /// first reads its Value; the constructor only stores them.
        /// </summary>
        private readonly Lazy<IBaseInfoService> baseInfoService;
        private readonly Lazy<ProjectManager.IProjectManagerService> projectManagerService;
        private readonly Lazy<INestingService> nestingService;
        private readonly Lazy<Feedback.IFeedbackService> feedbackService;
        private readonly Lazy<ITrackingService> trackingService;
        private readonly Lazy<ITradService> tradService;

        #endregion Private Fields

        #region Public Constructors

        public StockManagementService(
            IStockManagementRepository stockManagementRepository,
            IStockArticleRepository stockArticleRepository,
            Lazy<IBaseInfoService> baseInfoService,
            Lazy<ProjectManager.IProjectManagerService>   projectManagerService,
            Lazy<INestingService> nestingService,
            Lazy<Feedback.IFeedbackService> feedbackService,
            Lazy<ITrackingService> trackingService,
            Lazy<ITradService> tradService)
        {
            this.stockManagementRepository = stockManagementRepository;
            this.stockArticleRepository = stockArticleRepository;
            this.baseInfoService = baseInfoService;
            this.projectManagerService = projectManagerService;
            this.nestingService = nestingService;
            this.feedbackService = feedbackService;
            this.trackingService = trackingService;
            this.tradService = tradService;
        }
        #endregion Public Constructors

        #region Private Methods

        /// <summary>
        /// Changes the items of the given list in place and returns nothing; a mode of None, a null
        /// list or an empty list leaves everything untouched. The article and tracking modes are
        /// only passed on to the batch fetches.
        /// </summary>
        private void ExpandStockLevels(List<IStockLevelDto> stockLevelToExpandList,
            StockLevelExpandMode stockLevelExpandMode,
            StockArticleExpandMode stockArticleExpandMode,
            TrackingExpandMode trackingExpandMode)
        {
            if (stockLevelExpandMode != StockLevelExpandMode.None &&
                stockLevelToExpandList != null &&
                stockLevelToExpandList.Any())
            {
                // Both flags can be set at once, in which case articles and trackings are fetched
                // and assigned independently.
                var expandStockArticle = stockLevelExpandMode.HasFlag(StockLevelExpandMode.WithStockArticle);
                var expandTracking = stockLevelExpandMode.HasFlag(StockLevelExpandMode.WithTracking);

                IEnumerable<IStockArticleDto> stockArticleToExpandList = null;

                if (expandStockArticle)
                {
                    // Ids of zero or less mean no linked article and are skipped; the set removes
                    // duplicates, so three levels pointing at article 7 cause a single fetch of id
                    // 7.
                    var stockArticleIds = stockLevelToExpandList.Where(stl => stl.StockArticleId > 0).Select(stl => stl.StockArticleId).ToHashSet();
                    stockArticleToExpandList = GetStockArticlesByIds(stockArticleIds, stockArticleExpandMode);
                }


                IEnumerable<ITrackingDto> trackingToExpandList = null;
                if (expandTracking)
                {
                    var trackingIds = stockLevelToExpandList.Where(stl => stl.TrackingId > 0).Select(stl => stl.TrackingId).ToHashSet();
                    trackingToExpandList = trackingService.Value.GetTrackingsByIds(trackingIds, trackingExpandMode);
                }

                // Computed once here so the loop below never searches a null or empty result.
                var stockArticleToExpendCanBeAssigned = (stockArticleToExpandList != null) && stockArticleToExpandList.Any();
                var trackingToExpendCanBeAssigned = (trackingToExpandList != null) && trackingToExpandList.Any();

                foreach (var stockLevelToExpand in stockLevelToExpandList)
                {
                    if (expandStockArticle && stockLevelToExpand.StockArticleId > 0 && stockArticleToExpendCanBeAssigned)
                    {
                        // FirstOrDefault leaves StockArticle null when no fetched article has the
                        // id, and the as cast also gives null if the match is not a
                        // StockArticleDto. The search is linear, so the cost grows with levels
                        // times articles.
                        stockLevelToExpand.StockArticle = stockArticleToExpandList.FirstOrDefault(sa => sa.Id == stockLevelToExpand.StockArticleId) as StockArticleDto;
                    }

                    if (expandTracking && stockLevelToExpand.TrackingId > 0 && trackingToExpendCanBeAssigned)
                    {
                        // Same matching rule as for articles: an unmatched id or a DTO of another
                        // type leaves Tracking null.
                        stockLevelToExpand.Tracking = trackingToExpandList.FirstOrDefault(trk => trk.Id == stockLevelToExpand.TrackingId) as TrackingDto;
                    }
                }
            }
        }

        /// <summary>
        /// Changes the suppliers in place; only the addresses flag is acted on, and None, null or
        /// an empty list does nothing.
        /// </summary>
        private void ExpandSuppliers(List<ISupplierDto> supplierToExpandList, SupplierExpandMode supplierExpandMode)
        {
            if (supplierExpandMode != SupplierExpandMode.None &&
                supplierToExpandList != null &&
                supplierToExpandList.Any())
            {

                var expandAddresses = supplierExpandMode.HasFlag(SupplierExpandMode.WithAddresses);

                IEnumerable<ISupplierAddressDto> addressList = null;

                if (expandAddresses)
                {
                    // Suppliers with an id of zero or less are not yet stored, so no addresses are
                    // requested for them.
                    var supplierIds = supplierToExpandList.Where(sup => sup.Id > 0).Select(sup => sup.Id).ToHashSet();
                    addressList = GetSupplierAddressBySupplierIds(supplierIds);
                }

                var addressesCanBeAssigned = (addressList != null) && addressList.Any();

                foreach (var supplierToExpand in supplierToExpandList)
                {
                    if (expandAddresses && addressesCanBeAssigned)
                    {
                        // When any addresses came back, every supplier gets a new list, which is
                        // empty for a supplier with none; when none came back at all, Addresses
                        // keeps its old value. Cast throws InvalidCastException if an element is
                        // not a SupplierAddressDto.
                        supplierToExpand.Addresses = addressList.Cast<SupplierAddressDto>().Where(adr => adr.SupplierId == supplierToExpand.Id).ToList();
                    }
                }
            }
        }

        /// <summary>
        /// Runs when WithProduct is set or any product mode other than None is given; products come
        /// back as a dictionary keyed by id, so each assignment is a direct lookup.
        /// </summary>
        private void ExpandStockArticles(List<IStockArticleDto> stockArticleToExpandList, StockArticleExpandMode stockArticleExpandMode, ProductExpandMode productExpandMode)
        {
            if (stockArticleToExpandList != null &&
                stockArticleToExpandList.Any() &&
               (stockArticleExpandMode.HasFlag(StockArticleExpandMode.WithProduct) || productExpandMode != ProductExpandMode.None))
            {
                var productToGet = new HashSet<int>();
                foreach (var stockArticleToExpand in stockArticleToExpandList)
                {
                    // ProductId is nullable: a null value compares false here, so only set,
                    // positive ids reach .Value.
                    if (stockArticleToExpand.ProductId > 0)
                    {
                        productToGet.Add(stockArticleToExpand.ProductId.Value);
                    }
                }

                Dictionary<int, IProductDto> productList = null;
                // No fetch is made when no article has a product, and productList then stays null.
                if (productToGet.Any())
                {
                    productList = baseInfoService.Value.GetProductByIdsAsDictionary(productToGet, productExpandMode);
                }

                var productCanBeAssigned = (productList != null) && productList.Any();

                foreach (var stockArticleToExpand in stockArticleToExpandList)
                {
                    if (stockArticleToExpand.ProductId > 0 && productCanBeAssigned)
                    {
                        // The indexer throws KeyNotFoundException if a requested id is missing
                        // from the returned dictionary; the as cast gives null for a product that
                        // is not a ProductDto.
                        stockArticleToExpand.Product = productList[stockArticleToExpand.ProductId.Value] as ProductDto;
                    }
                }
            }
        }
        #endregion Private Methods

        #region Public Methods

        /// <summary>
        /// The valuation unit id is passed as null, and extKey is passed by name because it follows
        /// the optional parameters.
        /// </summary>
        public IStockArticleDto GetOrCreateStockArticle(int? profileId, int? materialId, int? treatmentId, int? paintingId, int? productId, int? partId, string extKey, bool withValuationUnit = false)
        {
            return StockArticleMapper.ToDto.StockArticle(GetOrCreateStockArticlePOCO(profileId, materialId, treatmentId, paintingId, productId, partId, null, withValuationUnit, extKey: extKey));
        }

        public IStockArticle GetOrCreateStockArticlePOCO(int? profileId, int? materialId, int? treatmentId, int? paintingId, int? productId, int? partId, int? valuationUnitId = null, bool withValuationUnit = false, string extKey = null)
        {
            // The ids go through ToIdValue before they are placed on the search object; partId is
            // stored as PceId.
            var stockArticle = new StockArticle {
                MaterialId = materialId.ToIdValue(),
                PaintingId = paintingId.ToIdValue(),
                ProductId = productId.ToIdValue(),
                TreatmentId = treatmentId.ToIdValue(),
                ProfileId = profileId.ToIdValue(),
                ValuationUnitId = valuationUnitId.ToIdValue(),
                ExtKey = extKey,
                PceId = partId.ToIdValue(),
            };
            // Only Item1 of the overload's result is returned, and any other parts of that result
            // are dropped.
            return GetOrCreateStockArticlePOCO(stockArticle, withValuationUnit).Item1;
        }

        public IStockArticleDto GetOrCreateStockArticle(IStockArticleDto stockArticle, bool withValuationUnit = false)
        {
            // Only the profile, material, treatment, painting, product, part and external key are
            // taken from the given DTO; its ValuationUnitId and other fields are not passed on, so
            // they play no part in the lookup or creation.
            return GetOrCreateStockArticle(stockArticle.ProfileId, stockArticle.MaterialId, stockArticle.TreatmentId, stockArticle.PaintingId, stockArticle.ProductId, stockArticle.PceId, stockArticle.ExtKey, withValuationUnit);
        }

        #endregion Public Methods
    }
}
