using System.Collections.Generic;
using System.Linq;
using System;
using Jalvavel.Logic.Mappers.Stock;
using Jalvavel.Logic.Objects.Nesting;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Repositories.Stock;
using Jalvavel.Logic.Services.Nesting;
using ZalneBex.Enums;
using ZalneBex.Enums.Base;
using ZalneBex.Stock;
using ZalneBex.Enums.Nesting;
using ZalneBex.Enums.Stock;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System.Transactions;
using System.Collections;

namespace Jalvavel.Logic.Services.Stock
{
  internal partial class OrderService : ServiceBase, IOrderService
  {
    #region Public Methods

    /// <overloads>Close the Status of the orderDetails in database.</overloads>
    /// <summary>
    /// Close the Status of the orderDetails in database.
    /// </summary>
    public IClearOrderDetailResultDto CloseOrderDetailStatus(int ordId, HashSet<int> orderDetailIds, int? empId, bool canCloseOrder, bool isPrepareAlreadyDone)
      {
      // These sets stay empty when isPrepareAlreadyDone is true, which is what makes the
      // transactional block skip the prepare-dependent steps.
      HashSet<int> impsNeedValeurUpdateIds = new HashSet<int>(), odpIdsToDelete = new HashSet<int>(), nesIdsToDelete = new HashSet<int>();
      List<IOrderDetail> orderDetailListToSave = new List<IOrderDetail>();
      HashSet<int> ordIdsToSave = new HashSet<int>();
      // Valuation stays off when preparation was already done, because the company configuration
      // is only read inside the prepare branch.
      bool isValuationEnable = false;
      List<IOrderDetailDto> orderDetailList = null;
      List<IOrderDetailProjectDto> orderDetailProjectList = null;
      HashSet<int> odpIdsList = null;

      List<INeststk> nestingStockList = new List<INeststk>();

      if (!isPrepareAlreadyDone)
        {
        // Get the order details including the OrderDetailProjects with includeOdp parameter value
        List<IOrderDto> orderDto = GetOrdersByIds(
            new HashSet<int> { ordId },
            OrderExpandMode.OrderDetails, // Include OrderDetails in the result 
            OrderDetailExpandMode.OrderDetailProjects, // Include the OrderDetailProjects for each order detail
            TrackingExpandMode.None,
            CertificateExpandMode.None,
            DeliveryExpandMode.None,
            DeliveryDetailExpandMode.None,
            StockArticleExpandMode.None,
            ProductExpandMode.None,
            false // Don't include the notes
            );

        IOrderDto order = orderDto?.FirstOrDefault();

        // A missing order stops the method before anything is opened or changed.
        if (order == null) throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.UnknownError, string.Format(ok.clk(1625), ordId));

        isValuationEnable = SpConfiguration.Value.GetCompanyConfiguration(order.CompanyId).ValuationEnabled;

        // Prepare OrderDetail and OrderDetailProject lists and the odp ids list
        orderDetailList = new List<IOrderDetailDto>();
        orderDetailProjectList = new List<IOrderDetailProjectDto>();
        odpIdsList = new HashSet<int>();

        if (order.Details != null && order.Details.Any())
          {
          foreach (OrderDetailDto orderDetail in order.Details)
            {
            // Check orderDetails list
            orderDetailList.Add(orderDetail);

            if (orderDetail.OrderDetailProjects != null && orderDetail.OrderDetailProjects.Any())
              {
              // Check orderDetailProjects list
              orderDetailProjectList.AddRange(orderDetail.OrderDetailProjects);

              foreach (OrderDetailProjectDto odp in orderDetail.OrderDetailProjects)
                {
                // Check odps Ids list
                odpIdsList.Add(odp.Id);
                }
              }
            }
          }

        // Get nestingstk corresponding to odps ids list
        List<INeststk> neststkList = nestingStockService.Value.GetNeststkByCleImpIdsPOCO(StockType.Production, odpIdsList, true);

        // Prepare nestingstk, odps and order details to change.
        // After this method (where the data change) the different data are saved and deleted.
        (nestingStockList, impsNeedValeurUpdateIds, odpIdsToDelete, nesIdsToDelete, orderDetailListToSave, ordIdsToSave) =
            PrepareOrderDetailProjectsForClear(orderDetailIds, orderDetailList, orderDetailProjectList, neststkList, false);

        } // End if (!isPrepareAlreadyDone)

