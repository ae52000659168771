using ValvoNia.Base;
using ValvoNia.Base.Constants;
using ValvoNia.Base.Enums;
using Jalvavel.Logic.Mappers.Stock;
using Jalvavel.Logic.Objects.Nesting;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Repositories.Stock;
using Jalvavel.Logic.Services.Base;
using Jalvavel.Logic.Services.Nesting;
using ZalneBex.Enums.Base;
using ZalneBex.Enums.Nesting;
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;

namespace Jalvavel.Logic.Services.Stock
{
    internal partial class OrderService : ServiceBase, IOrderService
    {
        #region Public Methods
        public int DeleteOrderByIds(HashSet<int> orderIds)
        {
            int result = 0;

            // Check if the orderIds collection is not null and contains at least one element
            if (orderIds != null && orderIds.Any())
            {
                // Retrieve the corresponding orders using the provided IDs
                var orders = GetOrdersByIds(orderIds, OrderExpandMode.RECEPTION, OrderDetailExpandMode.ORDER_DETAIL_STOCK_ARTICLE, TrackingExpandMode.NONE, CertificateExpandMode.NONE, DeliveryExpandMode.NONE, DeliveryDetailExpandMode.NONE, StockArticleExpandMode.NONE, ProductExpandMode.NONE);

                // Continue only if the retrieved orders are not null and contain at least one element
                if (orders != null && orders.Any())
                {
                    var orderDetailIds = new HashSet<int>();
                    var orderIdsWithPendingStatus = new HashSet<int>();

                    // Iterate through each order to determine its status and related data
                    foreach (var order in orders)
                    {
                        // Check if PNI integration is enabled for the current order's company
                        if (IsPniIntegrationEnabled(order.CompanyId))
                        {
                            // If PNI integration is enabled, add orders with pending status to the list for further processing
                            if (order.Status == OrderStatusValue.PENDING)
                            {
                                orderIdsWithPendingStatus.Add(order.Id);
                            }
                        }

                        // Gather all order detail projects associated with the current order
                        if (order.Details != null && order.Details.Any())
                        {
                            foreach (var orderDetail in order.Details)
                            {
                                if (orderDetail.OrderDetailProjects != null && orderDetail.OrderDetailProjects.Any())
                                {
                                    foreach (var orderDetailProject in orderDetail.OrderDetailProjects)
                                    {
                                        // Add the order detail project ID to the list for further operations
                                        orderDetailIds.Add(orderDetailProject.Id);
                                    }
                                }
                            }
                        }
                    }

                    // Process orders with pending status if any exist
                    if (orderIdsWithPendingStatus.Any())
                    {
                        // Retrieve the orders that have pending status
                        var ordersWithPendingStatus = GetOrdersByIds(orderIdsWithPendingStatus, OrderExpandMode.RECEPTION | OrderExpandMode.COMPANY, OrderDetailExpandMode.ORDER_DETAIL_STOCK_ARTICLE_PRODUCT_PRODUCT_MEASURE_CHARACTERIZATION, TrackingExpandMode.NONE, CertificateExpandMode.NONE, DeliveryExpandMode.NONE, DeliveryDetailExpandMode.NONE, StockArticleExpandMode.NONE, ProductExpandMode.NONE);

                        // Iterate through each order with a pending status and export the delete action data
                        if (ordersWithPendingStatus != null && ordersWithPendingStatus.Any())
                        {
                            foreach (var orderWithPendingStatus in ordersWithPendingStatus)
                            {
                                // Export the delete order data using the export service
                                exportDataService.Value.DeleteOrder(GetExportParamDto(orderWithPendingStatus.CompanyId), orderWithPendingStatus);
                            }
                        }
                    }

                    var nestingIds = new HashSet<int>();
                    var neststkIds = new HashSet<int>();
                    var neststkList = new List<INeststk>();

                    // Check if there are any order detail projects to process
                    if (orderDetailIds != null && orderDetailIds.Any())
                    {
                        // Retrieve stock material IDs (neststk) by the CL_IMP_IDs linked to the order detail projects
                        var neststklist = nestingStockService.Value.GetNeststkByCleImpIdsPOCO(StockType.MATERIAL, orderDetailIds, true);

                        // Check if there are any neststk objects to process
                        if (neststklist != null && neststklist.Any())
                        {
                            // Iterate through each neststk object in the list to update its data or delete it
                            foreach (var neststk in neststklist)
                            {
                                // Check the lock status of the neststk object
                                if (neststk.LockFlag == NestingStockLock.SCRAP)
                                {
                                    // If the neststk object has a bars quantity, reopen it with that quantity
                                    if (neststk.BarsQuantity.GetValueOrDefault() != 0)
                                    {
                                        neststk.LockFlag = NestingStockLock.OPEN;
                                        neststk.OriginId = null;
                                        neststk.Quantity = neststk.BarsQuantity;
                                        neststkList.Add(neststk);
                                    }
                                    else
                                    {
                                        // If its bars quantity is zero or null, mark it for deletion
                                        neststkIds.Add(neststk.Id);
                                    }
                                }
                                else
                                {
                                    // Handle the case where the lock flag is not set to SCRAP
                                    neststk.LockFlag = NestingStockLock.OPEN;
                                    neststk.OriginId = null;
                                    neststkList.Add(neststk);
                                }
                                // In both cases, add the nesting ID of the neststk object to the nestingIds list
                                nestingIds.Add(neststk.NestingId);
                            }
                        }
                    }

                    // Begin a transaction scope to ensure atomicity of the operations
                    using (var transactionScope = new TransactionScope())
                    {
                        // Check if there are any neststk IDs to delete
                        if (neststkIds != null && neststkIds.Any())
                        {
                            // Delete the specified neststk IDs
                            nestingStockService.Value.DeleteNestingStockByIds(neststkIds);
                        }

                        // Check if there are any neststk objects in the list to process
                        if (neststkList != null && neststkList.Any())
                        {
                            // Save the updated neststk objects back to the database
                            nestingStockService.Value.SaveNestingStockListPOCO(neststkList);
                            // Mark the nesting IDs as updated
                            nestingStockService.Value.SetNestingsStockChangeTypeFromNeststk(nestingIds);
                        }

                        // Delete the order records by their IDs
                        result = this.orderRepository.DeleteOrderByIds(orderIds);

                        // Commit the transaction
                        transactionScope.Complete();
                    }
                }
            }

            // Return the result of the delete operation
            return result;
        }

