/*
 * Loads related data for a batch of orders and attaches it to each order object, as part of the
 * order service. The constructor only stores the order repository and the lazily created
 * collaborator services, so those services are not built until their Value is first read. The
 * expansion reads the expand-mode flags once, issues at most one batch lookup per kind of related
 * data (status history, details, delivery progress and numbers, last approvals) for all order ids
 * together, and then walks the orders, handing each one the rows whose order id matches its own.
 */
using Jalvavel.Logic.Mappers.Stock;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Nesting;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Repositories.Stock;
using Jalvavel.Logic.Services.Base;
using Jalvavel.Logic.Services.Nesting;
using Jalvavel.Logic.Services.ProjectManager;
using ZalneBex.Enums.Base;
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http;

namespace Jalvavel.Logic.Services.Stock
{
    /// <summary>
    /// Implements the <see cref="IOrderService" />
    /// </summary>
    /// <seealso cref="IOrderService" />
    internal partial class OrderService : ServiceBase, IOrderService
    {
        #region Fields

        /// <summary>
        /// The order repository
        /// </summary>
        private readonly IOrderRepository orderRepository;

        /// <summary>
        /// The export data service
        /// </summary>
        private readonly Lazy<IExportDataService> exportDataService;

        /// <summary>
        /// The lazy stock management service
        /// </summary>
        private readonly Lazy<IStockManagementService> stockManagementService;

        /// <summary>
        /// The purchase request service
        /// </summary>
        private readonly Lazy<IPurchaseRequestService> purchaseRequestService;

        /// <summary>
        /// The nesting service
        /// </summary>
        private readonly Lazy<INestingService> nestingService;

        /// <summary>
        /// The base information service
        /// </summary>
        private readonly Lazy<IBaseInfoService> baseInfoService;

        /// <summary>
        /// The delivery service
        /// </summary>
        private readonly Lazy<IDeliveryService> deliveryService;

        /// <summary>
        /// The tracking service
        /// </summary>
        private readonly Lazy<ITrackingService> trackingService;

        /// <summary>
        /// The project manager service
        /// </summary>
        private readonly Lazy<IProjectManagerService> projectManagerService;

        /// <summary>
        /// The nesting stock service
        /// </summary>
        private readonly Lazy<INestingStockService> nestingStockService;