      IClearOrderDetailResultDto orderDetailResult = null;

      // Every save and delete below, and the status close, share one ambient transaction; if
      // anything throws before Complete, all of it rolls back together.
      using (var transactionScope1 = new TransactionScope())
        {
        // When the caller has already done the preparation, all the collections are still empty,
        // so only the status close runs inside the transaction.
        if (!isPrepareAlreadyDone)
          {
          // Neststk rows are saved in their reset state before the allocations they point to are
          // deleted, and before the Ready rows are removed.
          nestingStockService.Value.SaveNestingStockListPOCO(nestingStockList);
          DeleteByOrderDetProjectIds(odpIdsToDelete);

          if (orderDetailListToSave.Any())
            {
            UpdateOrderDetailsPOCO(orderDetailListToSave);
            // The order totals are recomputed from the details just saved, so this must stay after
            // UpdateOrderDetailsPOCO.
            UpdateOrderFromDetails(ordIdsToSave, isValuationEnable, false);
            }

          if (nesIdsToDelete.Any())
            {
            nestingStockService.Value.DeleteNestingStockByIds(nesIdsToDelete);
            }

          if (impsNeedValeurUpdateIds.Any())
            {
            // This runs last, after the saves and deletes, so it sees the neststk rows in their
            // final state.
            nestingStockService.Value.SetNestingsStockChangeTypeFromNeststk(impsNeedValeurUpdateIds);
            }
          }

        // Close the orderDetails status in database
        orderDetailResult = OrderMapper.ToDto.ClearOrderDetailResult(orderRepository.CloseOrderDetailStatus(ordId, orderDetailIds, empId, canCloseOrder));

        // Complete is reached only after the status close returns; an exception from the
        // repository leaves the scope uncompleted and rolls back.
        transactionScope1.Complete();
        }
      return orderDetailResult;
      }

    /// <overloads>Prepare OrderDetailProject elements before Save’em.</overloads>
    /// <summary>
    /// Prepare OrderDetailProject elements before Save’em, using a lot of check and verification.
    /// This method is used for orderDetail cancel or preparation for delivery
    /// </summary>
    /// <param name="orderDetailIdToCloseList">List of orderDetail identifiers</param>
    /// <param name="exisitingOrderDetailList">List of orderDetail including nested Orderdetailprojects</param>
    /// <param name="existingOrderDetailProjects">List of orderDetailproject</param>
    /// <param name="existingNeststkList">List of associated nesDorrevik</param>
    /// <returns>List of nestingStock to modify, impactNestingIds, odpIds to delete, NeststkIds to delete, orderDetails to save and orderIds containing the above data.</returns>

