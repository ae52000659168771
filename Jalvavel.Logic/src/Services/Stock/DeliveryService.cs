/*
 * Fills the related data of already loaded delivery DTOs in place, for a delivery service that
 * keeps a repository and a set of lazily resolved services. The flags in the expand modes pick
 * which kinds of data to load. Each chosen kind is fetched once for the whole list: orders,
 * employees, delivery details and documents. A single pass over the deliveries then attaches the
 * matching items by id. Details come from this class's own GetDeliveryDetailsByDeliveryIds, and
 * documents need a company id.
 */
using ValvoNia.Base;
using Jalvavel.Logic.Objects.Documents;
using Jalvavel.Logic.Objects.Stock;
using ZalneBex.Base;
using ZalneBex.Documents;
using ZalneBex.Enums;
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;
using Jalvavel.Logic.Repositories.Stock;
using Jalvavel.Logic.Services.Base;
using Jalvavel.Logic.Services.Documents;
using Jalvavel.Logic.Services.Fabjob;
using Jalvavel.Logic.Services.Nesting;
using Jalvavel.Logic.Services.ProjectManager;
using ZalneBex.Enums.Analysis;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Transactions;

namespace Jalvavel.Logic.Services.Stock
{
    internal partial class DeliveryService : ServiceBase, IDeliveryService
    {
        private readonly IDeliveryRepository deliveryRepository;
        /// <summary>
        /// Each service is wrapped in Lazy, so it is built only when its Value is first read; an
        /// expansion that is never asked for never builds its service.
        /// </summary>
        private readonly Lazy<IExportDataService> exportDataService;
        private readonly Lazy<ITrackingService> trackingService;
        private readonly Lazy<IStockMovementService> stockMovementService;
        private readonly Lazy<IBookingService> bookingService;
        private readonly Lazy<INestingStockService> nestingStockService;
        private readonly Lazy<IOrderService> orderService;
        private readonly Lazy<IStockManagementService> stockManagementService;
        private readonly Lazy<IBaseInfoService> baseInfoService;
        private readonly Lazy<IDocumentService> documentService;
        private readonly Lazy<IProjectManagerService> projectManagerService;
        private readonly Lazy<IFabjobService> fabjobService;

        public DeliveryService(
            IDeliveryRepository deliveryRepository,
            Lazy<IExportDataService> exportDataService,
            Lazy<ITrackingService> trackingService,
            Lazy<IStockMovementService> stockMovementService,
            Lazy<IBookingService> bookingService,
            Lazy<INestingStockService> nestingStockService,
            Lazy<IOrderService> orderService,
            Lazy<IStockManagementService> stockManagementService,
            Lazy<IBaseInfoService> baseInfoService,
            Lazy<IDocumentService> documentService,
            Lazy<IProjectManagerService> projectManagerService,
            Lazy<IFabjobService> fabjobService)

        {
            this.deliveryRepository = deliveryRepository;
            this.exportDataService = exportDataService;
            this.trackingService = trackingService;
            this.stockMovementService = stockMovementService;
            this.stockManagementService = stockManagementService;
            this.bookingService = bookingService;
            this.nestingStockService = nestingStockService;
            this.orderService = orderService;
            this.baseInfoService = baseInfoService;
            this.documentService = documentService;
            this.projectManagerService = projectManagerService;
            this.fabjobService = fabjobService;
        }

