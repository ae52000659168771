/*
 * Declares the order service contract: loading orders by ids, numbers, company filters, tracking
 * ids or detail ids with a set of expand modes, creating, updating, saving, duplicating and
 * deleting orders, managing order details and their project links, closing details, status
 * history, approvals, production-change processing, indicators and supplier lists. Many members
 * come in pairs, one returning DTO interfaces and one, suffixed POCO, returning plain object
 * lists. Order queries share the same run of expand-mode parameters, from order down to product.
 */
using ValvoNia.Base.Enums;
using Jalvavel.Logic.Objects.Nesting;
using Jalvavel.Logic.Objects.Stock;
using ZalneBex.Enums.Base;
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;
using System;
using System.Collections.Generic;

namespace Jalvavel.Logic.Services.Stock
{
    public interface IOrderService
    {

        /// <summary>
        /// loadLastApprovals defaults to false; GetOrderByDetailIds is the only other member here
        /// with that flag.
        /// </summary>
        List<IOrderDto> GetOrdersByIds(HashSet<int> ordIds,
            OrderExpandMode orderExpandMode,
            OrderDetailExpandMode orderDetailExpandMode,
            TrackingExpandMode trackingExpandMode,
            CertificateExpandMode certificateExpandMode,
            DeliveryExpandMode deliveryExpandMode,
            DeliveryDetailExpandMode deliveryDetailExpandMode,
            StockArticleExpandMode stockArticleExpandMode,
            ProductExpandMode productExpandMode,
            bool loadLastApprovals = false);

        /// <summary>
        /// Single-id counterpart of GetOrdersByIds with the same expand modes but no approvals
        /// flag, returning one DTO.
        /// </summary>
        IOrderDto GetOrderById(int ordId,
           OrderExpandMode orderExpandMode,
           OrderDetailExpandMode orderDetailExpandMode,
           TrackingExpandMode trackingExpandMode,
           CertificateExpandMode certificateExpandMode,
           DeliveryExpandMode deliveryExpandMode,
           DeliveryDetailExpandMode deliveryDetailExpandMode,
           StockArticleExpandMode stockArticleExpandMode,
           ProductExpandMode productExpandMode);

        /// <summary>
        /// orderNumbers maps an int key to a set of order number strings, so several numbers can be
        /// asked for under each key in one call.
        /// </summary>
        List<IOrderDto> GetOrdersByNumbers(Dictionary<int, HashSet<string>> orderNumbers,
            OrderExpandMode orderExpandMode,
            OrderDetailExpandMode orderDetailExpandMode,
            TrackingExpandMode trackingExpandMode,
            CertificateExpandMode certificateExpandMode,
            DeliveryExpandMode deliveryExpandMode,
            DeliveryDetailExpandMode deliveryDetailExpandMode,
            StockArticleExpandMode stockArticleExpandMode,
            ProductExpandMode productExpandMode);

        /// <summary>
        /// Takes four int ids plus a status filter and a production-change filter before the expand
        /// modes; none of them has a default.
        /// </summary>
        List<IOrderDto> GetOrders(int cpyId,
            int cntId,
            int comId,
            int supId,
            OrderStatusFilter ordStatusFilter,
            OrderProductionChangeFilter orderProductionChangeFilter,
            OrderExpandMode orderExpandMode,
            OrderDetailExpandMode orderDetailExpandMode,
            TrackingExpandMode trackingExpandMode,
            CertificateExpandMode certificateExpandMode,
            DeliveryExpandMode deliveryExpandMode,
            DeliveryDetailExpandMode deliveryDetailExpandMode,
            StockArticleExpandMode stockArticleExpandMode,
            ProductExpandMode productExpandMode);

        /// <summary>
        /// Tracking ids come as an array here, while most other lookups in this interface take a
        /// HashSet&lt;int&gt;.
        /// </summary>
        List<IOrderDto> GetOrders(int[] trkIds,
           OrderStatusFilter ordStatusFilter,
           OrderExpandMode orderExpandMode,
           OrderDetailExpandMode orderDetailExpandMode,
           TrackingExpandMode trackingExpandMode,
           CertificateExpandMode certificateExpandMode,
           DeliveryExpandMode deliveryExpandMode,
           DeliveryDetailExpandMode deliveryDetailExpandMode,
           StockArticleExpandMode stockArticleExpandMode,
           ProductExpandMode productExpandMode);
        /// <summary>
        /// transactionToken is an optional byte array defaulting to null; UpdateOrder and SaveOrder
        /// take the same optional token and the same isImportProcess flag.
        /// </summary>
        IOrderDto CreateOrder(IOrderDto order, bool isImportProcess, byte[] transactionToken = null);