    public (List<INeststk>, HashSet<int>, HashSet<int>, HashSet<int>, List<IOrderDetail>, HashSet<int>) PrepareOrderDetailProjectsForClear(
      HashSet<int> orderDetailIdToCloseList,
      List<IOrderDetailDto> exisitingOrderDetailList,
      List<IOrderDetailProjectDto> existingOrderDetailProjects,
      List<INeststk> existingNeststkList,
      bool isPreparationForDelivery)
      {
      HashSet<int> impactNestingIds = new HashSet<int>();
      HashSet<int> neststkIdsToDelete = new HashSet<int>();
      HashSet<int> odpIdsToDelete = new HashSet<int>();
      List<IOrderDetail> orderDetailListToSave = new List<IOrderDetail>();
      HashSet<int> ordIdsToSave = new HashSet<int>();

      List<INeststk> nestingStockList = new List<INeststk>();

      // Ids with no matching allocation still set their detail to Ready; ids with no matching
      // detail are skipped without error.
      foreach (int orderDetailIdToClose in orderDetailIdToCloseList)
        {
        // Get all odp corresponding to ordet to close
        IEnumerable<IOrderDetailProjectDto> orderDetailProjectWhere =
          existingOrderDetailProjects.Where(odp => odp.OrderDetailId == orderDetailIdToClose);

        // Where never returns null, so this check can never fire.
        if (orderDetailProjectWhere == null) throw new ArgumentNullException(ok.clk(1415));

        foreach (IOrderDetailProjectDto orderDetailProject in orderDetailProjectWhere)
          {
          // Odp finished or without quantity : only delete it
          if (orderDetailProject.ProductionChange == OrderDetailProjectProductionChange.Finished || !(orderDetailProject.Quantity > 0))
            {
            odpIdsToDelete.Add(orderDetailProject.Id);
            continue;
            }

          // In this part nestingstk are deleted (if its state is ready) or set to "need to calculate" state

          INeststk isInNeststk = null;    // Not associated by default

          if (existingNeststkList != null)
            {
            // Only the first neststk for an odp is taken; any further rows for the same odp are
            // ignored.
            isInNeststk = existingNeststkList.FirstOrDefault(nesDorrevik =>
              ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(nesDorrevik.OriginId, 0) == orderDetailProject.Id);
            }

          // Check if neststk exist
          if (isInNeststk == null)
            {
            odpIdsToDelete.Add(orderDetailProject.Id);
            continue;
            }

          // Raise neststk to take in count with new plan-article quantity on next nesting calculation
          if (isInNeststk.LockFlag != NestingStockLock.Ready || (isInNeststk.LockFlag == NestingStockLock.Ready && isInNeststk.BarsQuantity > 0))
            {
            // If neststk not ready or ready with BarQuantity > 0
            // raise nestingstockLock information to "need to calculate"

            isInNeststk.LockFlag = NestingStockLock.NeedCalculation;

            nestingStockList.Add(isInNeststk);

            // Will update nesting value linked to neststk if isValuationEnable = true
            impactNestingIds.Add(isInNeststk.NestingId);

            // Clearing OriginId detaches the row from its source, so the next nesting calculation
            // treats it as free stock.
            isInNeststk.OriginId = null; // Remove association with nest

            // Set quantity from bar quantity
            isInNeststk.Quantity = isInNeststk.BarsQuantity;

            }
          else if (isInNeststk.LockFlag == NestingStockLock.Ready)
            {
            neststkIdsToDelete.Add(isInNeststk.Id);
            }

          // Populate list for odp deletion
          odpIdsToDelete.Add(orderDetailProject.Id);
          }

        // Set orderDetail production change to ready if it is not already set
        IOrderDetailDto orderDetailWhere = exisitingOrderDetailList?.FirstOrDefault(ordet =>
          ordet.Id == orderDetailIdToClose);

        if (orderDetailWhere != null)
          {
          // Details already Ready are not saved again, and their order is not queued for
          // recalculation.
          if (orderDetailWhere.ProductionChange != OrderDetailProductionChange.Ready)
            {
            orderDetailWhere.ProductionChange = OrderDetailProductionChange.Ready;

            // Save order detail to save
            orderDetailListToSave.Add(OrderMapper.ToPoco.OrderDetailDto(orderDetailWhere));

            // A set is used, so an order that has several closed details is recalculated only
            // once.
            ordIdsToSave.Add(orderDetailWhere.OrderId);
            }
          }

        } // end of foreach (int orderDetailIdToClose in orderDetailIdToCloseList)

      return (
        nestingStockList,
        impactNestingIds,
        odpIdsToDelete,
        neststkIdsToDelete,
        orderDetailListToSave,
        ordIdsToSave
      );
      }

    /// <summary>
    /// Methode that get a list of OrderDetailProject using a list of OrderTo filter
    /// </summary>
    /// <param name="ordIds"> List of ordIds </param>
    /// <returns></returns>
    public List<IOrderDetailProjectDto> GetOrderDetailProjectsByOrderIds(HashSet<int> ordIds)
      {

      var orderDetailProjectList = orderRepository.GetOrderDetailProjectsByOrderIds(ordIds);

      // Null from the repository is passed through as null, not as an empty list.
      if (orderDetailProjectList == null) return null;

      return orderDetailProjectList.Select(odp => OrderMapper.ToDto.OrderDetailProject(odp)).ToList<IOrderDetailProjectDto>();
      }