        /// <summary>
        /// Get all orders by ids
        /// </summary>
        /// <param name="ordIds">Ids</param>
        /// <returns>List of orders</returns>
        public List<IOrderDto> GetOrdersByIds(HashSet<int> ordIds, OrderExpandMode orderExpandMode = OrderExpandMode.None, OrderDetailExpandMode orderDetailExpandMode = OrderDetailExpandMode.None, TrackingExpandMode trackingExpandMode = TrackingExpandMode.None, CertificateExpandMode certificateExpandMode = CertificateExpandMode.None, DeliveryExpandMode deliveryExpandMode = DeliveryExpandMode.None, DeliveryDetailExpandMode deliveryDetailExpandMode = DeliveryDetailExpandMode.None, StockArticleExpandMode stockArticleExpandMode = StockArticleExpandMode.None, ProductExpandMode productExpandMode = ProductExpandMode.None, bool loadLastApprovals = false)
        {
            var res = OrderMapper.ToDto.OrderList(this.orderRepository.GetOrdersByIds(ordIds, orderExpandMode));

            ExpandOrders(res, orderExpandMode, orderDetailExpandMode, trackingExpandMode, certificateExpandMode, deliveryExpandMode, deliveryDetailExpandMode, stockArticleExpandMode, productExpandMode, loadLastApprovals);

            return res;
        }


