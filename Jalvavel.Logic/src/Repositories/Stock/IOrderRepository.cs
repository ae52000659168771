/*
 * Declares data access for orders, their details and detail projects, status history and
 * approvals. Orders can be read by filters, tracking ids, ids, numbers grouped under int keys, or
 * detail ids. They are written by create, update and delete, or through an IOrderManager. Detail
 * and detail-project lists are saved, imported, deleted, released or closed in batch. Summary
 * members return indicators, progress and delivery data, certificate lists and dashboard lists per
 * company, and auto numbers come from a cpyId and date.
 */
using System;
using System.Collections.Generic;
using Jalvavel.Logic.Objects.Stock;
using ZalneBex.Enums.Stock;

namespace Jalvavel.Logic.Repositories.Stock
{
    internal interface IOrderRepository : IDisposable
    {
        List<IOrder> GetOrders(int cpyId, int cntId, int comId, int supId, OrderStatusFilter ordStatusFilter, OrderProductionChangeFilter orderProductionChangeFilter, OrderExpandMode expandMode);
        /// <summary>
        /// This overload of GetOrders takes an int array of trkIds instead of the cpyId, cntId,
        /// comId and supId filters, and it has no production-change filter.
        /// </summary>
        List<IOrder> GetOrders(int[] trkIds, OrderStatusFilter ordStatusFilter, OrderExpandMode expandMode);
        List<IOrder> GetOrdersByIds(HashSet<int> ordIds, OrderExpandMode expandMode);
        /// <summary>
        /// Dictionary keys are ints, and each one maps to a set of order number strings.
        /// </summary>
        List<IOrder> GetOrdersByNumbers(Dictionary<int, HashSet<string>> orderNumbers, OrderExpandMode expandMode);
        IOrder CreateOrder(IOrder order);
        IOrder UpdateOrder(IOrder order);
        int DeleteOrderByIds(HashSet<int> orderIds);

        OrderDetailList SaveOrderDetails(int ordId, OrderDetailList orderDetails);
        string GetOrderAutoNumber(int cpyId, DateTime orderDate);

        OrderDetailList GetOrderDetailList(HashSet<int> orderDetPrjList);
        OrderDetailList GetOrderDetailListForStockArticle(int cpyId, int staId, double length, double? width);
        OrderDetailList GetOrderDetailsByNestingIds(HashSet<int> nesIds);
        OrderDetailProjectList GetOrderDetailProjectListByIds(HashSet<int> orderDetPrjIdList);
        OrderDetailProjectList GetOrderDetailProjectListByOrderDetailIds(HashSet<int> orderDetIdList);
        IOrderDetailProjectList SaveOrderDetailProjectList(List<IOrderDetailProject> orderDetailProjectList);
        void DeleteByOrderDetProjectIds(HashSet<int> orderDetailProjectIdList);
        void ReleaseByOrderDetProjectIds(HashSet<int> orderDetailProjectIdList);
        int GetCompanyId(int ordId);
        (double? prdPrice, int? prdQty) GetPriceUnitFromLastDetail(int supplierId, int stockArticleId);
        List<IOrder> GetOrdersForCertificate(int cpyId, bool onlyMissingCertificate);
        List<IOrderDetailProject> GetOrderDetailProjectsByOrderIds(HashSet<int> ordIds);
        IClearOrderDetailResult CloseOrderDetailStatus(int ordId, HashSet<int> orderDetailIds, int? empId, bool canCloseOrder);
        /// <summary>
        /// companyId defaults to -1 when omitted, here and in
        /// GetOrdersChangedByProductionIndicator.
        /// </summary>
        ISimpleIndicator GetOrdersIndicator(int companyId = -1);
        void UpdateOrderFromDetails(HashSet<int> ordIds, bool isValuationEnabled, bool isApprovalEnabled);
        OrderDetailProjectList GetOrderDetailProjectsForNestingByIds(HashSet<int> odpIds);
        OrderDetailProjectList GetOrderDetailProjectsByNestingIds(HashSet<int> nesIds);
        void UpdateOrderDetails(List<IOrderDetail> orderDetails);
        void DeleteStatusHistoryByOrderIds(List<IOrderStatus> orsList);
        /// <summary>
        /// The result maps an int key to a tuple holding a nullable progress percentage, a nullable
        /// delivery count named deliveryNumbers and a deliveryNumber string. The two bool flags are
        /// named after the first two parts.
        /// </summary>
        Dictionary<int, (int? progressPercentage, int? deliveryNumbers, string deliveryNumber)> GetOrderProgressPercentageDeliveryNumbersByIds(HashSet<int> ordIds, bool withProgressPercentage, bool withDeliveryNumbers);
        List<IOrderStatus> GetOrderStatusHistoryByOrderIds(HashSet<int> ordIds);
        /// <summary>
        /// withDeliveredQty defaults to false when omitted.
        /// </summary>
        List<IOrderDetail> GetOrderDetailByOrderIds(HashSet<int> ordIds, bool withDeliveredQty = false);
        IEnumerable<IOrderApproval> GetOrderApprovals(int orderId);
        IEnumerable<IOrderApproval> GetLastOrderApproval(HashSet<int> orderIds);
        ISimpleIndicator GetOrdersChangedByProductionIndicator(int companyId = -1);
        List<IOrder> GetOrdersForDashboard(int companyId, DateTime startDate, DateTime endDate);
        List<IOrder> GetOrderByDetailIds(HashSet<int> odtIds);
        List<ISupplier> GetOrderSuppliers(int cpyId);
        IOrderDetailList ImportOrderDetails(int ordId, OrderDetailList orderDetailList);
        int DeleteOrderDetail(int orderDetailId);
        void ManageOrder(IOrderManager orderManager);
    }
}