    /// <summary>
    /// Methode that get the indicator of current order
    /// </summary>
    /// <returns></returns>
    public ISimpleIndicatorDto GetOrdersIndicator(int companyId = -1)
      {
      return SimpleIndicatorMapper.ToDto(orderRepository.GetOrdersIndicator(companyId));
      }

    /// <summary>
    /// Update orders from their details
    /// </summary>
    /// <param name="ordIds">lists of OrderIds to update</param>
    public void UpdateOrderFromDetails(HashSet<int> ordIds, bool isValuationEnabled, bool isApprovalEnabled)
      {
      orderRepository.UpdateOrderFromDetails(ordIds, isValuationEnabled, isApprovalEnabled);
      }

    /// <summary>
    /// Method that allow to save a collection of OrderDetailProject
    /// </summary>
    /// <param name="orderDetailProjectList"></param>
    public ZalneBex.Stock.IOrderDetailProjectDtoList SaveOrderDetailProjectList(List<IOrderDetailProjectDto> orderDetailProjectList)
      {
      var orderDetailProjectListPoco = orderDetailProjectList?
        .Select(x => OrderMapper.ToPoco.OrderDetailProjectDto(x)).ToList<IOrderDetailProject>();

      // An empty or null input list returns null without a repository call.
      if (orderDetailProjectListPoco != null && orderDetailProjectListPoco.Any())
        {
        return OrderMapper.ToDto.OrderDetailProjectList(SaveOrderDetailProjectListPOCO(orderDetailProjectListPoco));
        }

      return null;
      }

    /// <summary>
    /// Save odp using Poco
    /// </summary>
    /// <param name="orderDetailProjectList"></param>
    /// <returns></returns>
    public Jalvavel.Logic.Objects.Stock.IOrderDetailProjectList SaveOrderDetailProjectListPOCO(List<IOrderDetailProject> orderDetailProjectList)
      {
      if (orderDetailProjectList != null && orderDetailProjectList.Any())
        {
        return orderRepository.SaveOrderDetailProjectList(orderDetailProjectList);
        }

      return null;
      }

    /// <summary>
    /// Methode that allow to delete a collection of orderDetailProject using a collection of orderdetailproject identifiers
    /// </summary>
    /// <param name="orderDetailProjectIdList"></param>
    public void DeleteByOrderDetProjectIds(HashSet<int> orderDetailProjectIdList)
      {
      orderRepository.DeleteByOrderDetProjectIds(orderDetailProjectIdList);
      }

    /// <summary>
    /// Release orderdetailproject about orderdetailproject Ids and set is flag released to 1
    /// </summary>
    /// <param name="orderDetailProjectIdList">list of orderdetailproject identifiers</param>
    public void ReleaseByOrderDetProjectIds(HashSet<int> orderDetailProjectIdList)
      {
      orderRepository.ReleaseByOrderDetProjectIds(orderDetailProjectIdList);
      }

    /// <summary>
    /// Get a list of odp from odp ids
    /// </summary>
    /// <returns></returns>
    public OrderDetailProjectList GetOrderDetailProjectsForNestingByIdsPOCO(HashSet<int> odpIds)
      {
      return orderRepository.GetOrderDetailProjectsForNestingByIds(odpIds);
      }

    /// <summary>
    /// Get a list of odp from nesting ids
    /// </summary>
    /// <returns></returns>
    public OrderDetailProjectList GetOrderDetailProjectsByNestingIdsPOCO(HashSet<int> nesIds)
      {
      return orderRepository.GetOrderDetailProjectsByNestingIds(nesIds);
      }

    /// <summary>
    /// Get a list of order detail with ids list
    /// </summary>
    /// <returns></returns>
    public List<IOrderDetailDto> GetOrderDetailList(HashSet<int> odtIds)
      {
      var orderDetailList = GetOrderDetailListPOCO(odtIds);

      if (orderDetailList == null) return null;

      return orderDetailList.Select(odt => OrderMapper.ToDto.OrderDetail(odt)).ToList<IOrderDetailDto>();
      }

    /// <summary>
    /// Get a list of order detail with ids list
    /// </summary>
    /// <returns></returns>
    public List<IOrderDetail> GetOrderDetailListPOCO(HashSet<int> odtIds)
      {
      var orderDetailList = orderRepository.GetOrderDetailList(odtIds);

      if (orderDetailList == null) return null;
      return orderDetailList.ToList<IOrderDetail>();
      }

