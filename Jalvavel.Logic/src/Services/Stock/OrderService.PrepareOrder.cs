/*
 * Validates and normalizes orders before they are stored, and creates a single order inside a
 * transaction. PrepareOrder checks each order's company, groups orders by company, loads the
 * already stored orders once by id and once by number, then per company applies auto-numbering,
 * checks that number and company stay unchanged, rejects duplicate numbers, sets approval status,
 * clears project or contract by level management and trims milliseconds. CreateOrder normalizes
 * the total amount, maps the DTO to an entity, runs PrepareOrder on it, persists it, maps it back
 * and exports it, completing the transaction only after every step succeeds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Transactions;
using ValvoNia.Base.Constants;
using Jalvavel.Logic.Mappers.Base;
using Jalvavel.Logic.Mappers.Stock;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Exceptions;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Repositories.Analysis;
using Jalvavel.Logic.Repositories.Base;
using Jalvavel.Logic.Repositories.Stock;
using Jalvavel.Logic.Services.Analysis;
using Jalvavel.Logic.Services.Base;
using ZalneBex.Base;
using ZalneBex.Enums;
using ZalneBex.Enums.Analysis;
using ZalneBex.Enums.Base;
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Enums;
using Helper = Jalvavel.Logic.Helper;

namespace Jalvavel.Logic.Services.Stock
{
    internal partial class OrderService : ServiceBase, IOrderService
    {
        /// <summary>
        /// Orders are changed in place and the first failed check throws, so orders earlier in the
        /// list may already have been modified when an exception leaves this method.
        /// </summary>
        private void PrepareOrder(List<IOrder> orderToPrepareList, bool isImportProcess)
        {
            if (orderToPrepareList == null)
                throw new ArgumentNullException("orderToPrepareList");

            // The company list is loaded once and searched for each order below, instead of
            // querying per order.
            var companyList = baseInfoService.Value.GetAllCompanies();
            // Only ids above zero are collected, so new orders never take part in the lookup by
            // id.
            var orderIds = new HashSet<int>();
            // Both dictionaries are keyed by CompanyId: this one holds the orders themselves, the
            // next one their numbers, which feed the batch lookup by number.
            var orderNumbersPerCompany = new Dictionary<int, List<IOrder>>();
            var orderIdentifiers = new Dictionary<int, HashSet<string>>();

            foreach (var orderToPrepare in orderToPrepareList)
            {
                if (orderToPrepare.CompanyId <= 0)
                    throw new LogicException(ErrorCode.SourceNullOrEmpty, message: "CompanyId");

                if (companyList.FirstOrDefault(c => c.Id == orderToPrepare.CompanyId) == null)
                    throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.OrderCreatePreparePhaseCompanyMissing, string.Format("Couldn't get company by the id {0}.", orderToPrepare.CompanyId));

                if (orderToPrepare.Id > 0)
                    orderIds.Add(orderToPrepare.Id);

                Helper.AddToDictionary(orderToPrepare, orderNumbersPerCompany, order => order.CompanyId, order => order);
                Helper.AddToDictionary(orderToPrepare, orderIdentifiers, order => order.CompanyId, order => order.Number);
            }

            // Stays null when no order has an id, which is why every later use of it is
            // null-checked.
            var ordersExistingForId = orderIds.Any()
                                          ? GetOrdersByIds(orderIds, OrderExpandMode.EntityOnly, OrderDetailExpandMode.None, TrackingExpandMode.None, CertificateExpandMode.None, DeliveryExpandMode.None, DeliveryDetailExpandMode.None, StockArticleExpandMode.None, ProductExpandMode.None, false)
                                          : null;

            var ordersExistingForIdentifier = orderIdentifiers.Any()
                                                  ? GetOrdersByNumbers(orderIdentifiers, OrderExpandMode.EntityOnly, OrderDetailExpandMode.None, TrackingExpandMode.None, CertificateExpandMode.None, DeliveryExpandMode.None, DeliveryDetailExpandMode.None, StockArticleExpandMode.None, ProductExpandMode.None)
                                                  : null;

            foreach (var perCompany in orderNumbersPerCompany)
            {
                var companyId = perCompany.Key;
                // Auto-numbering counts as enabled for the company when its OrderAutoNumber
                // setting is not blank.
                var companyConfiguration = SpConfiguration.Value.GetCompanyConfiguration(companyId);
                var autoOrderNumberEnabled = !string.IsNullOrWhiteSpace(companyConfiguration.OrderAutoNumber);
                // These parameters must be loaded before LevelManagement is read further down.
                companyConfiguration.LoadParameters(CompanyConfigurationParameters.LevelManagement, CompanyConfigurationParameters.OrderApprovalEnabled);
                foreach (var order in perCompany.Value)
                {
                    var orderApprovalEnabled = SpConfiguration.Value.GetCompanyConfiguration(order.CompanyId).OrderApprovalEnabled;
                    var orderExisting = ordersExistingForId != null
                                            ? ordersExistingForId.FirstOrDefault(o => o.Id == order.Id)
                                            : null;

                    if (autoOrderNumberEnabled)
                    {
                        if (order.Id <= 0)
                        {
                            // A new order gets a generated number unless it comes from an import
                            // that already carries one: an import with Number "A-1" keeps "A-1", a
                            // non-import order is always renumbered.
                            if (!isImportProcess || string.IsNullOrWhiteSpace(order.Number))
                            {
                                order.Number = GetOrderAutoNumber(order.CompanyId, order.CreationDateTime);
                                if (string.IsNullOrWhiteSpace(order.Number))
                                    throw new LogicException(ErrorCode.AutoIdNotInitialized, message: "Order." + order.Number);
                            }
                            
                            // Approval status is only assigned here, for new orders under
                            // auto-numbering.
                            if (orderApprovalEnabled)
                            {
                                order.ApprovalStatus = OrderApprovalStatus.AwaitingApproval;
                            }
                            else
                            {
                                order.ApprovalStatus = OrderApprovalStatus.Approved;
                            }
                        } 
                        else {
                                // Updating an order requires that it was found by id, and its
                                // number must match the stored one.
                                if (orderExisting == null)
                                    throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.ModifyOrderDoesNotExist, string.Format("OrderId: {0}", order.Id));

                                if (order.Number != orderExisting.Number)
                                    throw new LogicException(ErrorCode.ImmutableValueChangePrevented, message: String.Format("Order number must not be updated. {0}Id: {1}", System.Environment.NewLine, order.Id));

                        }
                    }

                    else if (string.IsNullOrWhiteSpace(order.Number))
                            throw new LogicException(ErrorCode.SourceNullOrEmpty, message: "OrderNumber");

                    // The duplicate check runs for new orders or when the number differs from the
                    // stored one; an existing order with Id 5 keeping number "X" skips it, so it
                    // is never reported as a duplicate of itself.
                    if (order.Id <= 0 || order.Number != (orderExisting != null ? orderExisting.Number : null))
                    {
                        var orderExistingForNumber = ordersExistingForIdentifier != null ? ordersExistingForIdentifier.FirstOrDefault(o => o.Number == order.Number) : null;
                        if (orderExistingForNumber != null)
                            throw new LogicException(ErrorCode.IdentifierAlreadyExists, message: "Order.Number." + order.Number);
                    }

                    // The company of an existing order cannot change.
                    if (orderExisting != null)
                        if (order.CompanyId != orderExisting.CompanyId)
                            throw new LogicException(ErrorCode.ImmutableValueChangePrevented, message: String.Format("Order's company must not be updated. {0}Id: {1}", System.Environment.NewLine, order.Id));
                    // With approval enabled, changing the total amount of an existing order, for
                    // example from 100 to 120, sends it back to AwaitingApproval.
                    if (orderApprovalEnabled)
                    {
                        if (orderExisting != null)
                            if (order.TotalAmount != orderExisting.TotalAmount)
                                order.ApprovalStatus = OrderApprovalStatus.AwaitingApproval;
                    }

                    var levelManagement = companyConfiguration.LevelManagement;
                    // ProjectLevel keeps only the project and ContractLevel keeps only the
                    // contract; any other level leaves both values as they are.
                    if (levelManagement == StockLevelManagement.ProjectLevel)
                        order.ContractId = null;
                    else if (levelManagement == StockLevelManagement.ContractLevel)
                        order.ProjectId = null;

                    // Milliseconds are dropped from both dates; a null DeliveryDateTime stays
                    // null.
                    order.CreationDateTime = order.CreationDateTime.RemoveMs();
                    order.DeliveryDateTime = order.DeliveryDateTime?.RemoveMs();


                }
            }
        }

        public IOrderDto CreateOrder(IOrderDto orderDto, bool isImportProcess, byte[] transactionToken = null)
        {
            IOrderDto createdOrderDto = null;
            using (TransactionScope transactionScope = GetTransactionScope(transactionToken))
            {
                // When valuation is disabled the amount is cleared to null; when it is enabled a
                // missing amount becomes 0.
                orderDto.TotalAmount = (SpConfiguration.Value.GetCompanyConfiguration(orderDto.CompanyId).ValuationEnabled) ? orderDto.TotalAmount.GetValueOrDefault() : (double?)null;

                var orderToCreate = OrderMapper.ToPoco.OrderDto(orderDto);

                // The single order is wrapped in a list so that it passes through the same batch
                // checks as several orders would.
                PrepareOrder(new List<IOrder> { orderToCreate }, isImportProcess);
                var createdOrder = orderRepository.CreateOrder(orderToCreate);

                createdOrderDto = OrderMapper.ToDto.Order(createdOrder);

                // Export runs inside the scope, so an exception here skips Complete and the work
                // done inside the scope is not committed.
                InternalExportOrder(createdOrderDto);

                transactionScope.Complete();
            }

            // Reached only after Complete; any exception in the steps above propagates instead of
            // returning.
            return createdOrderDto;
        }
    }
}