        /// <summary>
        /// Get order by id
        /// </summary>
        public IOrderDto GetOrderById(int ordId, OrderExpandMode orderExpandMode = OrderExpandMode.None, OrderDetailExpandMode orderDetailExpandMode = OrderDetailExpandMode.None, TrackingExpandMode trackingExpandMode = TrackingExpandMode.None, CertificateExpandMode certificateExpandMode = CertificateExpandMode.None, DeliveryExpandMode deliveryExpandMode = DeliveryExpandMode.None, DeliveryDetailExpandMode deliveryDetailExpandMode = DeliveryDetailExpandMode.None, StockArticleExpandMode stockArticleExpandMode = StockArticleExpandMode.None, ProductExpandMode productExpandMode = ProductExpandMode.None)
        {
            var res = GetOrdersByIds(new HashSet<int> { ordId }, orderExpandMode, orderDetailExpandMode, trackingExpandMode, certificateExpandMode, deliveryExpandMode, deliveryDetailExpandMode, stockArticleExpandMode, productExpandMode, true);

            return res == null ? null : res.FirstOrDefault();
        }

        /// <summary>
        /// Get all orders by Numbers
        /// </summary>
        /// <param name="orderNumbers">Order Numbers</param>
        /// <returns>List of orders</returns>
        public List<IOrderDto> GetOrdersByNumbers(Dictionary<int, HashSet<string>> orderNumbers, OrderExpandMode orderExpandMode, OrderDetailExpandMode orderDetailExpandMode, TrackingExpandMode trackingExpandMode, CertificateExpandMode certificateExpandMode, DeliveryExpandMode deliveryExpandMode, DeliveryDetailExpandMode deliveryDetailExpandMode, StockArticleExpandMode stockArticleExpandMode, ProductExpandMode productExpandMode)
        {
            var res = OrderMapper.ToDto.OrderList(this.orderRepository.GetOrdersByNumbers(orderNumbers, orderExpandMode));

            if (res != null && res.Any())
            {
                ExpandOrders(res, orderExpandMode, orderDetailExpandMode, trackingExpandMode, certificateExpandMode, deliveryExpandMode, deliveryDetailExpandMode, stockArticleExpandMode, productExpandMode, false);
            }

            return res;
        }

        /// <summary>
        /// Get Orders
        /// </summary>
        /// <param name="cpyId">Cpy Id</param>
        /// <param name="cntId">Cnt Id</param>
        /// <param name="comId">Com Id</param>
        /// <param name="supId">Sup Id</param>
        /// <param name="ordStatusFilter">Order status filter</param>
        public List<IOrderDto> GetOrders(int cpyId, int cntId, int comId, int supId, OrderStatusFilter ordStatusFilter, OrderProductionChangeFilter orderProductionChangeFilter, OrderExpandMode orderExpandMode, OrderDetailExpandMode orderDetailExpandMode, TrackingExpandMode trackingExpandMode, CertificateExpandMode certificateExpandMode, DeliveryExpandMode deliveryExpandMode, DeliveryDetailExpandMode deliveryDetailExpandMode, StockArticleExpandMode stockArticleExpandMode, ProductExpandMode productExpandMode)
        {
            var res = OrderMapper.ToDto.OrderList(this.orderRepository.GetOrders(cpyId, cntId, comId, supId, ordStatusFilter, orderProductionChangeFilter, orderExpandMode));

            ExpandOrders(res, orderExpandMode, orderDetailExpandMode, trackingExpandMode, certificateExpandMode, deliveryExpandMode, deliveryDetailExpandMode, stockArticleExpandMode, productExpandMode, false);

            return res;
        }

