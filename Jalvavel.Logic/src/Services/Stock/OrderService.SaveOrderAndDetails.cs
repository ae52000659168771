/*
 * Saves an order and its detail lines as one transaction, then reloads the order.
 * SaveOrderAndDetails checks the input and maps the order, attaching a status history entry when
 * the order is new or its status changed. It hands the order to SaveOrder, builds the detail lines
 * from imported purchase request details or from the request itself, and passes them to
 * SaveOrderDetails. DuplicateOrder copies an existing order into a fresh save request and sends it
 * through SaveOrderAndDetails. GetOrderApprovals maps the repository's approvals for one order to
 * DTOs.
 */
using Jalvavel.Logic.Mappers.Stock;
using Jalvavel.Logic.Objects.Exceptions;
using Jalvavel.Logic.Repositories.Stock;
using Jalvavel.Logic.Services.Base;
using ZalneBex;
using ZalneBex.Base;
using ZalneBex.Enums;
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Transactions;

namespace Jalvavel.Logic.Services.Stock
{
  internal partial class OrderService : ServiceBase, IOrderService
  {
    #region Service members

    /// <summary>
    /// Order and details are written inside one ambient TransactionScope, and the detail lines use
    /// the Id and CompanyId returned by SaveOrder. Any exception thrown before ts.Complete() leaves
    /// the scope uncompleted, so its work is rolled back when the scope is disposed.
    /// </summary>
    public IOrderDto SaveOrderAndDetails(IOrderAndDetailsSaveDto saveDto, Boolean isImportProcess)
    {
      if (saveDto == null)
      {
        throw new ArgumentNullException(SharedResource.ParameterICantBeNull);
      }
      if (saveDto.Order == null)
      {
        throw new LogicException(ErrorCode.UnknownError, SharedResource.CantSaveOrder, null, null);
      }
      // Declared outside the scope so the final reload runs after the transaction has been
      // completed and disposed. If an exception escapes, the method throws and never reaches the
      // reload.
      Int32? savedOrderId = null;
      using (var ts = new TransactionScope())
      {
        var orderDto = OrderMapper.ToDto.Order(saveDto.Order);
        // A positive Id marks an existing order, which must still exist and needs a status history
        // entry only when its status changes. Otherwise the order is new and always needs one.
        if (orderDto.Id > 0)
        {
          var originalOrder = GetOrderById(orderDto.Id);
          if (originalOrder != null)
          {
            if (originalOrder.Status != orderDto.Status)
            {
              if (saveDto.StatusHistoryToCreate != null)
              {
                // The order's Statuses list is replaced with just this single entry.
                orderDto.Statuses = new OrderStatusDtoList() { saveDto.StatusHistoryToCreate.ToOrderStatusDto() as OrderStatusDto };
              }
              else
              {
                throw new LogicException(ErrorCode.UnknownError, SharedResource.CantSaveOrderStatusHistory, null, null);
              }
            }
          }
          else
          {
            throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.ObjectWithIdNotFound, String.Format(SharedResource.ObjectWithTypeAndIdNotFound, SharedResource.OrdersObjectName, orderDto.Id));
          }
        }
        else
        {
          if (saveDto.StatusHistoryToCreate != null)
          {
            orderDto.Statuses = new OrderStatusDtoList() { saveDto.StatusHistoryToCreate.ToOrderStatusDto() as OrderStatusDto };
          }
          else
          {
            throw new LogicException(ErrorCode.UnknownError, SharedResource.CantSaveOrderStatusHistory, null, null);
          }
        }
        // Every later step uses savedOrder rather than orderDto, because for a new order the Id is
        // only known after this call.
        var savedOrder = SaveOrder(orderDto as OrderDto, isImportProcess);

        // When Details is null or empty, hasDetails is false. detailsToSave then stays empty, but
        // SaveOrderDetails below is still called.
        var hasDetails = saveDto.Details?.Any() == true;

        var detailsToSave = new OrderDetailDtoList();

        if (hasDetails)
        {
          // The three sets gather IDs across all details so that each kind is fetched in one
          // batch. Duplicate IDs collapse.
          var stockArticleIds = new HashSet<Int32>();

          var purchaseRequestIds = new HashSet<Int32>();

          var projectIds = new HashSet<Int32>();

          foreach (var detail in saveDto.Details)
          {
            // Only new details (Id null or not positive) that point at a purchase request detail
            // are imported. A null PurchaseRequestDetailId makes the comparison false.
            if (detail.Id.GetValueOrDefault() <= 0 && detail.PurchaseRequestDetailId > 0)
            {
              purchaseRequestIds.Add(detail.PurchaseRequestDetailId.Value);
            }
            if (detail.StockArticleId > 0)
            {
              stockArticleIds.Add(detail.StockArticleId.Value);
            }
            // Project IDs are collected from every detail, new or existing, so projectsList covers
            // all later lookups.
            if (detail.Projects?.Any() == true)
            {
              foreach (var project in detail.Projects)
              {
                projectIds.Add(project.Id);
              }
            }
          }

          var orderDetailsImportResponse = default(IImportOrderDetailsResponse);
          if (purchaseRequestIds.Any() == true)
          {
            // The import uses the saved order's company, Id and supplier, so it has to run after
            // SaveOrder.
            orderDetailsImportResponse = ImportOrderDetails(savedOrder.CompanyId, savedOrder.Id, savedOrder.SupplierId, saveDto.EmployeeId, purchaseRequestIds.ToArray());
          }

          var saveStockArticlesDictionary = default(IDictionary<Int32, IStockArticleDto>);
          if (stockArticleIds.Any() == true)
          {
            // The result is keyed by stock article ID. An ID missing from it makes the matching
            // detail throw in the loop below.
            saveStockArticlesDictionary = stockManagementService.Value.GetStockArticlesByIdsAsDictionary(stockArticleIds, StockArticleExpandMode.None, ZalneBex.Enums.Base.ProductExpandMode.None);
          }
          var projectsList = default(List<OrderDetailProjectDto>);
          if (projectIds.Any())
          {
            projectsList = GetOrderDetailProjectListByIds(projectIds);
          }
          foreach (var detail in saveDto.Details)
          {
            var currentSaveDto = default(OrderDetailDto);
            // This is the same test as in the first loop, so every detail taking this branch had
            // its purchase request detail ID sent to the import.
            if (detail.Id.GetValueOrDefault() <= 0 && detail.PurchaseRequestDetailId > 0)
            {
              // The imported line is matched on PurchaseRequestDetailId. A null response or list
              // gives null and leads to the exception below.
              var foundImportedDetail = orderDetailsImportResponse?.OrderDetailDtoList?.FirstOrDefault(f => f.PurchaseRequestDetailId == detail.PurchaseRequestDetailId);
              if (foundImportedDetail != null)
              {
                currentSaveDto = foundImportedDetail;
                currentSaveDto.OrderDetailNumber = detail.Number;
                // A request value overrides the imported one only when it is positive and
                // different. For example, imported Quantity 10 with request Quantity 12 becomes
                // 12. A request Quantity of 0 or null keeps 10. Each override nulls Amount so the
                // imported amount is not kept.
                if ((detail.Quantity > 0) && (currentSaveDto.Quantity != detail.Quantity))
                {
                  currentSaveDto.Quantity = detail.Quantity;
                  currentSaveDto.Amount = null;
                }
                if (detail.Price > 0 && currentSaveDto.Price != detail.Price)
                {
                  currentSaveDto.Price = detail.Price;
                  currentSaveDto.Amount = null;
                }
                if (detail.UnitId > 0 && currentSaveDto.UnitId != detail.UnitId)
                {
                  currentSaveDto.UnitId = detail.UnitId;
                  currentSaveDto.Amount = null;
                }
                if (detail.AdditionalCost > 0 && currentSaveDto.AdditionalCost != detail.AdditionalCost)
                {
                  currentSaveDto.AdditionalCost = detail.AdditionalCost;
                  currentSaveDto.Amount = null;
                }
              }
              else
              {
                throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.UnexpectedError, String.Format(SharedResource.Object1WithId2WasExpectedButNotWasFoundInOrder, SharedResource.PurchaseRequestDetailObjectName, detail.PurchaseRequestDetailId));
              }
            }
            else
            {
              // This branch covers existing details and new details with no purchase request link.
              // A missing Id becomes 0.
              currentSaveDto = new OrderDetailDto();
              currentSaveDto.Id = detail.Id.GetValueOrDefault();
              currentSaveDto.OrderId = savedOrder.Id;
              if (detail.StockArticleId > 0)
              {
                currentSaveDto.StockArticleId = detail.StockArticleId;
                // The article is taken from the batch lookup. An ID the lookup did not return
                // raises a not-found error instead of saving a dangling reference.
                if (saveStockArticlesDictionary != null && saveStockArticlesDictionary.TryGetValue(detail.StockArticleId.Value, out IStockArticleDto stockArticleDto))
                {
                  currentSaveDto.StockArticle = stockArticleDto as StockArticleDto;
                }
                else
                {
                  throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.ObjectWithIdNotFound, String.Format(SharedResource.ObjectWithTypeAndIdNotFound, SharedResource.StockArticleObjectName, detail.StockArticleId));
                }
              }
              else
              {
                // With no stock article ID, an article object without an Id is built from the
                // detail's profile, material, treatment, product and external key.
                currentSaveDto.StockArticle = new StockArticleDto()
                {
                  ProfileId = detail.ProfileId,
                  MaterialId = detail.MaterialId,
                  TreatmentId = detail.TreatmentId,
                  ProductId = detail.ProductId,
                  ExtKey = detail.NewStockArticleExternalKey
                };
              }
              currentSaveDto.OrderDetailNumber = detail.Number;
              currentSaveDto.ProjectId = detail.ProjectId;
              currentSaveDto.Price = detail.Price;
              currentSaveDto.Quantity = detail.Quantity;
              // Amount is always cleared on this path, regardless of any incoming value.
              currentSaveDto.Amount = null;
              currentSaveDto.Length = detail.Length;
              currentSaveDto.PurchaseRequestDetailId = detail.PurchaseRequestDetailId;
              currentSaveDto.ProductionChange = detail.ProductionChange;
              currentSaveDto.Width = detail.Width;
              currentSaveDto.ContractId = detail.ContractId;
              currentSaveDto.Weight = detail.Weight;
              currentSaveDto.AdditionalCost = detail.AdditionalCost;
              currentSaveDto.Status = detail.Status;
              // This starts empty, so a detail without projects is saved with an empty project
              // list.
              currentSaveDto.OrderDetailProjects = new OrderDetailProjectDtoList();
              currentSaveDto.UnitId = detail.UnitId;
              currentSaveDto.Text = detail.Text;
              if (detail.Projects?.Any() == true)
              {
                foreach (var projectToSave in detail.Projects)
                {
                  // projectsList is non-null here, because any detail with projects put its IDs
                  // into projectIds.
                  var projectFound = projectsList.FirstOrDefault(w => w.Id == projectToSave.Id);
                  if (projectFound == null)
                  {
                    throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.ObjectWithIdNotFound, String.Format(SharedResource.ProjectWithIdForNewDetailNotFound, projectToSave.Id));
                  }
                  // A project must already belong to this exact detail. For example, a project
                  // whose OrderDetailId is 7 sent with a detail whose Id is 9 throws.
                  if (projectFound.OrderDetailId != detail.Id)
                  {
                    throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.UnexpectedError, String.Format(SharedResource.ProjectWithIdForDetailNotFound, projectToSave.Id, Environment.NewLine, projectFound.OrderDetailId, detail.Id));
                  }
                  // Only the quantity is taken from the request. All other project fields come
                  // from the loaded record.
                  projectFound.Quantity = projectToSave.Quantity;
                  currentSaveDto.OrderDetailProjects.Add(projectFound);
                }
              }
            }
            detailsToSave.Add(currentSaveDto);
          }
        }

        // This runs even when detailsToSave is empty. The final argument is always false here.
        SaveOrderDetails(savedOrder.CompanyId, savedOrder.Id, detailsToSave, false);

        // Completing the scope commits the transaction on dispose. Without this call, the order
        // and details would be rolled back.
        ts.Complete();

        savedOrderId = savedOrder.Id;
      }

      var response = default(IOrderDto);
      // A null savedOrderId compares as false, which leaves response null.
      if (savedOrderId > 0)
      {
        // The reload uses OrderExpandMode.CompanyCode, so the caller gets the company code with
        // the order.
        response = GetOrderById(savedOrderId.Value, orderExpandMode: OrderExpandMode.CompanyCode);
      }
      return response;
    }

    public IOrderDto DuplicateOrder(Int32 id, String newNumber, Int32? supplierId, Int32? employeeId)
    {
      // The single order is loaded through the batch method. A null result or an empty list both
      // end in the not-found exception.
      var order = GetOrdersByIds(new HashSet<Int32>() { id }, orderExpandMode: OrderExpandMode.CompanyCode)?.FirstOrDefault();
      if (order == null)
      {
        throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.ObjectWithIdNotFound, String.Format(SharedResource.OrderWithIdNotFound, id));
      }
      var order2 = order;
      var orderSaveDto = new OrderAndDetailsSaveDto()
      {
        Details = new List<OrderDetailSaveDto>()
      };
      // Id 0 makes SaveOrderAndDetails treat the copy as a new order, which is why a status
      // history entry is built below.
      orderSaveDto.Order = new OrderSaveDto()
      {
        Id = 0,
        Number = newNumber,
        CompanyId = order2.CompanyId,
        SupplierId = supplierId.HasValue ? supplierId.GetValueOrDefault() : order2.SupplierId,
        ProjectId = order2.ProjectId,
        ContractId = order2.ContractId,
        ContactId = (supplierId.HasValue ? supplierId.GetValueOrDefault() : order2.SupplierId) != order2.SupplierId ? null : order2.ContactId,
        DeliveryAddressId = order2.DeliveryAddressId,
        BillingAddressId = order2.BillingAddressId,
        CreationDateTime = DateTime.Now,
        Status = OrderStatusValue.New,
        Comment1 = order2.Comment1,
        Comment2 = order2.Comment2,
        Comment3 = order2.Comment3,
        DeliveryDateTime = order2.DeliveryDateTime,
        ProductionChange = OrderProductionChange.None
      };
      // OrderId is 0 because the order does not exist yet. The entry's status and time mirror the
      // new order's New status and creation time.
      orderSaveDto.StatusHistoryToCreate = new OrderStatusSaveDto()
      {
        OrderId = 0,
        EmployeeId = employeeId,
        Status = orderSaveDto.Order.Status,
        StatusDateTime = orderSaveDto.Order.CreationDateTime
      };
      var hasDetails = order2.Details?.Any() == true;
      if (hasDetails)
      {
        foreach (var detail in order2.Details)
        {
          // Copied lines get Id 0 and no PurchaseRequestDetailId, so each one takes the non-import
          // branch. Its StockArticleId must then be found by the batch article lookup.
          var orderDetailSaveDto = new OrderDetailSaveDto()
          {
            Id = 0,
            Number = detail.OrderDetailNumber,
            Quantity = detail.Quantity,
            Length = detail.Length,
            Width = detail.Width,
            Weight = detail.Weight,
            StockArticleId = detail.StockArticleId,
            ContractId = detail.ContractId,
            ProjectId = detail.ProjectId,
            Price = detail.Price,
            AdditionalCost = detail.AdditionalCost,
            UnitId = detail.UnitId,
            Status = OrderDetailStatus.New,
            ProductionChange = OrderDetailProductionChange.None
          };
          orderSaveDto.Details.Add(orderDetailSaveDto);
        }
      }

      // The copy is always saved with isImportProcess false.
      return SaveOrderAndDetails(orderSaveDto, false);
    }

    public IEnumerable<IOrderApprovalDto> GetOrderApprovals(Int32 orderId)
    {
      // The repository's approvals for the order are converted with ToDtoList.
      return orderRepository.GetOrderApprovals(orderId).ToDtoList();
    }

    #endregion Service method
  }
}
