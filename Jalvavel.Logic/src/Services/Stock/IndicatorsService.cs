/*
 * Builds a list of stock dashboard indicators for one company, each holding a main and a secondary
 * number and sometimes a data payload. The request's indicator list is first turned into one flag
 * per indicator kind, so duplicates count once and unknown values are ignored. Four local
 * functions then run in a fixed order and append results, so the output order follows that
 * sequence and not the request order. The injected services are resolved through `Lazy`, so a
 * service is only created when a requested indicator needs it. A null or empty request returns an
 * empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Logic.Mappers.Stock;
using ZalneBex.Enums.Base;
using ZalneBex.Enums.Stock;
using ZalneBex.Ship;
using ZalneBex.Stock;

namespace Jalvavel.Logic.Services.Stock
{
    internal class IndicatorsService : ServiceBase, IIndicatorsService
    {
        /// <summary>
        /// Only stores the lazy references; no service is resolved at construction, so building
        /// this class never triggers the creation of the services it depends on.
        /// </summary>
        public IndicatorsService(
            Lazy<IPurchaseRequestService> purchaseRequestService,
            Lazy<IOrderService> orderService,
            Lazy<IStockManagementService> stockManagementService,
            Lazy<IPriceEnquiryService> priceEnquiryService,
            Lazy<Feedback.IFeedbackService> feedbackService,
            Lazy<Ship.IShipmentService> shipmentService
        )
        {
            this.purchaseRequestService = purchaseRequestService;
            this.orderService = orderService;
            this.stockManagementService = stockManagementService;
            this.priceEnquiryService = priceEnquiryService;
            this.feedbackService = feedbackService;
            this.shipmentService = shipmentService;
        }

        /// <summary>
        /// Each requested kind yields at most one entry, and the same `companyId` is passed to
        /// every service call; the inventory kinds share a single stock-level query.
        /// </summary>
        public List<ISimpleIndicatorDto> GetIndicators(ISimpleIndicatorRequestDto requestedIndicators, int companyId = -1)
        {
            // One flag per indicator kind; all start false, so a kind that was not requested never
            // reaches its service.
            bool hasIndicatorPurchaseRequests = false;
            bool hasIndicatorPurchaseRequestsChangedByProduction = false;
            bool hasIndicatorPriceEnquiriesChangedByProduction = false;
            bool hasIndicatorOrders = false;
            bool hasIndicatorOrdersChangedByProduction = false;
            bool hasIndicatorMissingProducts = false;
            bool hasIndicatorInventoryQuantity = false;
            bool hasIndicatorInventoryWeight = false;
            bool hasIndicatorInventoryLength = false;
            bool hasIndicatorInventorySurface = false;
            bool hasIndicatorFeedbackBarStocksInError = false;
            bool hasIndicatorStockArticlesBelowThreshold = false;

            var indicators = new List<ISimpleIndicatorDto>();

            // Both the request and its list may be null; either case, or an empty list, skips all
            // work and leaves `indicators` empty.
            if (requestedIndicators?.Indicators?.Any() == true)
            {
                // Setting a flag twice has no effect, so a kind listed several times is still
                // computed once, and values without a case fall through the switch without doing
                // anything.
                foreach (var indicator in requestedIndicators.Indicators)
                    switch (indicator)
                    {
                        case StockIndicator.PurchaseRequest:
                            hasIndicatorPurchaseRequests = true;
                            break;
                        case StockIndicator.Order:
                            hasIndicatorOrders = true;
                            break;
                        case StockIndicator.MissingProduct:
                            hasIndicatorMissingProducts = true;
                            break;
                        case StockIndicator.InventoryQuantity:
                            hasIndicatorInventoryQuantity = true;
                            break;
                        case StockIndicator.InventoryWeight:
                            hasIndicatorInventoryWeight = true;
                            break;
                        case StockIndicator.InventoryLength:
                            hasIndicatorInventoryLength = true;
                            break;
                        case StockIndicator.InventorySurface:
                            hasIndicatorInventorySurface = true;
                            break;
                        case StockIndicator.PurchaseRequestChangedByProduction:
                            hasIndicatorPurchaseRequestsChangedByProduction = true;
                            break;
                        case StockIndicator.PriceEnquiryChangedByProduction:
                            hasIndicatorPriceEnquiriesChangedByProduction = true;
                            break;
                        case StockIndicator.OrderChangedByProduction:
                            hasIndicatorOrdersChangedByProduction = true;
                            break;
                        case StockIndicator.FeedbackBarStocksInError:
                            hasIndicatorFeedbackBarStocksInError = true;
                            break;
                        case StockIndicator.StockArticlesBelowThreshold:
                            hasIndicatorStockArticlesBelowThreshold = true;
                            break;
                    }

                // These calls run in this order and fill the shared `indicators` list, so an
                // entry's position is fixed by this sequence and by the order of the checks inside
                // each function.
                GetPerformanceIndicators();

                GetInventoryIndicators();

                GetFeedbackBarStockIndicator();

                GetStockArticlesBelowThresholdIndicator();
            }

            return indicators;

            // Appends the purchase request, price enquiry and order indicators straight from their
            // services, each service being resolved only when its flag is set.
            void GetPerformanceIndicators()
            {
                if (hasIndicatorPurchaseRequests)
                {
                    indicators.Add(purchaseRequestService.Value.GetPurchaseRequestIndicator(companyId));
                }
                if (hasIndicatorPurchaseRequestsChangedByProduction)
                {
                    indicators.Add(purchaseRequestService.Value.GetPurchaseRequestsChangedByProductionIndicator(companyId));
                }

                if (hasIndicatorPriceEnquiriesChangedByProduction)
                {
                    indicators.Add(priceEnquiryService.Value.GetPriceEnquiriesChangedByProductionIndicator(companyId));
                }

                if (hasIndicatorOrders)
                {
                    indicators.Add(orderService.Value.GetOrdersIndicator(companyId));
                }
                if (hasIndicatorOrdersChangedByProduction)
                {
                    indicators.Add(orderService.Value.GetOrdersChangedByProductionIndicator(companyId));
                }

                if (hasIndicatorMissingProducts)
                {
                    indicators.Add(new SimpleIndicatorDto
                    {
                        Indicator = StockIndicator.MissingProduct,
                        Value = new SimpleIndicatorValueDto
                        {
                            Main = 0,
                            Secondary = 0
                        }
                    });
                }
            }

            // Queries stock levels once, without storage detail, for any of the four inventory
            // kinds, and derives each requested kind from that one result.
            void GetInventoryIndicators()
            {
                if (hasIndicatorInventoryQuantity || hasIndicatorInventoryWeight || hasIndicatorInventoryLength || hasIndicatorInventorySurface)
                {
                    var stocks = stockManagementService.Value.GetStockLevels(new StockLevelFilterDto
                    {
                        CompanyId = companyId,
                        StorageDetail = false
                    });

                    if (hasIndicatorInventoryQuantity)
                    {
                        // A null stock list gives 0 for both sums; Main is the available quantity
                        // and Secondary the quantity in stock.
                        var stockAvailable = stocks?.Sum(x => x.AvailableQuantity) ?? 0;
                        var stockQuantity = stocks?.Sum(x => x.StockQuantity) ?? 0;

                        indicators.Add(new SimpleIndicatorDto
                        {
                            Indicator = StockIndicator.InventoryQuantity,
                            Value = new SimpleIndicatorValueDto
                            {
                                Main = stockAvailable,
                                Secondary = stockQuantity
                            }
                        });
                    }

                    if (hasIndicatorInventoryWeight)
                    {
                        // Both totals stay 0 when the stock list is null or empty, and an
                        // indicator is still added with those zeros.
                        double stockAvailable = default, stockQuantity = default;

                        if (stocks?.Any() == true)
                        {
                            // The weights list is built from all stock levels and handed to the
                            // service before the loop, which then reads each plate's unitary
                            // weight from that same list.
                            var weights = StockArticleWeightMapper.ToDto.StockLevelDtoList(stocks);

                            stockManagementService.Value.GetStockArticlesUnitaryWeight(weights);

                            // Rows with a stock quantity of zero or less add nothing, so they are
                            // skipped.
                            foreach (var plate in stocks.Where(x => x.StockQuantity > 0))
                            {
                                var unitaryWeight = default(double);

                                // A row with no offcut, or with an offcut Id of 0, takes the
                                // unitary weight mapped for its article (0 if none is found). A
                                // real offcut uses its own weight, and a null offcut weight counts
                                // as 0.
                                if (plate.PlateOffcut?.Id is null or 0)
                                {
                                    var weightPlate = StockArticleWeightMapper.ToDto.GetStockArticleWeightDto(weights, plate);
                                    unitaryWeight = weightPlate?.UnitaryWeight ?? 0;
                                }
                                else
                                {
                                    unitaryWeight = plate.PlateOffcut.Weight ?? default;
                                }

                                // Each row adds its quantities times its unitary weight; for
                                // example, 3 available and 5 in stock at 12.5 add 37.5 to Main and
                                // 62.5 to Secondary.
                                stockAvailable += plate.AvailableQuantity * unitaryWeight;
                                stockQuantity += plate.StockQuantity * unitaryWeight;
                            }
                        }

                        indicators.Add(new SimpleIndicatorDto
                        {
                            Indicator = StockIndicator.InventoryWeight,
                            Value = new SimpleIndicatorValueDto
                            {
                                Main = stockAvailable,
                                Secondary = stockQuantity
                            }
                        });
                    }

                    if (hasIndicatorInventoryLength)
                    {
                        // Only non-plate rows count, including rows whose profile is null, since
                        // `IsPlate != true` holds for null. For example, 4 available bars of
                        // length 6 add 24.
                        var stockAvailable = stocks?.Where(x => x.StockArticle.Profile?.IsPlate != true).Sum(x => x.AvailableQuantity * x.Length) ?? 0;
                        var stockQuantity = stocks?.Where(x => x.StockArticle.Profile?.IsPlate != true).Sum(x => x.StockQuantity * x.Length) ?? 0;

                        indicators.Add(new SimpleIndicatorDto
                        {
                            Indicator = StockIndicator.InventoryLength,
                            Value = new SimpleIndicatorValueDto
                            {
                                Main = stockAvailable,
                                Secondary = stockQuantity
                            }
                        });
                    }

                    if (hasIndicatorInventorySurface)
                    {
                        // Only rows whose profile is marked as a plate count, each adding quantity
                        // times length times width; for example, 2 plates of 3 by 1.5 add 9.
                        var stockAvailable = stocks?.Where(x => x.StockArticle.Profile?.IsPlate == true).Sum(x => x.AvailableQuantity * x.Length * x.Width) ?? 0;
                        var stockQuantity = stocks?.Where(x => x.StockArticle.Profile?.IsPlate == true).Sum(x => x.StockQuantity * x.Length * x.Width) ?? 0;

                        indicators.Add(new SimpleIndicatorDto
                        {
                            Indicator = StockIndicator.InventorySurface,
                            Value = new SimpleIndicatorValueDto
                            {
                                Main = stockAvailable,
                                Secondary = stockQuantity
                            }
                        });
                    }
                }
            }

            // Main is the feedback service's count of bar stocks in error. Secondary is -1 when
            // the company configuration has products management disabled, otherwise the number of
            // shipping products to destock (0 if the service returns null).
            void GetFeedbackBarStockIndicator()
            {
                if (hasIndicatorFeedbackBarStocksInError)
                {
                    var feedbackBarStockInError = 0;
                    // The -1 stays only when the configuration branch below is not taken, which
                    // separates "not applicable" from a real count of 0.
                    var shippingProductToDestockCount = -1;

                    feedbackBarStockInError = feedbackService.Value.GetNumberOfFeedbackBarStockInError(companyId);

                    if (SpConfiguration.Value.GetCompanyConfiguration(companyId).ProductsManagementEnabled)
                    {
                        var shippingCriteria = new ShippingProductArgsDto
                        {
                            CompanyId = companyId
                        };

                        var shippingProducts = shipmentService.Value.GetShippingProductToDestock(shippingCriteria);
                        shippingProductToDestockCount = shippingProducts?.Count ?? 0;
                    }

                    var indicator = new SimpleIndicatorDto
                    {
                        Indicator = StockIndicator.FeedbackBarStocksInError,
                        Value = new SimpleIndicatorValueDto
                        {
                            Main = feedbackBarStockInError,
                            Secondary = shippingProductToDestockCount
                        }
                    };

                    indicators.Add(indicator);
                }
            }

            // Main encodes three cases: -1 when the company has no storage thresholds, 0 when
            // thresholds exist but no stock level is below its minimum, and otherwise the number
            // of such stock levels, which are also returned in Data.
            void GetStockArticlesBelowThresholdIndicator()
            {
                if (hasIndicatorStockArticlesBelowThreshold)
                {
                    var stocksBelowThreshold = -1;
                    var shippingProductToDestockCount = -1;

                    // Stays null unless some stock levels are found below their threshold, so Data
                    // is null in the -1 and 0 cases.
                    IEnumerable<IStockLevelDto> stockArticlesBelowStocks = default;

                    // Passes `companyId` and null to the stock service; the result decides whether
                    // the threshold query below is run at all.
                    var storageThresholds = stockManagementService.Value.GetStorageThresholds(companyId, null);

                    if (storageThresholds?.Any() == true)
                    {
                        // Limits the query to the articles that have a threshold, with their ids
                        // deduplicated into a set. It asks only for levels below the minimal
                        // threshold and expands only profile and product data.
                        var filter = new StockLevelFilterDto
                        {
                            CompanyId = companyId,
                            WithThresholds = true,
                            StockArticleExpandMode = StockArticleExpandMode.ProfileOnly,
                            ProductExpandMode = ProductExpandMode.ProductOnly,
                            StockArticleIds = storageThresholds.Select(x => x.StockArticleId).ToHashSet(),
                            OnlyBelowMinimalThreshold = true
                        };
                        var stockArticlesBelow = stockManagementService.Value.GetStockLevels(filter);
                        if (stockArticlesBelow?.Any() == true)
                        {
                            stocksBelowThreshold = stockArticlesBelow.Count;
                            stockArticlesBelowStocks = stockArticlesBelow;
                        }
                        else
                        {
                            stocksBelowThreshold = 0;
                        }
                    }

                    var indicator = new SimpleIndicatorDto
                    {
                        Indicator = StockIndicator.StockArticlesBelowThreshold,
                        Value = new SimpleIndicatorValueDto
                        {
                            Main = stocksBelowThreshold,
                            Secondary = shippingProductToDestockCount,
                            Data = stockArticlesBelowStocks
                        }
                    };

                    indicators.Add(indicator);
                }
            }
        }


        /// <summary>
        /// These fields are assigned once in the constructor. Each `Value` access resolves the
        /// service on first use only, so later indicators reuse the same instance.
        /// </summary>
        private Lazy<IPurchaseRequestService> purchaseRequestService;
        private Lazy<IOrderService> orderService;
        private Lazy<IStockManagementService> stockManagementService;
        private Lazy<IPriceEnquiryService> priceEnquiryService;
        private Lazy<Feedback.IFeedbackService> feedbackService;
        private Lazy<Ship.IShipmentService> shipmentService;
    }
}
