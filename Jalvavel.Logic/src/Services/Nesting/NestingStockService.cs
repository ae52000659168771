/*
 * Holds the collaborators of a nesting stock service that implements INestingStockService on top
 * of ServiceBase. The constructor receives two repositories directly and eleven services wrapped
 * in Lazy, and stores each in a readonly field. The fields cannot be reassigned after
 * construction.
 */
using System;
using Jalvavel.Logic.Services.Base;
using ZalneBex;
using Jalvavel.Logic.Repositories.Nesting;
using System.Linq.Expressions;
using Jalvavel.Logic.Services.Fabjob;
using Jalvavel.Logic.Services.Stock;
using Jalvavel.Logic.Services.ProjectManager;
using Jalvavel.Logic.Repositories.Stock;
using ZalneBex.Enums;


namespace Jalvavel.Logic.Services.Nesting
{
    partial class NestingStockService : ServiceBase, INestingStockService
    {

        /// <summary>
        /// The two repositories are held as plain references, so they must already be constructed
        /// when this class is created.
        /// </summary>
        readonly IPurchaseRequestRepository purchaseRequestRepository;
        readonly INestingRepository nestingRepository;
        /// <summary>
        /// Each Lazy wrapper defers getting its service until Value is first read. Building this
        /// class therefore does not build these eleven services, and a service that is never read
        /// is never created.
        /// </summary>
        readonly Lazy<IDeliveryService> deliveryService;
        readonly Lazy<INestingService> nestingService;
        readonly Lazy<IFabjobService> fabjobService;
        readonly Lazy<IPurchaseRequestService> purchaseRequestService;
        readonly Lazy<IBookingService> bookingService;
        readonly Lazy<IStockManagementService> stockManagementService;
        readonly Lazy<IOrderService> orderService;
        readonly Lazy<ITrackingService> trackingService;
        readonly Lazy<ILockService> lockService;
        readonly Lazy<IPriceEnquiryService> priceEnquiryService;
        readonly Lazy<IProjectManagerService> projectManagerService;

        /// <summary>
        /// Every argument is stored as given, with no null checks. A null argument only fails
        /// later, when its field is used.
        /// </summary>
        public NestingStockService(IPurchaseRequestRepository purchaseRequestRepository, INestingRepository nestingRepository, Lazy<IDeliveryService> deliveryService, Lazy<INestingService> nestingService, Lazy<IFabjobService> fabjobService, Lazy<IPurchaseRequestService> purchaseRequestService, Lazy<IBookingService> bookingService, Lazy<IStockManagementService> stockManagementService, Lazy<IOrderService> orderService, Lazy<ITrackingService> trackingService, Lazy<ILockService> lockService, Lazy<IPriceEnquiryService> priceEnquiryService, Lazy<IProjectManagerService> projectManagerService)
        {
            this.purchaseRequestRepository = purchaseRequestRepository;
            this.nestingRepository = nestingRepository;
            this.deliveryService = deliveryService;
            this.nestingService = nestingService;
            this.fabjobService = fabjobService;
            this.purchaseRequestService = purchaseRequestService;
            this.bookingService = bookingService;
            this.stockManagementService = stockManagementService;
            this.orderService = orderService;
            this.trackingService = trackingService;
            this.lockService = lockService;
            this.priceEnquiryService = priceEnquiryService;
            this.projectManagerService = projectManagerService;
        }
    }
}