        IOrderDto UpdateOrder(IOrderDto order, bool isImportProcess, byte[] transactionToken = null);

        /// <summary>
        /// Unlike CreateOrder and UpdateOrder, SaveOrder takes the concrete OrderDto rather than
        /// the IOrderDto interface.
        /// </summary>
        IOrderDto SaveOrder(OrderDto order, bool isImportProcess, byte[] transactionToken = null);

        int DeleteOrderByIds(HashSet<int> orderIds);

        /// <summary>
        /// updateOnly is passed with the company and order ids, and the details go in and come back
        /// as an OrderDetailDtoList.
        /// </summary>
        OrderDetailDtoList SaveOrderDetails(int companyId, int ordId, OrderDetailDtoList orderDetails, bool updateOnly);

        string GetOrderAutoNumber(int cpyId, DateTime orderDate);

        /// <summary>
        /// empId is nullable and the purchase request detail ids are passed as an array.
        /// </summary>
        IImportOrderDetailsResponse ImportOrderDetails(int companyId, int ordId, int supplierId, int? empId, int[] purchaseRequestDetailIds);

        /// <summary>
        /// length is required while width is nullable, so a lookup can be made on length alone.
        /// </summary>
        OrderDetailDtoList GetOrderDetailListForStockArticle(int cpyId, int staId, double length, double? width);

        OrderDetailProjectDtoList GetOrderDetailProjectListByIds(HashSet<int> orderDetPrjList);

        OrderDetailProjectDtoList GetOrderDetailProjectListByOrderDetailIds(HashSet<int> orderDetList);

        /// <summary>
        /// Every id parameter defaults to -1, so a caller can supply only the supplier and any one
        /// of profile, material, treatment or product.
        /// </summary>
        IOrderDetailDto SuggestPriceOrUnit(int supplierId, int profileId = -1, int materialId = -1, int treatmentId = -1, int productId = -1);

        List<IOrderDto> GetOrdersForCertificate(int cpyId, bool onlyMissingCertificate);

        /// <summary>
        /// isPrepareAlreadyDone tells the call whether preparation has already happened;
        /// PrepareOrderDetailProjectsForClear, declared next, returns six results in one tuple: the
        /// nesting list, three id sets, the order detail list and a further id set.
        /// </summary>
        IClearOrderDetailResultDto CloseOrderDetailStatus(int ordId, HashSet<int> orderDetailIds, int? empId, bool canCloseOrder, bool isPrepareAlreadyDone);

        (List<INeststk> existingNeststkList,
            HashSet<int> requiredDeliveryDetailIds,
            HashSet<int> requiredPrdArticleIds,
            HashSet<int> requiredRawMaterialIds,
            List<IOrderDetail> ordDetList,
            HashSet<int> dorrevikList)
            PrepareOrderDetailProjectsForClear(HashSet<int> orderDetailIdToCloseList,
            List<IOrderDetailDto> exisitingOrderDetailList,
            List<IOrderDetailProjectDto> existingOrderDetailProjects,
            List<INeststk> existingNeststkList,
            bool isPreparationForDelivery);

        List<IOrderDetailProjectDto> GetOrderDetailProjectsByOrderIds(HashSet<int> ordIds);

        /// <summary>
        /// companyId defaults to -1 when omitted, as in GetOrdersChangedByProductionIndicator.
        /// </summary>
        ISimpleIndicatorDto GetOrdersIndicator(int companyId = -1);

        void UpdateOrderFromDetails(HashSet<int> ordIds, bool isValuationEnabled, bool isApprovalEnabled);

        IOrderDetailProjectDtoList SaveOrderDetailProjectList(List<IOrderDetailProjectDto> orderDetailProjectList);

        /// <summary>
        /// POCO counterpart of SaveOrderDetailProjectList: it takes and returns plain order detail
        /// project objects instead of DTO interfaces.
        /// </summary>
        IOrderDetailProjectList SaveOrderDetailProjectListPOCO(List<IOrderDetailProject> orderDetailProjectList);

        void DeleteByOrderDetProjectIds(HashSet<int> orderDetailProjectIdList);