        /// <summary>
        /// Returns nothing and changes the given DTOs. cpyId is read only when documents are
        /// expanded.
        /// </summary>
        private void ExpandDeliveries(List<IDeliveryDto> deliveryToExpandList, DeliveryExpandMode deliveryExpandMode, DeliveryDetailExpandMode deliveryDetailExpandMode, TrackingExpandMode trackingExpandMode, CertificateExpandMode certificateExpandMode, OrderExpandMode orderExpandMode, OrderDetailExpandMode orderDetailExpandMode, StockArticleExpandMode stockArticleExpandMode, int? cpyId)
        {
            // With DonTExpand, a null list or an empty list, nothing is fetched or changed.
            if (deliveryExpandMode != DeliveryExpandMode.DonTExpand && deliveryToExpandList != null && deliveryToExpandList.Any())
            {
                bool expandDeliveryOrder = deliveryExpandMode.HasFlag(DeliveryExpandMode.ExpandOrder);
                bool expandDeliveryEmployee = deliveryExpandMode.HasFlag(DeliveryExpandMode.ExpandEmployee);
                bool expandDeliveryDetails = deliveryExpandMode.HasFlag(DeliveryExpandMode.ExpandDeliveryDetails);
                bool expandDeliveryDocument = deliveryExpandMode.HasFlag(DeliveryExpandMode.ExpandDocuments);
                List<IOrderDto> orderList = null;

                if (expandDeliveryOrder)
                {
                    // Zero or negative order ids are skipped and the set removes repeats, so order
                    // ids 5, 5 and 0 become one request for {5}. Orders come back with only their
                    // own order and detail modes; every other nested mode is None.
                    var deliveryOrderIdSet = deliveryToExpandList.Where(dlv => dlv.OrderId > 0).Select(dlv => dlv.OrderId).ToHashSet();
                    orderList = orderService.Value.GetOrdersByIds(deliveryOrderIdSet, orderExpandMode, orderDetailExpandMode, TrackingExpandMode.None, CertificateExpandMode.None, DeliveryExpandMode.None, DeliveryDetailExpandMode.None, StockArticleExpandMode.None, ZalneBex.Enums.Base.ProductExpandMode.None);
                }
                List<IEmployeeDto> employeeList = null;
                if (expandDeliveryEmployee)
                {
                    // EmployeeId is nullable; the > 0 test is false for null, so reading Value
                    // here never meets a null.
                    var employeeIdsSet = deliveryToExpandList.Where(dlv => dlv.EmployeeId > 0).Select(dlv => dlv.EmployeeId.Value).ToHashSet();
                    employeeList = projectManagerService.Value.GetEmployeesByIds(employeeIdsSet);
                }
                List<IDeliveryDetailDto> deliveryDetailList = null;
                if (expandDeliveryDetails)
                {
                    var deliveryIdsSet = deliveryToExpandList.Select(dlv => dlv.Id).ToHashSet();
                    // Details are asked for with DonTExpand for deliveries, so they do not load
                    // their parent deliveries again.
                    deliveryDetailList = GetDeliveryDetailsByDeliveryIds(deliveryIdsSet, deliveryDetailExpandMode, trackingExpandMode, certificateExpandMode, DeliveryExpandMode.DonTExpand, stockArticleExpandMode);
                }
                List<IDocumentDto> documentsList = null;
                if (expandDeliveryDocument)
                {
                    // Documents need a positive company id. A null or zero id throws here, after
                    // any orders, employees or details have already been fetched, and before any
                    // delivery is changed.
                    if (cpyId.GetValueOrDefault() <= 0) throw new ArgumentNullException($"Company id is missing from the request");
                    // Builds one link per delivery, keyed by its Id with the Delivery origin, so
                    // all documents are fetched in one call.
                    var deliveryOrigins = deliveryToExpandList.Select(dlv => new DocLinkDto
                    {
                        Key1 = dlv.Id,
                        Origin = ZalneBex.Enums.Documents.DocumentOrigins.Delivery
                    }).ToList<IDocLinkDto>();

                    documentsList = documentService.Value.GetDocumentsByOrigins(cpyId.Value, deliveryOrigins);
                }

                // Each flag is computed once before the loop. It is false when its kind was not
                // requested (list still null) or when the fetch found nothing.
                bool deliveryOrderListHasItems = (orderList != null) ? orderList.Any() : false;
                bool deliveryEmployeeListListHasItems = (employeeList != null) ? employeeList.Any() : false;
                bool deliveryDetailsListHasItems = (deliveryDetailList != null) ? deliveryDetailList.Any() : false;
                bool deliveryDocumentsListHasItems = (documentsList != null) ? documentsList.Any() : false;

                foreach (var deliveryToExpand in deliveryToExpandList)
                {
                    // If no orders came back at all, each delivery keeps whatever Order it already
                    // had. It is not cleared.
                    if (expandDeliveryOrder && deliveryOrderListHasItems)
                    {
                        if (deliveryToExpand.OrderId > 0)
                        {
                            // Linear search per delivery. An order that is not found, or that is
                            // not an OrderDto, leaves Order null.
                            deliveryToExpand.Order = orderList.FirstOrDefault(order => (order.Id == deliveryToExpand.OrderId)) as OrderDto;
                        }
                    }
                    if (expandDeliveryEmployee && deliveryEmployeeListListHasItems)
                    {
                        // Deliveries with no employee keep their current Employee value.
                        if (deliveryToExpand.EmployeeId != null && deliveryToExpand.EmployeeId > 0)
                        {
                            deliveryToExpand.Employee = employeeList.FirstOrDefault(emp => (emp.Id == deliveryToExpand.EmployeeId)) as EmployeeDto;
                        }
                    }
                    if (expandDeliveryDetails && deliveryDetailsListHasItems)
                    {
                        // A new list replaces Details even when no detail belongs to this
                        // delivery, so such a delivery ends with an empty list. This happens only
                        // if the batch as a whole found some details.
                        deliveryToExpand.Details = new DeliveryDetailDtoList();
                        deliveryToExpand.Details.AddRange(deliveryDetailList.Where(dld => dld.DeliveryId == deliveryToExpand.Id).Select(dld => dld as DeliveryDetailDto));
                    }
                    if (expandDeliveryDocument && deliveryDocumentsListHasItems)
                    {
                        // The result keeps only documents whose origin is Delivery and whose first
                        // key is this delivery's Id. Any other document is left out, and a
                        // delivery with none gets an empty list.
                        deliveryToExpand.Documents = documentsList.Where(doc => doc.Origin == ZalneBex.Enums.Documents.DocumentOrigins.Delivery && doc.OriginKey1 == deliveryToExpand.Id).Select(doc => doc as DocumentDto).ToList();
                    }
                }
            }
        }
    }
}