        /// <summary>
        /// Get all orders
        /// </summary>
        public List<IOrderDto> GetOrders(int[] trkIds, OrderStatusFilter ordStatusFilter, OrderExpandMode orderExpandMode, OrderDetailExpandMode orderDetailExpandMode, TrackingExpandMode trackingExpandMode, CertificateExpandMode certificateExpandMode, DeliveryExpandMode deliveryExpandMode, DeliveryDetailExpandMode deliveryDetailExpandMode, StockArticleExpandMode stockArticleExpandMode, ProductExpandMode productExpandMode)
        {
            var res = OrderMapper.ToDto.OrderList(this.orderRepository.GetOrders(trkIds, ordStatusFilter, orderExpandMode));

            ExpandOrders(res, orderExpandMode, orderDetailExpandMode, trackingExpandMode, certificateExpandMode, deliveryExpandMode, deliveryDetailExpandMode, stockArticleExpandMode, productExpandMode, false);

            return res;
        }

        /// <summary>
        /// Get order suppliers by companyId
        /// </summary>
        /// <param name="companyId">Company Id</param>
        /// <returns>List of suppliers</returns>
        public List<ISupplierDto> GetOrderSuppliers(int companyId)
        {
            return SupplierMapper.ToDto(this.orderRepository.GetOrderSuppliers(companyId));
        }

        /// <summary>
        /// Update order by id and archives his details
        /// </summary>
        public IOrderDto UpdateOrder(IOrderDto orderDto, bool isImportProcess, byte[] transactionToken = null)
        {
            IOrderDto orderResultDto = null;

            using (var scope = GetTransactionScope(transactionToken))
            {
                // Check if order is in process if true deletes his projects and archives his details
                if (orderDto.Status == OrderStatusValue.INPROGRESS)
                {
                    var orderProjects = GetOrderDetailProjectsByOrderIds(new HashSet<int> { orderDto.Id });

                    if (orderProjects == null)
                    {
                        orderProjects = new List<IOrderDetailProjectDto>();
                    }

                    if (orderProjects.Any())
                    {
                        var details = GetOrderDetailByOrderIds(new HashSet<int> { orderDto.Id }, OrderDetailExpandMode.ORDER_DETAIL_ARTICLE_ARTICLE_PRODUCT, TrackingExpandMode.NONE, CertificateExpandMode.NONE, DeliveryExpandMode.NONE, DeliveryDetailExpandMode.NONE, StockArticleExpandMode.NONE, ProductExpandMode.NONE);

                        if (details != null && details.Any())
                        {
                            var detailsDetails = new OrderDetailDtoList(details.Cast<OrderDetailDto>());

                            detailsDetails.ForEach(odt =>
                            {
                                if (odt.OrderDetailProjects != null && odt.OrderDetailProjects.Any())
                                {
                                    odt.OrderDetailProjects.Clear();
                                }
                            });

                            SaveOrderDetails(orderDto.CompanyId, orderDto.Id, detailsDetails, false);
                        }

                        DeleteByOrderDetProjectIds(orderProjects.Select(odp => odp.Id).ToHashSet());
                    }
                }

                IOrder orderPoco = OrderMapper.ToPoco.OrderDto(orderDto);

                PrepareOrder(new List<IOrder> { orderPoco }, isImportProcess);

                orderResultDto = OrderMapper.ToDto.Order(this.orderRepository.UpdateOrder(orderPoco));

                // Export data
                InternalExportOrder(orderResultDto);

                scope.Complete();
            }

            return orderResultDto;
        }

        public IOrderDto SaveOrder(OrderDto order, bool isImportProcess, byte[] transactionToken = null)
        {
            if (order == null)
            {
                throw new ArgumentNullException(Resources.GetString(StringConstants.ORDERDTO_NULL_EXCEPTION));
            }

            order.TotalAmount = SpConfiguration.Value.GetCompanyConfiguration(order.CompanyId).ValuationEnabled ?
                order.TotalAmount.GetValueOrDefault() :
                (double?)null;

            return order.Id > 0 ?
                UpdateOrder(order, isImportProcess, transactionToken) :
                CreateOrder(order, isImportProcess, transactionToken);
        }


        #endregion
    }
}
