/*
 * Declares the order data contract. Reads return orders, details, detail-projects, statuses and
 * approvals keyed by company, contract, project, supplier, status, tracking ids, numbers or id
 * sets. Writes create, save, import, update, close, release and delete the same items. Several
 * reads take an OrderExpandMode that selects how much related data the returned orders carry.
 * Indicator methods and the progress query return aggregated values rather than entities.
 */
using Jalvavel.Logic.Objects.Stock;
using ZalneBex.Enums.Stock;
using System;
using System.Collections.Generic;

namespace Jalvavel.Logic.Objects.Providers.Stock
{
    public interface IOrderProvider
    {
        IOrder CreateOrder(IOrder order);
        int DeleteOrderByIds(HashSet<int> orderIds);
        List<IOrder> GetByCompanyId(int cpyId, OrderStatusFilter statusFilter);
        List<IOrder> GetByContractId(int cntId, OrderStatusFilter statusFilter);
        List<IOrder> GetByProjectId(int comId, OrderStatusFilter statusFilter);
        List<IOrder> GetByStatus(OrderStatusValue status);
        /// <summary>
        /// This overload takes company, contract, project and supplier ids as plain ints plus two
        /// filters. The next overload selects by an int array of tracking ids instead; unlike the
        /// HashSet parameters elsewhere, an array can hold duplicates.
        /// </summary>
        List<IOrder> GetOrders(int cpyId, int cntId, int comId, int supId, OrderStatusFilter ordStatusFilter, OrderProductionChangeFilter orderProductionChangeFilter, OrderExpandMode expandMode);
        List<IOrder> GetOrders(int[] trkIds, OrderStatusFilter ordStatusFilter, OrderExpandMode expandMode);
        List<IOrder> GetOrdersForCertificate(int cpyId, bool onlyMissingCertificate);
        List<IOrder> GetOrdersByIds(HashSet<int> ordIds, OrderExpandMode expandMode);
        /// <summary>
        /// Each int key maps to a set of order number strings, so one call can look up numbers
        /// under several keys at once.
        /// </summary>
        List<IOrder> GetOrdersByNumbers(Dictionary<int, HashSet<string>> orderNumbers, OrderExpandMode expandMode);
        IOrder UpdateOrder(IOrder order);
        OrderDetailList SaveOrderDetails(int ordId, OrderDetailList orderDetails);
        List<IOrderDetailProject> GetOrderDetailProjectsByOrderIds(HashSet<int> ordIds);
        List<IOrderDetailProject> SaveOrderDetailProjects(int orderId, List<IOrderDetailProject> orderDetailProjects);
        void UpdateOrderFromDetails(HashSet<int> ordIds, bool isValuationEnabled, bool isApprovalEnabled);
        void CreateOrderStatuses(int orderId, IOrderStatusList orderStatuses);
        /// <summary>
        /// empId is nullable, so a call may pass no employee. canCloseOrder is passed as its own
        /// flag beside the detail id set, and the outcome comes back as an IClearOrderDetailResult.
        /// </summary>
        IClearOrderDetailResult CloseOrderDetailStatus(int ordId, HashSet<int> orderDetailIds, int? empId, bool canCloseOrder);
        string GetOrderAutoNumber(int cpyId, DateTime orderDate);

        OrderDetailList ImportOrderDetails(int ordId, OrderDetailList orderDetails);

        OrderDetailList GetOrderDetailList(HashSet<int> orderDetIdList);
        /// <summary>
        /// width is nullable while length is not, so a lookup may give a length with a null width.
        /// </summary>
        OrderDetailList GetOrderDetailListForStockArticle(int cpyId, int staId, double length, double? width);

        OrderDetailList GetOrderDetailListByNestingIds(HashSet<int> nesIds);

        OrderDetailProjectList GetOrderDetailProjectListByIds(HashSet<int> orderDetPrjIdList);

        OrderDetailProjectList GetOrderDetailProjectListByOrderDetailIds(HashSet<int> orderDetIdList);

        List<IOrderDetailProject> CreateOrderDetailProjects(List<IOrderDetailProject> orderDetailProjects);

        List<IOrderDetailProject> UpdateOrderDetailProjects(List<IOrderDetailProject> orderDetailProjects);

        void DeleteByOrderDetProjectIds(HashSet<int> orderDetailProjectIdList);
        void ReleaseByOrderDetProjectIds(HashSet<int> orderDetailProjectIdList);
        int GetCompanyId(int ordId);
        (double? price, int? puId) GetPriceUnitFromLastDetail(int supplierId, int stockArticleId);

        /// <summary>
        /// companyId defaults to -1, so a call with no argument passes -1;
        /// GetOrdersChangedByProductionIndicator has the same default.
        /// </summary>
        ISimpleIndicator GetOrdersIndicator(int companyId = -1);

        OrderDetailProjectList GetOrderDetailProjectsForNestingByIds(HashSet<int> odpIds);

        OrderDetailProjectList GetOrderDetailProjectsByNestingIds(HashSet<int> nesIds);

        void UpdateOrderDetails(List<IOrderDetail> orderDetails);

        void DeleteStatusHistoryByOrderIds(List<IOrderStatus> orsList);
        /// <summary>
        /// Returns one tuple per int key. All three tuple members are nullable, and the two bool
        /// flags match by name the progress part and the delivery-number part of the tuple.
        /// </summary>
        Dictionary<int, (int? progressPercentage, int? totalDeliveryNumbers, string deliveryNumbersAny)> GetOrderProgressPercentageDeliveryNumbersByIds(HashSet<int> ordIds, bool withProgressPercentage, bool withDeliveryNumbers);
        List<IOrderStatus> GetOrderStatusHistoryByOrderIds(HashSet<int> ordIds);
        /// <summary>
        /// withDeliveredQty defaults to false, so callers may pass only the id set.
        /// </summary>
        List<IOrderDetail> GetOrderDetailByOrderIds(HashSet<int> ordIds, bool withDeliveredQty = false);
        int DeleteOrderDetail(int orderDetailId);
        void ManageOrder(IOrderManager orderManager);
        IEnumerable<IOrderApproval> GetOrderApprovals(int orderId);
        IEnumerable<IOrderApproval> GetLastOrderApproval(HashSet<int> orderIds);
        ISimpleIndicator GetOrdersChangedByProductionIndicator(int companyId = -1);

        List<IOrder> GetOrdersForDashboard(int companyId, DateTime startDate, DateTime endDate);

        List<IOrder> GetOrderByDetailIds(HashSet<int> odtIds);
    }
}
