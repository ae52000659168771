/*
 * Approves an emitted order after checking the company setting, the order's state and the
 * approving user's amount limit, then saves the status change and an approval record through one
 * repository call. It also builds the list of an order's details whose production change is
 * ToProduce or Produced, with the choices allowed for each, and applies the caller's chosen
 * actions, saving the details once if any handler flagged a change. Smaller members pass
 * repository data through mappers, export an emitted order when IsPniIntegrationEnabled holds for
 * its company, and check whether a unit can be used for conversion.
 * ProcessProductionChangeForOrder calls GetOrderDetailToProcessProductionChange first, because
 * that result decides which details and choices are accepted.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ValvoNia.Base.Extensions;
using Jalvavel.Logic.Mappers.Stock;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Exceptions;
using Jalvavel.Logic.Objects.Stock;

using ZalneBex.Base;
using ZalneBex.Enums;
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;
using Jalvavel.Logic.Repositories.Stock;

using Jalvavel.Logic.Services.Base;
using ZalneBex.Enums.Base;

namespace Jalvavel.Logic.Services.Stock
{
    internal partial class OrderService : ServiceBase, IOrderService
    {
        #region Public methods

        /// <summary>
        /// Checks run in a fixed order: the order exists, approval is enabled for its company, the
        /// status is Emmited, it is not already approved, a user or employee id is given, that user
        /// is found, and the amount is within the user's limit. A failing check throws a business
        /// error before anything is saved. Both ids are stored on the approval record exactly as
        /// passed, including -1 for the one not given.
        /// </summary>
        public IOrderApprovalResultDto ApproveOrder(
            int orderId,
            int userId = -1,
            int employeeId = -1,
            DateTime? dateTime = null)
        {
            IOrderManager orderManager;
            IOrderSave orderToSave;
            IOrderApprovalSave orderToApprove;

            // The lookup takes a set of ids; FirstOrDefault with the null-conditional turns both a
            // null list and an empty list into a null order.
            var order = GetOrdersByIds(
                new HashSet<int>() { orderId })?.FirstOrDefault();
            if (order == null)
            {
                throw GetBusinessErrorLogicException(
                    BusinessErrorMessageEnum.NotEnoughData, 
                    string.Format(
                        Res.EntityIdXDoesNotExist,
                        orderId));
            }

            // The setting is read per company, so it can only be checked once the order, and with
            // it CompanyId, is loaded.
            if (!SpConfiguration.Value
                .GetCompanyConfiguration(order.CompanyId)
                .OrderApprovalEnabled)
            {
                throw GetBusinessErrorLogicException(
                    BusinessErrorMessageEnum.Validation, 
                    string.Format(
                        Res.OrderApprovalIsNotEnableForCompanyX, 
                        order.CompanyId));
            }

            if (order == null)
            {
                throw GetBusinessErrorLogicException(
                    BusinessErrorMessageEnum.NotEnoughData, 
                    string.Format(
                        Res.OrderWithIdXDoesNotExist, 
                        orderId));
            }

            // Any status other than Emmited fails with InvalidStatus rather than Validation.
            if (order.Status != OrderStatusValue.Emmited)
            {
                // La commande N°{0} est {1}. Seules les commandes "Emises" peuvent être approuvées.
                throw GetBusinessErrorLogicException(
                    BusinessErrorMessageEnum.InvalidStatus, 
                    string.Concat(
                        Res.OrderNumberX,
                        order.Number,
                        Res.OrderIsNotEmmited));
            }

            // An order that is already approved throws instead of getting a second approval
            // record.
            if (order.ApprovalStatus == OrderApprovalStatus.Approved)
            {
                // La commande N°{0} est déjà approuvée.
                throw GetBusinessErrorLogicException(
                    BusinessErrorMessageEnum.Validation,
                    string.Concat(
                        Res.OrderNumberX,
                        order.Number,
                        Res.OrderAlreadyApproved));
            }

            // Zero or less counts as not given, so the default -1 values fail here unless one id
            // is positive.
            if (userId <= 0 && employeeId <= 0)
            {
                // L'identifiant de l'utilisateur doit être défini.
                throw GetBusinessErrorLogicException(
                    BusinessErrorMessageEnum.Validation,
                    Res.OrderUserIdMustBeDefined);
            }

            IUser user = null;
            // userId takes precedence: userId 5 with employeeId 9 resolves user 5, while userId -1
            // with employeeId 9 resolves the user linked to employee 9. Both lookups are scoped to
            // the order's company.
            if (userId > 0)
            {
                user = userService.Value.GetUserWithGroupInfo(
                userId,
                order.CompanyId);
            }
            else if (employeeId > 0)
            {
                user = userService.Value.GetUserOfEmployeeWithGroupInfo(
                employeeId,
                order.CompanyId);
            }
            if (user == null)
            {
                // L'utilisateur {0} n'existe pas.
                throw GetBusinessErrorLogicException(
                    BusinessErrorMessageEnum.NotEnoughData, 
                    string.Format(
                        Res.UserWithIdXDoesNotExist, 
                        userId));
            }

            // Admins skip the limit, and a GroupMaxAmount of zero or less means no limit applies.
            // Otherwise the limit must be at least the total: with a limit of 1000, an order
            // totalling 1000 passes and one totalling 1000.01 throws.
            if (!user.IsAdmin
                && user.GroupMaxAmount > 0
                && (user.GroupMaxAmount >= order.TotalAmount) == false)
            {
                throw GetBusinessErrorLogicException(
                    BusinessErrorMessageEnum.Validation,
                    string.Format(
                        Res.CannotApproveOrderAsMaxAmountIsNotAuthorized,
                        order.Number,
                        user.GetFullName(),
                        order.TotalAmount,
                        user.GroupMaxAmount));
            }

            // A null dateTime falls back to the current local time.
            var approvalDateTime = dateTime != null ? 
                dateTime.GetValueOrDefault() : DateTime.Now;
            // Rejects a supplied DateTime.MinValue, the value of default(DateTime), which would
            // otherwise be stored as the approval time.
            if (approvalDateTime <= DateTime.MinValue)
            {
                throw GetBusinessErrorLogicException(
                    BusinessErrorMessageEnum.Validation,
                    string.Format(
                        ResStock.IncorrectOrderApprovalDateTime,
                        approvalDateTime));
            }
            // This adjusted value, not the raw input, is both saved and returned to the caller.
            approvalDateTime = approvalDateTime.RemoveMs();

            // The status is set on the loaded order before mapping, so the update built by
            // ToOrderSave carries Approved.
            order.ApprovalStatus = OrderApprovalStatus.Approved;
            // The manager collects the order update and the approval record so that ManageOrder
            // receives both in a single call.
            orderManager = new Objects.Order.OrderManager();

            orderToSave = OrderMapper.ToOrderSave(order);
            // OrderId is taken from the mapped save object, which links the approval record to the
            // order being updated.
            orderToApprove = new OrderApprovalSave()
            {
                OrderId = orderToSave.Id,
                UserId = userId,
                EmployeeId = employeeId,
                ApprovalDateTime = approvalDateTime
            };

            orderManager.OrderToUpdateList.Add(orderToSave);
            orderManager.OrderToApproveList.Add(orderToApprove);

            orderRepository.ManageOrder(orderManager);

            // The result echoes orderId as passed and the adjusted approval time.
            return new OrderApprovalResultDto()
            {
                OrderId = orderId,
                OrderApproved = true,
                ApprovalDateTime = approvalDateTime
            };
        }       

        /// <summary>
        /// companyId defaults to -1 and is forwarded unchanged to the repository; the result is
        /// only mapped to a DTO.
        /// </summary>
        public ISimpleIndicatorDto GetOrdersChangedByProductionIndicator(
            int companyId = -1)
        {
            return SimpleIndicatorMapper.ToDto(
                orderRepository.GetOrdersChangedByProductionIndicator(
                    companyId));
        }

        /// <summary>
        /// Returns the repository's entities directly, without mapping them to DTOs as the other
        /// readers here do.
        /// </summary>
        public List<IOrder> GetOrdersForDashboardPOCO(
            int companyId,
            DateTime startDate,
            DateTime endDate)
        {
            return orderRepository.GetOrdersForDashboard(companyId, startDate, endDate);
        }

        /// <summary>
        /// Loads the orders containing any of the given detail ids, maps them to DTOs, then fills
        /// related data in place according to each expand mode before returning the same list.
        /// </summary>
        public List<IOrderDto> GetOrderByDetailIds(
            HashSet<int> odtIds,
            OrderExpandMode orderExpandMode,
            OrderDetailExpandMode orderDetailExpandMode,
            TrackingExpandMode trackingExpandMode,
            CertificateExpandMode certificateExpandMode,
            DeliveryExpandMode deliveryExpandMode,
            DeliveryDetailExpandMode deliveryDetailExpandMode,
            StockArticleExpandMode stockArticleExpandMode,
            ProductExpandMode productExpandMode,
            bool loadLastApprovals = false)
        {
            var orders = OrderMapper.ToDto.OrderList(
                orderRepository
                .GetOrderByDetailIds(odtIds));
            ExpandOrders(
                orders,
                orderExpandMode,
                orderDetailExpandMode,
                trackingExpandMode,
                certificateExpandMode,
                deliveryExpandMode,
                deliveryDetailExpandMode,
                stockArticleExpandMode,
                productExpandMode,
                loadLastApprovals);
            return orders;
        }

        /// <summary>
        /// ordId takes precedence over odtId when both are positive. With ordId, every qualifying
        /// detail of the order is returned; with odtId, only that detail. The full order DTO is
        /// returned alongside the reduced view so the caller can change and save the loaded
        /// details.
        /// </summary>
        public (IOrderToProcessProductionChangeDto, IOrderDto) 
            GetOrderDetailToProcessProductionChange(
                int? ordId,
                int? odtId)
        {
            IOrderDto existingOrd = null;
            // Comparing a null int? with 0 yields false, so null and non-positive ids both fall
            // through to the next branch.
            if (ordId > 0)
            {
                // Get order.
                var ordList = GetOrdersByIds(
                    new HashSet<int>()
                    {
                        ordId.Value
                    },
                    orderExpandMode: OrderExpandMode.ExpandStockArticleReturnableInfo,
                    orderDetailExpandMode: OrderDetailExpandMode.ExpandStockArticleInfo
                        | OrderDetailExpandMode.ExpandProductInfo
                        | OrderDetailExpandMode.ExpandStockArticleReturnableInfo);
                if (ordList == null
                    || ordList.FirstOrDefault() == null)
                {
                    throw GetBusinessErrorLogicException(
                        BusinessErrorMessageEnum.NotEnoughData,
                        string.Format(
                            Res.OrderWithIdXDoesNotExist,
                            ordId.Value));
                }

                existingOrd = ordList.FirstOrDefault();
            }
            else if (odtId > 0)
            {
                // Get order.
                var ordList = GetOrderByDetailIds(
                    new HashSet<int>()
                    {
                        odtId.Value
                    },
                    OrderExpandMode.ExpandStockArticleReturnableInfo,
                    OrderDetailExpandMode.ExpandStockArticleInfo
                        | OrderDetailExpandMode.ExpandProductInfo
                        | OrderDetailExpandMode.ExpandStockArticleReturnableInfo,
                    default,
                    default,
                    default,
                    default,
                    default,
                    default);
                if (ordList == null
                    || ordList.FirstOrDefault() == null)
                {
                    throw GetBusinessErrorLogicException(
                        BusinessErrorMessageEnum.NotEnoughData,
                        string.Format(
                            Res.OrderDetailWithIdXDoesNotExist,
                            odtId.Value));
                }

                existingOrd = ordList.FirstOrDefault();
            }
            else
            {
                // Reached when neither id is positive, for example when both are null.
                throw new LogicException(
                    ErrorCode.DtoIsNotValideError,
                    null,
                    "An order or an order detail id is needed to get an order.");
            }

            var returnValue = new OrderToProcessProductionChangeDto()
            {
                Id = existingOrd.Id,
                Number = existingOrd.Number,
                Details = new List<IOrderDetailToProcessProductionChangeDto>()
            };

            if (existingOrd.Details != null && existingOrd.Details.Any())
            {
                foreach (var odt in existingOrd.Details)
                {
                    // When loaded by ordId, every detail is considered; when loaded by odtId, the
                    // order may hold other details, so only the requested one is kept.
                    if (ordId > 0 || (odtId > 0 && odt.Id == odtId.Value))
                    {
                        if (odt.ProductionChange == OrderDetailProductionChange.ToProduce 
                            || odt.ProductionChange == OrderDetailProductionChange.Produced)
                        {
                            // The tuple items are unnamed; the initializer below maps Item1 to
                            // Message, Item2 to the allowed choices, Item3 to NestingNumber and
                            // Item4 to NewQuantity.
                            var complement = GetOrderDetailComplementToProcessProductionChange(odt);

                            var orderDetailToProcessDto = new OrderDetailToProcessProductionChangeDto()
                            {
                                Id = odt.Id,
                                StockArticleName = odt.StockArticle?.Name,
                                Length = odt.Length,
                                Width = odt.Width,
                                Quantity = odt.Quantity,
                                NewQuantity = complement.Item4,
                                NestingNumber = complement.Item3,
                                Message = complement.Item1,
                                AvailableProductionChangeChoiceList = complement.Item2,
                            };

                            returnValue.Details.Add(orderDetailToProcessDto);
                        }
                    }
                }
            }

            // An order with no detail in ToProduce or Produced state, or a requested detail in
            // another state, ends in an error rather than an empty result.
            if (!returnValue.Details.Any())
            {
                throw GetBusinessErrorLogicException(
                    BusinessErrorMessageEnum.NotEnoughData,
                    string.Format(
                        Res.OrderWithIdXAndDetailIdXHasNoDetailsToProcess,
                        ordId,
                        odtId));
            }

            return (
                returnValue, 
                existingOrd);
        }

        /// <summary>
        /// Validates the inputs, reloads the processable details, checks each requested choice
        /// against the choices offered, and sends each choice to its handler, which works on the
        /// detail inside the loaded full order and may set saveNeeded. An invalid entry anywhere in
        /// the list throws before the single save at the end is reached.
        /// </summary>
        public void ProcessProductionChangeForOrder(
            int? ordId,
            int? odtId,
            List<IProcessProductionChangeDto> odtToProcessList)
        {
            // GetValueOrDefault turns null into 0, so null and non-positive ids are rejected
            // alike.
            if (ordId.GetValueOrDefault() <= 0 && odtId.GetValueOrDefault() <= 0)
            {
                throw new LogicException(
                    ErrorCode.DtoIsNotValideError,
                    null,
                    Res.OrderOrOrderDetailIdNeededToProcessProductionChange);
            }
            // A null or empty list throws with ErrorCode.None, unlike the id check above.
            if (odtToProcessList == null || odtToProcessList.Any() == false)
            {
                throw new LogicException(
                    ErrorCode.None,
                    null,
                    Res.NoOrderDetailsToProcess);
            }

            var (existingOrderToProcess, existingOrd)
                = GetOrderDetailToProcessProductionChange(
                    ordId,
                    odtId);
            var saveNeeded = false;

            foreach (var odtToProcess in odtToProcessList)
            {
                // An id that is not among the processable details throws, so a caller cannot
                // change a detail outside the production-change set.
                var dtoOrderDetail = existingOrderToProcess.Details
                    .FirstOrDefault(odt => odt.Id == odtToProcess.Id);
                if (dtoOrderDetail == null)
                {
                    throw GetBusinessErrorLogicException(
                        BusinessErrorMessageEnum.NotEnoughData,
                        string.Format(
                            Res.OrderDetailWithIdXIsNotToProcess,
                            odtToProcess.Id));
                }
                // The reduced view was built from this same order's details, so a detail that
                // passed the check above is found here; handlers change this object, which is the
                // one saved later.
                var existingOdt = existingOrd.Details.FirstOrDefault(
                    odt => odt.Id == odtToProcess.Id);

                // None skips the availability check and matches no branch below, so it leaves the
                // detail untouched; KeepExisting must still be among the offered choices.
                if (odtToProcess.Choice != StockProductionChangeChoice.None)
                {
                    if (dtoOrderDetail.AvailableProductionChangeChoiceList.Contains(
                        odtToProcess.Choice) == false)
                    {
                        throw GetBusinessErrorLogicException(
                            BusinessErrorMessageEnum.Validation,
                            string.Format(
                                Res.ChoiceXIsUnavailableForOdtY,
                                odtToProcess.Choice,
                                odtToProcess.Id));
                    }
                }

                // Each handler receives saveNeeded by reference and may set it; only the split
                // handler also receives the whole order.
                if (odtToProcess.Choice == StockProductionChangeChoice.WaitArticleDetachedAndChangeQuantity)
                {
                    ProcessChoiceWaitArticleDetachedAndChangeQuantity(
                        ref saveNeeded,
                        existingOdt);
                }
                else if (odtToProcess.Choice == StockProductionChangeChoice.SplitOdtAndChangeQuantity)
                {
                    ProcessChoiceSplitOdtAndChangeQuantity(
                        odtToProcess,
                        ref saveNeeded,
                        existingOrd,
                        existingOdt);
                }
                else if (odtToProcess.Choice == StockProductionChangeChoice.ChangeQuantity)
                {
                    ProcessChoiceChangeQuantity(
                        odtToProcess,
                        ref saveNeeded,
                        existingOdt);
                }
                else if (odtToProcess.Choice == StockProductionChangeChoice.KeepExisting)
                {
                    // Nothing to do
                }
                else if (odtToProcess.Choice != StockProductionChangeChoice.None)
                {
                    throw GetBusinessErrorLogicException(
                        BusinessErrorMessageEnum.Validation,
                        string.Format(
                            Res.NoProcessMakerLogicOrderDetailChoiceXIdY,
                            odtToProcess.Choice,
                            odtToProcess.Id));
                }
            }

            // The save happens once for all details and only when a handler set the flag; a list
            // holding only KeepExisting or None choices saves nothing.
            if(saveNeeded == true)
            {
                // The order's whole Details list is passed, not just the processed details.
                this.SaveOrderDetails(
                    existingOrd.CompanyId,
                    existingOrd.Id,
                    new OrderDetailDtoList(existingOrd.Details),
                    false);
            }
        }

        #endregion

        /// <summary>
        /// Reads the per-company export settings passed to the exporter with the order.
        /// </summary>
        protected IStockJsonExportParamDto GetExportParamDto(int cpyId)
        {
            return baseInfoService.Value.GetStockJsonExportParam(cpyId);
        }

        /// <summary>
        /// A null orderDto makes the Id comparison false, so nothing happens. Only an order with a
        /// positive id, in Emmited status, whose company passes IsPniIntegrationEnabled is
        /// exported.
        /// </summary>
        protected void InternalExportOrder(IOrderDto orderDto)
        {
            if (orderDto?.Id > 0 
                && IsPniIntegrationEnabled(orderDto.CompanyId)
                && orderDto.Status == OrderStatusValue.Emmited)
            {
                var orderDtoForExport = orderDto;
                // A DTO lacking details or statuses is reloaded with detail, status, supplier,
                // company and article info expanded; for example, an order with details but no
                // statuses is reloaded too.
                if (orderDto.Details == null
                    || orderDto.Details.Count == 0
                    || orderDto.Statuses.Count == 0)
                {
                    orderDtoForExport = this.GetOrderById(
                        orderDto.Id,
                        OrderExpandMode.ExpandStockArticleReturnableInfo |
                        OrderExpandMode.ExpandDetailInfo |
                        OrderExpandMode.ExpandStatusInfo |
                        OrderExpandMode.ExpandSupplierInfo |
                        OrderExpandMode.ExpandCompanyInfo |
                        OrderExpandMode.ExpandStockArticleInfo,
                        orderDetailExpandMode: OrderDetailExpandMode.ExpandStockArticleInfo |
                        OrderDetailExpandMode.ExpandProductInfo);
                }
                // The null check covers a reload that yields no order, in which case nothing is
                // exported.
                if (orderDtoForExport != null)
                {
                    exportDataService.Value.ExportOrder(
                        GetExportParamDto(orderDtoForExport.CompanyId),
                        orderDtoForExport);
                }
            }
        }

        /// <summary>
        /// A unit qualifies only when it exists, has a non-blank category and a strictly positive
        /// coefficient; a coefficient of 0.0 or a category of only spaces fails.
        /// </summary>
        internal static bool IsUnitValidForConvertionMethods(IUnitDto unit)
        {
            return unit != null
                && !string.IsNullOrWhiteSpace(unit.Category)
                && unit.Coefficient > 0.0;
        }
    }
}