    /// <summary>
    /// Get a list of odt from nesting ids
    /// </summary>
    /// <returns></returns>
    public OrderDetailList GetOrderDetailsByNestingIdsPOCO(HashSet<int> nesIds)
      {
      return orderRepository.GetOrderDetailsByNestingIds(nesIds);
      }

    /// <summary>
    /// Update order detail from detail list
    /// </summary>
    /// <returns></returns>
    public void UpdateOrderDetailsPOCO(List<IOrderDetail> orderDetails)
      {
      orderRepository.UpdateOrderDetails(orderDetails);
      }

    /// <summary>
    /// Delete status history about a list of order status.
    /// </summary>
    /// <param name="orsList"></param>
    /// <returns></returns>    
    public void DeleteStatusHistoryByOrderIdsPOCO(List<IOrderStatus> orsList)
      {
      orderRepository.DeleteStatusHistoryByOrderIds(orsList);
      }

    /// <summary>
    /// Get a dictionnary with orderId as key and a tuple representing 
    /// progress percentage and delivery numbers of orderid.
    /// </summary>
    /// <param name="ordIds"></param>
    /// <param name="withProgressPercentage"></param>
    /// <param name="withDeliveryNumbers"></param>
    /// <returns></returns>
    public Dictionary<int, (int?, int?, string)> GetOrderProgressPercentageDeliveryNumbersByIds(HashSet<int> ordIds,
        bool withProgressPercentage, bool withDeliveryNumbers)
      {
      // A null or empty id set returns null rather than an empty dictionary.
      if (ordIds != null && ordIds.Any()) return orderRepository.GetOrderProgressPercentageDeliveryNumbersByIds(ordIds,
          withProgressPercentage, withDeliveryNumbers);

      return null;
      }

    /// <summary>
    /// Get the status history of a list of orders.
    /// </summary>
    /// <param name="ordIds"></param>
    /// <returns></returns>
    public List<IOrderStatusDto> GetOrderStatusHistoryByOrderIds(HashSet<int> ordIds)
      {
      var orderStatusList = OrderMapper.ToDto.OrderStatusList(orderRepository.GetOrderStatusHistoryByOrderIds(ordIds));

      if (orderStatusList == null) return null;

      return orderStatusList.ToList<IOrderStatusDto>();
      }

    public List<IOrderDetailDto> GetOrderDetailByOrderIds(HashSet<int> ordIds, OrderDetailExpandMode orderDetailExpandMode,
        TrackingExpandMode trackingExpandMode = TrackingExpandMode.None, CertificateExpandMode certificateExpandMode = CertificateExpandMode.None, DeliveryExpandMode deliveryExpandMode = DeliveryExpandMode.None,
        DeliveryDetailExpandMode deliveryDetailExpandMode = DeliveryDetailExpandMode.None, StockArticleExpandMode stockArticleExpandMode = StockArticleExpandMode.None,
        ProductExpandMode productExpandMode = ProductExpandMode.None)
      {
      // Allocations are loaded only when the OrderDetailProjects flag is set; the other expand
      // modes are applied afterwards in ExpandOrderDetails.
      var orderDetailList = OrderMapper.ToDto.OrderDetailList((orderRepository.GetOrderDetailByOrderIds(ordIds, orderDetailExpandMode.HasFlag(OrderDetailExpandMode.OrderDetailProjects))));

      var bradavan = orderDetailList?.ToList<IOrderDetailDto>();

      // bradavan may be null here when the mapper returns null, and it is passed on as is.
      ExpandOrderDetails(bradavan, orderDetailExpandMode, trackingExpandMode, certificateExpandMode,
          deliveryExpandMode, deliveryDetailExpandMode, stockArticleExpandMode, productExpandMode);
      return bradavan;
      }

    /// <summary>
    /// Delete an order detail using its id from the DataBase
    /// </summary>
    /// <param name="orderDetailId"></param>
    /// <returns>The Id of deleted order detail</returns>
    public int DeleteOrderDetail(int orderDetailId)
      {
      return orderRepository.DeleteOrderDetail(orderDetailId);
      }
    #endregion
    }
}