        void ReleaseByOrderDetProjectIds(HashSet<int> orderDetailProjectIdList);

        OrderDetailProjectList GetOrderDetailProjectsForNestingByIdsPOCO(HashSet<int> odpIds);

        OrderDetailProjectList GetOrderDetailProjectsByNestingIdsPOCO(HashSet<int> nesIds);

        List<IOrderDetailDto> GetOrderDetailList(HashSet<int> odtIds);

        List<IOrderDetail> GetOrderDetailListPOCO(HashSet<int> odtIds);

        OrderDetailList GetOrderDetailsByNestingIdsPOCO(HashSet<int> nesIds);

        void UpdateOrderDetailsPOCO(List<IOrderDetail> orderDetails);

        void DeleteStatusHistoryByOrderIdsPOCO(List<IOrderStatus> orsList);

        /// <summary>
        /// Results are keyed by order id; each tuple part is nullable or a string, and the two
        /// flags select which parts are requested.
        /// </summary>
        Dictionary<int, (int? ProgressPercentage, int? DeliveryNumbersPassed, string DeliveryNumbers)> GetOrderProgressPercentageDeliveryNumbersByIds(HashSet<int> ordIds, bool withProgressPercentage, bool withDeliveryNumbers);

        List<IOrderStatusDto> GetOrderStatusHistoryByOrderIds(HashSet<int> ordIds);

        List<IOrderDetailDto> GetOrderDetailByOrderIds(HashSet<int> ordIds,
            OrderDetailExpandMode orderDetailExpandMode,
            TrackingExpandMode trackingExpandMode,
            CertificateExpandMode certificateExpandMode,
            DeliveryExpandMode deliveryExpandMode,
            DeliveryDetailExpandMode deliveryDetailExpandMode,
            StockArticleExpandMode stockArticleExpandMode,
            ProductExpandMode productExpandMode);

        int DeleteOrderDetail(int orderDetailId);

        /// <summary>
        /// One status value, timestamp and optional employee are applied to every id in the set,
        /// and the changed orders come back as a list.
        /// </summary>
        List<IOrderDto> UpdateOrderStatus(HashSet<int> orderIds, OrderStatusValue orderStatus, DateTime datetime, int? employeeId);
        IOrderDto SaveOrderAndDetails(IOrderAndDetailsSaveDto saveDto, bool isImportProcess);

        /// <summary>
        /// supplierId and employeeId are nullable, so a duplicate can be made without choosing
        /// either.
        /// </summary>
        IOrderDto DuplicateOrder(int id, string newNumber, int? supplierId, int? employeeId);

        IEnumerable<IOrderApprovalDto> GetOrderApprovals(int orderId);

        /// <summary>
        /// userId and employeeId default to -1 and dateTime to null, so a bare call passes only the
        /// order id.
        /// </summary>
        IOrderApprovalResultDto ApproveOrder(int orderId, int userId = -1, int employeeId = -1, DateTime? dateTime = null);

        ISimpleIndicatorDto GetOrdersChangedByProductionIndicator(int companyId = -1);
        List<IOrder> GetOrdersForDashboardPOCO(int companyId, DateTime startDate, DateTime endDate);

        /// <summary>
        /// Takes the same expand modes and approvals flag as GetOrdersByIds but selects orders
        /// through order detail ids.
        /// </summary>
        List<IOrderDto> GetOrderByDetailIds(HashSet<int> odtIds,
            OrderExpandMode orderExpandMode,
            OrderDetailExpandMode orderDetailExpandMode,
            TrackingExpandMode trackingExpandMode,
            CertificateExpandMode certificateExpandMode,
            DeliveryExpandMode deliveryExpandMode,
            DeliveryDetailExpandMode deliveryDetailExpandMode,
            StockArticleExpandMode stockArticleExpandMode,
            ProductExpandMode productExpandMode,
            bool loadLastApprovals = false);

        (IOrderToProcessProductionChangeDto production, IOrderDto order) GetOrderDetailToProcessProductionChange(int? ordId, int? odtId);

        /// <summary>
        /// Takes the same nullable order and detail id pair as
        /// GetOrderDetailToProcessProductionChange, plus the list of changes to apply.
        /// </summary>
        void ProcessProductionChangeForOrder(int? ordId, int? odtId, List<IProcessProductionChangeDto> odtToProcessList);

        List<ISupplierDto> GetOrderSuppliers(int cpyId);
    }
}
