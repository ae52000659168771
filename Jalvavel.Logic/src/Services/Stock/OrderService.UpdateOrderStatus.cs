/*
 * Moves a set of orders forward to a requested status, records a status entry for each order that
 * moves, and returns the refreshed orders. Orders are loaded first and checked one by one. Changes
 * are only collected in an order manager, so any rejected order stops the call before anything is
 * saved. When the target is ValidatedOrder, the order details are re-saved and the orders
 * persisted inside one transaction scope. Orders newly validated are then exported if the company
 * has that integration enabled.
 */
using Jalvavel.Logic.Mappers.Base;
using Jalvavel.Logic.Mappers.Stock;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Repositories.Analysis;
using Jalvavel.Logic.Repositories.Base;
using Jalvavel.Logic.Repositories.Stock;
using Jalvavel.Logic.Services.Analysis;
using Jalvavel.Logic.Services.Base;
using ZalneBex.Base;
using ZalneBex.Enums;
using ZalneBex.Enums.Base;
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;

namespace Jalvavel.Logic.Services.Stock
{
    partial class OrderService : ServiceBase, IOrderService
    {
        #region Methods

        /// <summary>
        /// update order and all their details status
        /// </summary>
        /// <param name="orderIds"></param>
        /// <param name="orderStatus"></param>
        /// <param name="datetime"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="LogicException"></exception>
        public List<IOrderDto> UpdateOrderStatus(HashSet<int> orderIds, OrderStatusValue orderStatus, DateTime datetime, int? employeeId)
        {
            // Reassigned for each order that moves; each instance goes into the manager's
            // status-creation list.
            IOrderStatusSave orderStatusSave;
            if (orderIds == null)
            {
                throw new ArgumentNullException("orderIds");
            }
            // Collects only the orders that move to ValidatedOrder in this call; these are the
            // ones exported after the save.
            var orderIdReadyForDeliverySet = new List<int>();
            // Zero means "not yet set"; the first loaded order fills it in.
            int companyId = 0;
            // An empty set skips all loading and saving and falls through to the empty list
            // returned at the end.
            if (orderIds.Any())
            {
                // Loaded with no expansions, because the loop needs only the Id, CompanyId and
                // Status of each order.
                List<IOrderDto> orders = GetOrdersByIds(orderIds,
                                                        OrderExpandMode.None,
                                                        OrderDetailExpandMode.None,
                                                        TrackingExpandMode.None,
                                                        CertificateExpandMode.None,
                                                        DeliveryExpandMode.None,
                                                        DeliveryDetailExpandMode.None,
                                                        StockArticleExpandMode.None,
                                                        ProductExpandMode.None);

                // Gathers every order save and status record, so all of them reach the repository
                // in one ManageOrder call.
                IOrderManager orderManager = new Objects.Order.OrderManager();
                foreach (IOrderDto order in orders)
                {
                    if (companyId == 0)
                    {
                        // The company of the first order decides the export check below for the
                        // whole batch.
                        companyId = order.CompanyId;
                    }

                    // Status comparison relies on the enum order. For example, an order below
                    // ValidatedOrder is queued for export when ValidatedOrder is requested.
                    if (order.Status < orderStatus && orderStatus == OrderStatusValue.ValidatedOrder)
                    {
                        orderIdReadyForDeliverySet.Add(order.Id);
                    }

                    // Three cases: lower moves forward, equal is skipped silently, and higher
                    // throws. A batch where every order already has the requested status therefore
                    // queues nothing and returns an empty list.
                    if (order.Status < orderStatus)
                    {
                        // The order is converted to its save form so the status can be set without
                        // changing the loaded DTO.
                        IOrderSave orderToUpdate = order.ToOrderSave();
                        orderToUpdate.Status = orderStatus;
                        orderStatusSave = new OrderStatusSave
                        {
                            OrderId = orderToUpdate.Id,
                            EmployeeId = employeeId,
                            Status = orderStatus,
                            StatusDateTime = datetime
                        };
                        orderManager.OrderToUpdateList.Add(orderToUpdate);
                        orderManager.OrderStatusToCreateList.Add(orderStatusSave);
                    }
                    else if (order.Status > orderStatus)
                    {
                        // Thrown while changes are still only collected, so no order in the batch
                        // is saved, even ones checked earlier.
                        throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.OrderStatusNotOk,
                                                             string.Format("Impossible de passer d'un ordre de {0} à {1}",
                                                                           order.Status,
                                                                           orderStatus));
                    }
                }

                // Only orders that actually change lead to saving, exporting and reloading.
                if (orderManager.OrderToUpdateList.Any()) // search for update on any order
                {
                    // Stays null for any target other than ValidatedOrder, so those saves run
                    // without a scope from this method.
                    TransactionScope scope = null;
                    try
                    {
                        if (orderStatus == OrderStatusValue.ValidatedOrder)
                        {
                            // Every detail save below uses the first order's company, not each
                            // order's own company.
                            int order1CompanyId = orders.First().CompanyId;
                            // Opened before the detail saves, so they and ManageOrder share one
                            // transaction.
                            scope = GetTransactionScope();
                            // Iterates every loaded order, including those skipped as already at
                            // the requested status.
                            foreach (var order in orders)
                            {
                                List<IOrderDetailDto> orderDetails = GetOrderDetailByOrderIds(
                                                                                              new HashSet<int>() { order.Id },
                                                                                              OrderDetailExpandMode.OrderDetailProject,
                                                                                              TrackingExpandMode.None,
                                                                                              CertificateExpandMode.None,
                                                                                              DeliveryExpandMode.None,
                                                                                              DeliveryDetailExpandMode.None,
                                                                                              StockArticleExpandMode.None,
                                                                                              ProductExpandMode.None);

                                // Orders with no details are not re-saved.
                                if (orderDetails != null && orderDetails.Any())
                                {
                                    var orderDetailDtoList = new OrderDetailDtoList(orderDetails.Cast<OrderDetailDto>());
                                    // Each detail is saved with its project list emptied.
                                    orderDetailDtoList.ForEach(odt =>
                                    {
                                        if (odt.OrderDetailProjects != null && odt.OrderDetailProjects.Any())
                                        {
                                            odt.OrderDetailProjects.Clear();
                                        }
                                    });
                                    SaveOrderDetails(order1CompanyId, order.Id, orderDetailDtoList, false);
                                }
                            }
                        }

                        // Persists the collected order updates and status records. It runs after
                        // the detail saves, inside the scope when one exists.
                        orderRepository.ManageOrder(orderManager);
                        if (scope != null)
                        {
                            // Complete marks the transaction to commit. The using block then
                            // disposes the scope, which ends it.
                            using (scope)
                            {
                                scope.Complete();
                            }
                        }
                    }
                    catch
                    {
                        if (scope != null)
                        {
                            // Disposing without Complete rolls back the ambient transaction before
                            // the exception is rethrown.
                            scope.Dispose();
                        }
                        throw;
                    }

                    // Runs after the transaction has ended, so an export failure does not undo the
                    // saved statuses.
                    if (IsPniIntegrationEnabled(companyId))
                    {
                        if (orderIdReadyForDeliverySet.Any())
                        {
                            IOrderDto order = null;
                            foreach (var orderId in orderIdReadyForDeliverySet)
                            {
                                // Each order is reloaded with customer, payment mode, contact,
                                // detail and status data for the export, one query per order.
                                order = GetOrderById(orderId, OrderExpandMode.Order
                                                              | OrderExpandMode.Customer
                                                              | OrderExpandMode.PaymentMode
                                                              | OrderExpandMode.Contact
                                                              | OrderExpandMode.OrderDetail
                                                              | OrderExpandMode.OrderStatus,
                                                     OrderDetailExpandMode.None,
                                                     TrackingExpandMode.None,
                                                     CertificateExpandMode.None,
                                                     DeliveryExpandMode.None,
                                                     DeliveryDetailExpandMode.None,
                                                     StockArticleExpandMode.None,
                                                     ProductExpandMode.None);
                                // The export parameters come from each order's own company, though
                                // the enable check used the first order's company.
                                exportDataService.Value.ExportOrder(GetExportParamDto(order.CompanyId), order);
                            }
                        }
                    }

                    // The result covers all requested ids, not only those changed, and includes
                    // their order and status data.
                    return GetOrdersByIds(orderIds,
                                          OrderExpandMode.Order |
                                          OrderExpandMode.OrderStatus,
                                          OrderDetailExpandMode.None,
                                          TrackingExpandMode.None,
                                          CertificateExpandMode.None,
                                          DeliveryExpandMode.None,
                                          DeliveryDetailExpandMode.None,
                                          StockArticleExpandMode.None,
                                          ProductExpandMode.None);
                }
            }
            // Reached when the set is empty or when no order needed a status change.
            return new List<IOrderDto>();
        }

        #endregion
    }
}