        /// <summary>
        /// The user service
        /// </summary>
        private readonly Lazy<IUserService> userService;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="OrderService" /> class.
        /// </summary>
        /// <param name="orderRepository">The order repository.</param>
        /// <param name="exportDataService">The export data service.</param>
        /// <param name="stockManagementService">The stock management service.</param>
        /// <param name="purchaseRequestService">The purchase request service.</param>
        /// <param name="nestingService">The nesting service.</param>
        /// <param name="baseInfoService">The base information service.</param>
        /// <param name="deliveryService">The delivery service.</param>
        /// <param name="trackingService">The tracking service.</param>
        /// <param name="projectManagerService">The project manager service.</param>
        /// <param name="nestingStockService">The nesting stock service.</param>
        /// <param name="userService">The user service.</param>
        public OrderService(IOrderRepository orderRepository,
                            Lazy<IExportDataService> exportDataService,
                            Lazy<IStockManagementService> stockManagementService,
                            Lazy<IPurchaseRequestService> purchaseRequestService,
                            Lazy<INestingService> nestingService,
                            Lazy<IBaseInfoService> baseInfoService,
                            Lazy<IDeliveryService> deliveryService,
                            Lazy<ITrackingService> trackingService,
                            Lazy<IProjectManagerService> projectManagerService,
                            Lazy<INestingStockService> nestingStockService,
                            Lazy<IUserService> userService)
        {
            // Only the repository is injected directly; every other dependency is a Lazy wrapper,
            // resolved on first access to its Value. Assignment order differs from parameter
            // order, which has no effect because each line sets an independent field.
            this.orderRepository = orderRepository;
            this.exportDataService = exportDataService;
            this.stockManagementService = stockManagementService;
            this.nestingStockService = nestingStockService;
            this.baseInfoService = baseInfoService;
            this.purchaseRequestService = purchaseRequestService;
            this.trackingService = trackingService;
            this.deliveryService = deliveryService;
            this.projectManagerService = projectManagerService;
            this.nestingService = nestingService;
            this.userService = userService;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Expands the orders.
        /// </summary>
        /// <param name="orderToExpandList">The order to expand list.</param>
        /// <param name="orderExpandMode">The order expand mode.</param>
        /// <param name="orderDetailExpandMode">The order detail expand mode.</param>
        /// <param name="trackingExpandMode">The tracking expand mode.</param>
        /// <param name="certificateExpandMode">The certificate expand mode.</param>
        /// <param name="deliveryExpandMode">The delivery expand mode.</param>
        /// <param name="deliveryDetailExpandMode">The delivery detail expand mode.</param>
        /// <param name="stockArticleExpandMode">The stock article expand mode.</param>
        /// <param name="productExpandMode">The product expand mode.</param>
        /// <param name="loadLastApprovals">if set to <c>true</c> [load last approvals].</param>
        private void ExpandOrders(List<IOrderDto> orderToExpandList, OrderExpandMode orderExpandMode, OrderDetailExpandMode orderDetailExpandMode,
                                                            TrackingExpandMode trackingExpandMode, CertificateExpandMode certificateExpandMode, DeliveryExpandMode deliveryExpandMode,
                                                            DeliveryDetailExpandMode deliveryDetailExpandMode, StockArticleExpandMode stockArticleExpandMode,
                                                            ProductExpandMode productExpandMode, bool loadLastApprovals = false)
        {
            // A null or empty list returns at once, so no repository or configuration lookup
            // happens.
            if (orderToExpandList == null || !orderToExpandList.Any())
            {
                return;
            }

            // The company id comes from the first order only, and the approval setting read with
            // it below applies to every order in the list.
            int companyId = orderToExpandList.First().CompanyId;
            // Each flag is tested on its own, so any combination of history, detail, delivery
            // percentage and delivery number can be requested in one call.
            bool loadHistory = orderExpandMode.HasFlag(OrderExpandMode.History);
            bool loadDetails = orderExpandMode.HasFlag(OrderExpandMode.Detail);
            bool loadDeliveryPercentage = orderExpandMode.HasFlag(OrderExpandMode.DeliveryPercentage);
            bool loadDeliveryNumber = orderExpandMode.HasFlag(OrderExpandMode.DeliveryNumber);

            // Because && short-circuits, the company configuration is read only when the caller
            // asked for last approvals; approvals are loaded only if that configuration also has
            // order approval enabled.
            bool showLastCompanyManagerApproval = loadLastApprovals && SpConfiguration.Value.GetCompanyConfiguration(companyId).OrderApprovalEnabled;

            // The set removes duplicate ids, so two entries with id 7 give one id in the lookups,
            // yet both entries are still expanded in the loop below.
            HashSet<int> orderIdList = orderToExpandList.Select(ord => ord.Id).ToHashSet();
            // These stay null for any kind of data that was not requested, and the later checks
            // rely on that.
            List<IOrderStatusDto> statusHistory = null;
            List<IOrderDetailDto> orderDetails = null;
            Dictionary<int, (int? ProgressPctQuantity, int? ProgressPctWeight, string DeliveryNumbers)> orderProgressPercentageDeliveryNumbers = null;
            IEnumerable<IOrderApproval> orderApprovals = null;

            if (loadHistory)
            {
                // One query covers all orders; the rows are split per order in the loop.
                statusHistory = GetOrderStatusHistoryByOrderIds(orderIdList);
            }

            if (loadDetails)
            {
                // The detail, tracking, certificate, delivery, stock article and product modes are
                // only passed on here, to control how deeply each detail row is loaded.
                orderDetails = GetOrderDetailByOrderIds(orderIdList, orderDetailExpandMode, trackingExpandMode, certificateExpandMode,
                                                        deliveryExpandMode, deliveryDetailExpandMode, stockArticleExpandMode, productExpandMode);
            }

            if (loadDeliveryPercentage || loadDeliveryNumber)
            {
                // The two flag arguments are recomputed from the mode and match
                // loadDeliveryPercentage and loadDeliveryNumber; the result is keyed by order id.
                orderProgressPercentageDeliveryNumbers = GetOrderProgressPercentageDeliveryNumbersByIds(orderIdList, orderExpandMode.HasFlag(OrderExpandMode.DeliveryPercentage), orderExpandMode.HasFlag(OrderExpandMode.DeliveryNumber));
            }

            if (showLastCompanyManagerApproval)
            {
                // The result is read once per order in the loop below, with the first approval
                // whose order id matches being used.
                orderApprovals = orderRepository.GetLastOrderApproval(orderIdList);
            }

            // When a lookup returns nothing for the whole batch, the matching property on every
            // order is left as it was; when it returns rows for some orders, each order gets a new
            // list, empty if none of the rows are its own.
            bool anyStatus = statusHistory?.Any() == true;
            bool anyOrderDetail = orderDetails?.Any() == true;
            bool anyOrderProgressPercentageDeliveryNumbers = orderProgressPercentageDeliveryNumbers?.Any() == true;
            foreach (IOrderDto orderToExpand in orderToExpandList)
            {
                if (loadHistory && anyStatus)
                {
                    orderToExpand.Statuses = new OrderStatusDtoList();
                    // The as cast adds a null entry for any status that is not an OrderStatusDto
                    // instance, rather than throwing.
                    orderToExpand.Statuses.AddRange(statusHistory.Where(status => status.OrderId == orderToExpand.Id).Select(status => status as OrderStatusDto));
                }

                if (loadDetails && anyOrderDetail)
                {
                    orderToExpand.Details = new OrderDetailDtoList();
                    // Same per-order filtering as the statuses, here over detail rows; the lambda
                    // parameter name status refers to a detail row.
                    orderToExpand.Details.AddRange(orderDetails.Where(ordDt => ordDt.OrderId == orderToExpand.Id).Select(status => status as OrderDetailDto));
                }

                if ((loadDeliveryPercentage || loadDeliveryNumber) && anyOrderProgressPercentageDeliveryNumbers)
                {
                    // An order with no entry in the dictionary keeps its current progress and
                    // delivery number values.
                    if (orderProgressPercentageDeliveryNumbers.TryGetValue(orderToExpand.Id, out var progress))
                    {
                        // With only DeliveryPercentage set, both percentages are copied and
                        // DeliveryNumbers is left untouched; with only DeliveryNumber set, the
                        // reverse happens.
                        if (orderExpandMode.HasFlag(OrderExpandMode.DeliveryPercentage))
                        {
                            orderToExpand.ProgressPctQuantity = progress.ProgressPctQuantity;
                            orderToExpand.ProgressPctWeight = progress.ProgressPctWeight;
                        }

                        if (orderExpandMode.HasFlag(OrderExpandMode.DeliveryNumber))
                        {
                            orderToExpand.DeliveryNumbers = progress.DeliveryNumbers;
                        }
                    }
                }

                // Null here means approvals were not requested or are disabled for the company, so
                // LastApproval is left untouched.
                if (orderApprovals != null)
                {
                    if (orderApprovals.Any())
                    {
                        // For an order with no approval row, approval is null and is passed to the
                        // mapper as is; the result is also cast with as, giving null if it is not
                        // an OrderApprovalDto.
                        IOrderApproval approval = orderApprovals.FirstOrDefault(ap => ap.OrderId == orderToExpand.Id);
                        orderToExpand.LastApproval = OrderMapper.ToOrderApprovalDto(approval) as OrderApprovalDto;
                    }
                }
            }
        }

        #endregion Methods
    }
}
