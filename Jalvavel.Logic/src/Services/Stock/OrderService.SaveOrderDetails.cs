/*
 * Saves the lines of one stock order inside a single transaction. Each incoming line first gets
 * its stock article resolved or created and its dimensions checked. When a stored line's key
 * values changed, its production-change flags and quantities are validated and its project
 * allocations are trimmed to fit. Weights and, when valuation is on, amounts are then filled in.
 * Nesting stock records linked to the order's project allocations are unlinked, resized, split or
 * queued for deletion. Finally the lines are written, the order header is recomputed, the nesting
 * changes are applied, and a validated order may be exported, all before the scope is completed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using ValvoNia.Base.Extensions;
using Jalvavel.Logic.Mappers.Stock;
using Jalvavel.Logic.Objects.Stock;
using ZalneBex.Enums;
using ZalneBex.Enums.Base;
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;
using System.Transactions;
using ValvoNia.Base.Enums;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Exceptions;
using Jalvavel.Logic.Objects.Nesting;
using ZalneBex.Base;
using ZalneBex.Enums.Nesting;

namespace Jalvavel.Logic.Services.Stock
{
    internal partial class OrderService : ServiceBase, IOrderService
    {
        /// <summary>
        /// Returns the written lines mapped back to DTOs, and mutates the incoming DTOs along the
        /// way (article ids, dimensions, status, project quantities, weight, pricing). With
        /// updateOnly true, rows go through UpdateOrderDetailsPOCO and stored lines missing from
        /// the input are not examined. With it false, the repository save for the order is used,
        /// and nesting stock linked to stored lines absent from the input is released.
        /// </summary>
        public OrderDetailDtoList SaveOrderDetails(int companyId, int ordId, OrderDetailDtoList orderDetailDtoList, bool updateOnly)
        {
            // A null list is rejected before any configuration is read or the transaction is
            // opened.
            if (orderDetailDtoList == null)
            {
                throw new ArgumentNullException("OrderDetailDtoList");
            }
            // This is declared outside the scope so the mapped result can be returned after the
            // scope has been disposed.
            OrderDetailDtoList odtl = null;
            bool valuationEnabled = SpConfiguration.Value.GetCompanyConfiguration(companyId).ValuationEnabled;
            SpConfiguration.Value.GetCompanyConfiguration(companyId).LoadParameters("EnsoApplyOrderPriceToOrderDetail", "FluATrackingEnabled");
            bool orderApprovalEnabled = SpConfiguration.Value.GetCompanyConfiguration(companyId).OrderApprovalEnabled;

            // All reads and writes below join this ambient transaction. If any exception leaves
            // the block before Complete, disposing the scope rolls everything back, including
            // nesting stock changes and the export call.
            using (TransactionScope ts = new TransactionScope())
            {
                // These are the stored lines of this order with their project allocations
                // expanded. They serve both to detect changed lines and to find the linked nesting
                // stock, and the code allows for this being null.
                var orderDetailsBase = GetOrderDetailByOrderIds(new HashSet<int>() { ordId }, OrderDetailExpandMode.Projects);

                // Unit ids that need a lookup are gathered here, so that all units are fetched in
                // one call after the loop.
                var unitReferences = new HashSet<int>();

                foreach (var orderDetailDto in orderDetailDtoList)
                {
                    #region * StockArticle

                    //  StockArticle
                    IStockArticleDto stockArticle = null;

                    // A nested article with no positive id that is not empty is looked up or
                    // created. For example, StockArticle.Id 0 with StockArticleId null, resolved
                    // to id 42, sets both ids to 42. Otherwise a line must carry a positive
                    // StockArticleId or StockArticle.Id, or it is rejected. An empty nested
                    // article without a StockArticleId therefore throws.
                    if (orderDetailDto.StockArticle != null && orderDetailDto.StockArticle.Id <= 0 && !orderDetailDto.StockArticle.IsEmpty())
                    {
                        stockArticle = stockManagementService.Value.GetOrCreateStockArticle(orderDetailDto.StockArticle, false);
                        if (stockArticle != null && (orderDetailDto.StockArticleId != stockArticle.Id))
                        {
                            orderDetailDto.StockArticle.Id = stockArticle.Id;
                            orderDetailDto.StockArticleId = stockArticle.Id;
                        }
                    }
                    else if ((orderDetailDto.StockArticleId ?? orderDetailDto.StockArticle?.Id ?? 0) <= 0)
                    {
                        throw new LogicException(ErrorCode.MandatoryPropertyMissing, null, "Le champ stockArticle ne peut pas être vide.");
                    }

                    // This single-entry lookup is handed to the dimension check. It stays empty
                    // when the line carries only StockArticleId and no nested article.
                    var stockArticlesDict = new Dictionary<int, IStockArticleDto>();

                    if (stockArticle != null)
                    {
                        stockArticlesDict.Add(stockArticle.Id, stockArticle);
                    }
                    else if (orderDetailDto.StockArticle != null)
                    {
                        stockArticlesDict.Add(orderDetailDto.StockArticle.Id, orderDetailDto.StockArticle);
                    }

                    // The check can return adjusted length and width, which are written back onto
                    // the line below. The third tuple value is discarded.
                    var (newLength, newWidth, _) = CheckStockArticleDimensionsPlateOffcutCoherence(
                        stockArticlesDict,
                        null,
                        orderDetailDto.StockArticleId ?? orderDetailDto.StockArticle?.Id ?? 0,
                        isMandatory: true,
                        orderDetailDto.Length,
                        orderDetailDto.Width,
                        false,
                        null,
                        null,
                        Resources.STR_OrderDetail,
                        checkDimensions: true
                    );

                    orderDetailDto.Length = newLength;
                    orderDetailDto.Width = newWidth;

                    #endregion

                    #region * OrderDetailDto

                    // An incoming line is matched to a stored line by Id. New lines find no match,
                    // so orderDetailUpdated stays false and the whole validation block is skipped
                    // for them.
                    var orderDetailDb = orderDetailsBase != null
                        ? orderDetailsBase.FirstOrDefault(d => d.Id == orderDetailDto.Id)
                        : null;

                    // Detect if some key values has changed (qty, price, contract...)
                    bool orderDetailUpdated = orderDetailDb != null
                        && (orderDetailDto.StockArticleId != orderDetailDb.StockArticleId
                        || orderDetailDto.Length != orderDetailDb.Length
                        || orderDetailDto.Width != orderDetailDb.Width
                        || orderDetailDto.Price != orderDetailDb.Price
                        || orderDetailDto.AdditionalCost != orderDetailDb.AdditionalCost
                        || orderDetailDto.UnitId != orderDetailDb.UnitId
                        || orderDetailDto.ContractId != orderDetailDb.ContractId
                        || orderDetailDto.ProjectId != orderDetailDb.ProjectId
                        || orderDetailDto.Quantity != orderDetailDb.Quantity);

                    // The validation below runs only for stored lines whose compared values differ
                    // from the incoming ones.
                    if (orderDetailUpdated)
                    {
                        if (orderDetailDb != null)
                        {
                            // Any delivered quantity on the stored line blocks every change to
                            // that line.
                            if (orderDetailDb.DeliveredQuantity > 0)
                            {
                                throw this.GetBusinessErrorLogicException(BusinessErrorMessageEnum.InvalidStatus, "Cette commande ne peut être modifiées car elle a déjà été livrée.");
                            }

                            // These flags record which production-change kinds appear among the
                            // incoming project allocations.
                            bool hasNew = false;
                            bool hasExisting = false;
                            bool hasDeleted = false;

                            // Only allocations that are not New count toward projectsQty, which is
                            // later compared with the still-open quantity.
                            double projectsQty = 0;

                            if (orderDetailDto.OrderDetailProjects?.Any() == true)
                            {
                                foreach (var odp in orderDetailDto.OrderDetailProjects)
                                {
                                    hasNew |= odp.ProductionChange == OrderDetailProjectProductionChange.New;
                                    hasExisting |= odp.ProductionChange == OrderDetailProjectProductionChange.Existing;
                                    hasDeleted |= odp.ProductionChange == OrderDetailProjectProductionChange.Deleted;

                                    if (odp.ProductionChange != OrderDetailProjectProductionChange.New)
                                    {
                                        projectsQty += odp.Quantity;
                                    }
                                }
                            }

                            // If the stored line had a production change but no incoming
                            // allocation is flagged, the line is reset to None. Otherwise the
                            // line's declared change kind must agree with the allocation flags.
                            if (orderDetailDb != null && orderDetailDb.ProductionChange != OrderDetailProductionChange.None && !hasNew && !hasExisting && !hasDeleted)
                            {
                                orderDetailDto.ProductionChange = OrderDetailProductionChange.None;
                            }
                            else
                            {
                                // A line declared as None must not carry any flagged allocation.
                                if (orderDetailDto.ProductionChange == OrderDetailProductionChange.None)
                                {
                                    if (hasNew || hasExisting || hasDeleted)
                                    {
                                        throw this.GetBusinessErrorLogicException(BusinessErrorMessageEnum.InvalidStatus,
                                            "Des changements de production ont été détectés mais aucune modification n'a été enregistrée");
                                    }
                                }

                                // Increase requires at least one New allocation and no Existing
                                // one.
                                if (orderDetailDto.ProductionChange == OrderDetailProductionChange.Increase)
                                {
                                    if (!hasNew || hasExisting)
                                    {
                                        throw this.GetBusinessErrorLogicException(BusinessErrorMessageEnum.InvalidStatus,
                                            "Des changements de production ont été détectés mais les changements de production ne correspondent pas au changements de status");
                                    }
                                }

                                // Decrease requires at least one Deleted allocation.
                                if (orderDetailDto.ProductionChange == OrderDetailProductionChange.Decrease)
                                {
                                    if (!hasDeleted)
                                    {
                                        throw this.GetBusinessErrorLogicException(BusinessErrorMessageEnum.InvalidStatus,
                                           "Des changements de production ont été détectés mais les changements de production ne correspondent pas au changements de status");
                                    }
                                }

                                // Partial allows New allocations only, with neither Existing nor
                                // Deleted ones.
                                if (orderDetailDto.ProductionChange == OrderDetailProductionChange.Partial)
                                {
                                    if (hasExisting || hasDeleted)
                                    {
                                        throw this.GetBusinessErrorLogicException(BusinessErrorMessageEnum.InvalidStatus,
                                            "Des changements de production ont été détectés mais les changements de production ne correspondent pas au changements de status");
                                    }
                                }
                            }

                            var deliveredQuantity = orderDetailDb != null ? orderDetailDb.DeliveredQuantity : 0;

                            // The ordered quantity may not drop below what has already been
                            // delivered.
                            if (orderDetailDto.Quantity < deliveredQuantity)
                            {
                                throw this.GetBusinessErrorLogicException(BusinessErrorMessageEnum.InvalidStatus,
                                    string.Format("{0} {1} ne peut pas être inférieur à la quantité livrée {2}",
                                           "Quantité commandée", orderDetailDto.Quantity, deliveredQuantity));
                            }

                            // When the open quantity is below projectsQty, the excess is taken
                            // from non-New allocations, highest Id first. Example: Quantity 9,
                            // nothing delivered, allocations id 7 qty 2, id 5 qty 4, id 3 qty 6
                            // give diff 3. Id 7 drops to 0 leaving diff 1, then id 5 drops to 3
                            // and the loop stops.
                            if (orderDetailDto.Quantity - deliveredQuantity < projectsQty)
                            {
                                var diff = projectsQty - (orderDetailDto.Quantity - deliveredQuantity);

                                if (orderDetailDto.OrderDetailProjects != null)
                                {
                                    foreach (var odp in orderDetailDto.OrderDetailProjects.OrderByDescending(odp => odp.Id))
                                    {
                                        if (odp.ProductionChange != OrderDetailProjectProductionChange.New)
                                        {
                                            if (odp.Quantity < diff)
                                            {
                                                diff = diff - odp.Quantity;
                                                odp.Quantity = 0;
                                            }
                                            else
                                            {
                                                odp.Quantity -= diff;
                                                break;
                                            }
                                        }
                                    }
                                }

                                // Allocations left at zero or below are dropped, including any New
                                // ones that arrived with such a quantity. This list is reached
                                // only when projectsQty is positive, which needs a non-empty
                                // allocation list.
                                orderDetailDto.OrderDetailProjects.RemoveAll(odp => odp.Quantity <= 0);
                            }

                            // A changed line whose quantity equals the delivered quantity is
                            // marked Finished. For example, a line reduced to quantity 0 with
                            // nothing delivered is marked Finished.
                            if (orderDetailDto.Quantity == deliveredQuantity)
                            {
                                orderDetailDto.Status = OrderDetailStatus.Finished;
                            }
                        }
                    }

                    if (valuationEnabled)
                    {
                        // Under valuation, a line with a positive unit id, no amount and a
                        // non-empty Unit has its unit queued for lookup, so its amount can be
                        // computed later.
                        if (orderDetailDto.UnitId > 0 && orderDetailDto.Amount.GetValueOrDefault() == 0 && !orderDetailDto.Unit.IsEmpty())
                        {
                            unitReferences.Add(orderDetailDto.UnitId.Value);
                        }
                    }

                    #endregion
                }

                // Weight lookup DTOs are built from every line and passed to the unitary-weight
                // call below. The second loop reads each line's unitary weight back from this same
                // list.
                var productArticleWeightDto = StockArticleWeightMapper.ToDto.OrderDetailDtoList(orderDetailDtoList?.ToList<IOrderDetailDto>());
                stockManagementService.Value.GetStockArticlesUnitaryWeight(productArticleWeightDto);

                // The upsert list holds nesting stock records to save, the delete set holds record
                // ids to remove, and the update set holds nesting ids whose change type must be
                // refreshed. The sets drop duplicates.
                var neststkUpsertList = new List<INeststk>();

                var neststkDeleteList = new HashSet<int>();
                var neststkUpdateList = new HashSet<int>();
                // This collects the ids of every stored project allocation. Nesting stock is
                // linked to an allocation through its OriginId.
                var orderDetailprojectIdList = new HashSet<int>();

                if (orderDetailsBase != null && orderDetailsBase.Any())
                {
                    foreach (var orderDetailBase in orderDetailsBase)
                    {
                        if (orderDetailBase.OrderDetailProjects != null && orderDetailBase.OrderDetailProjects.Any())
                        {
                            orderDetailprojectIdList.UnionWith(orderDetailBase.OrderDetailProjects.Select(odp => odp.Id));
                        }
                    }
                }

                Dictionary<int, IUnitDto> units = new Dictionary<int, IUnitDto>();

                if (unitReferences.Any())
                {
                    // Units are fetched in one call and keyed by id. The dictionary stays empty
                    // when valuation is off or no line qualified.
                    units = baseInfoService.Value.GetUnitByIds(unitReferences);
                }

                // These are client nesting stock records whose origin is one of the stored
                // allocation ids.
                var neststkList = nestingStockService.Value.GetNeststkByCleImpIdsPOCO(StockType.Client, orderDetailprojectIdList, true);

                foreach (var orderDetailDto in orderDetailDtoList)
                {
                    // Weight is only computed when it is missing or zero, as quantity times
                    // unitary weight. For example, 4 × 2.5 gives 10.
                    if (orderDetailDto.Weight == null || orderDetailDto.Weight == 0)
                    {
                        var stockArticles = StockArticleWeightMapper.ToDto.GetStockArticleWeightDto(productArticleWeightDto, orderDetailDto);
                        orderDetailDto.Weight = orderDetailDto.Quantity * stockArticles.UnitaryWeight;
                    }

                    // With valuation off, all pricing fields are cleared before the save, so no
                    // valuation data is stored.
                    if (!valuationEnabled)
                    {
                        orderDetailDto.Price = null;
                        orderDetailDto.Unit = null;
                        orderDetailDto.UnitId = null;
                        orderDetailDto.AdditionalCost = null;
                        orderDetailDto.Amount = null;
                    }
                    else
                    {
                        // Only a null or zero amount is recomputed, so a non-zero supplied amount
                        // is kept. The amount comes from quantity, unit category and coefficient,
                        // price, dimensions and weight, plus AdditionalCost, which counts as 0
                        // when null.
                        if (orderDetailDto.Amount.GetValueOrDefault() == 0)
                        {
                            if (orderDetailDto.UnitId > 0 && !orderDetailDto.Unit.IsEmpty())
                            {
                                if (units.TryGetValue(orderDetailDto.UnitId.Value, out IUnitDto unitDto))
                                {
                                    // The looked-up unit replaces the line's unit so that its
                                    // category and coefficient feed the amount calculation.
                                    orderDetailDto.Unit = unitDto as UnitDto;
                                }
                            }
 
                            orderDetailDto.Amount = HelperStock.GetStockArticleAmount(orderDetailDto.Quantity, orderDetailDto.Unit?.Category, orderDetailDto.Unit?.Coefficient,
                                orderDetailDto.Price, orderDetailDto.Length, orderDetailDto.Width, orderDetailDto.Weight) + orderDetailDto.AdditionalCost.GetValueOrDefault();
                        }
                    }

                    // Nesting reconciliation applies only to stored lines. New lines have no
                    // allocations that nesting stock could already be linked to.
                    if (orderDetailDto.Id > 0)
                    {
                        var odbCurrent = orderDetailsBase.FirstOrDefault(d => d.Id == orderDetailDto.Id);

                        if (odbCurrent != null)
                        {
                            if (odbCurrent.OrderDetailProjects != null && odbCurrent.OrderDetailProjects.Any())
                            {
                                foreach (var odpCurrent in odbCurrent.OrderDetailProjects)
                                {
                                    var neststkCurrent = neststkList?.FirstOrDefault(n => n.OriginId.ToInt32(0) == odpCurrent.Id);

                                    if (neststkCurrent != null)
                                    {
                                        var odpNew = orderDetailDto.OrderDetailProjects?.FirstOrDefault(d => d.Id == odpCurrent.Id);

                                        // When an allocation is gone from the incoming line, its
                                        // record is released. An AllProduction record with a bars
                                        // quantity becomes an unlinked PercentProduction record
                                        // holding that bars quantity. An AllProduction record
                                        // without bars is deleted. Any other record is simply
                                        // unlinked and switched to PercentProduction. In every
                                        // case its nesting id is queued for a change-type refresh.
                                        if (odpNew == null)
                                        {
                                            if (neststkCurrent.LockFlag == NestingStockLock.AllProduction)
                                            {
                                                if (neststkCurrent.BarsQuantity != null && neststkCurrent.BarsQuantity != 0)
                                                {
                                                    neststkCurrent.LockFlag = NestingStockLock.PercentProduction;
                                                    neststkCurrent.OriginId = null;
                                                    neststkCurrent.Quantity = neststkCurrent.BarsQuantity;

                                                    neststkUpsertList.Add(neststkCurrent);
                                                }
                                                else
                                                {
                                                    neststkDeleteList.Add(neststkCurrent.Id);
                                                }
                                            }
                                            else
                                            {
                                                neststkCurrent.LockFlag = NestingStockLock.PercentProduction;
                                                neststkCurrent.OriginId = null;

                                                neststkUpsertList.Add(neststkCurrent);
                                            }

                                            neststkUpdateList.Add(neststkCurrent.NestingId);
                                        }
                                        else if (neststkCurrent.Length != orderDetailDto.Length ||
                                            neststkCurrent.Width != orderDetailDto.Width ||
                                            neststkCurrent.Quantity != odpNew.Quantity)
                                        {
                                            // The allocation is kept, but the record's length,
                                            // width or quantity no longer matches the line.
                                            if (neststkCurrent.LockFlag == NestingStockLock.AllProduction)
                                            {
                                                // Without a bars quantity, the AllProduction record
                                                // is resized in place and keeps its link.
                                                if (neststkCurrent.BarsQuantity == null || neststkCurrent.BarsQuantity == 0)
                                                {
                                                    neststkCurrent.Length = orderDetailDto.Length;
                                                    neststkCurrent.Width = orderDetailDto.Width;
                                                    neststkCurrent.Quantity = odpNew.Quantity.ToInt32(0);

                                                    neststkUpsertList.Add(neststkCurrent);
                                                }
                                                else
                                                {
                                                    // With a bars quantity, the existing record keeps
                                                    // the bars part unlinked, and a clone with Id 0 is
                                                    // saved as a new linked record. For example, bars 5
                                                    // and a new allocation of 8 give an unlinked record
                                                    // of 5 plus a new linked record of 8.
                                                    neststkCurrent.LockFlag = NestingStockLock.PercentProduction;
                                                    neststkCurrent.OriginId = null;
                                                    neststkCurrent.Quantity = neststkCurrent.BarsQuantity;

                                                    var neststkNew = neststkCurrent.Clone() as INeststk;
                                                    neststkNew.LockFlag = NestingStockLock.AllProduction;
                                                    neststkNew.Id = 0;
                                                    neststkNew.OriginId = odpCurrent.Id.ToString();
                                                    neststkNew.StockType = StockType.Client;
                                                    neststkNew.Length = orderDetailDto.Length;
                                                    neststkNew.Width = orderDetailDto.Width;
                                                    neststkNew.Quantity = odpNew.Quantity.ToInt32(0);

                                                    neststkUpsertList.Add(neststkCurrent);
                                                    neststkUpsertList.Add(neststkNew);
                                                }
                                            }
                                            else
                                            {
                                                // A record that is not AllProduction is unlinked and
                                                // keeps its quantity. A clone with Id 0 becomes a
                                                // new AllProduction record linked to the allocation,
                                                // with the new size and quantity.
                                                neststkCurrent.LockFlag = NestingStockLock.PercentProduction;
                                                neststkCurrent.OriginId = null;

                                                var neststk = neststkCurrent.Clone() as INeststk;
                                                neststk.Length = orderDetailDto.Length;
                                                neststk.Width = orderDetailDto.Width;
                                                neststk.LockFlag = NestingStockLock.AllProduction;
                                                neststk.OriginId = odpCurrent.Id.ToString();
                                                neststk.Id = 0;
                                                neststk.StockType = StockType.Client;
                                                neststk.Quantity = odpNew.Quantity.ToInt32(0);

                                                neststkUpsertList.Add(neststkCurrent);
                                                neststkUpsertList.Add(neststk);
                                            }

                                            neststkUpdateList.Add(neststkCurrent.NestingId);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Only the full save releases nesting stock for stored lines missing from the
                // input. The rules are the same as for a removed allocation above.
                if (!updateOnly)
                {
                    if (orderDetailsBase != null)
                    {
                        if (orderDetailsBase.Any())
                        {
                            foreach (var odtCurrent in orderDetailsBase)
                            {
                                // Lines present in the input were already reconciled in the
                                // previous loop.
                                if (orderDetailDtoList.Any(d => d.Id == odtCurrent.Id))
                                {
                                    continue;
                                }

                                if (odtCurrent.OrderDetailProjects != null && odtCurrent.OrderDetailProjects.Any())
                                {
                                    foreach (var odpCurrent in odtCurrent.OrderDetailProjects)
                                    {
                                        var neststkCurrent = neststkList?.FirstOrDefault(n => n.OriginId.ToInt32(0) == odpCurrent.Id);

                                        if (neststkCurrent != null)
                                        {
                                            if (neststkCurrent.LockFlag == NestingStockLock.AllProduction)
                                            {
                                                if (neststkCurrent.BarsQuantity != null && neststkCurrent.BarsQuantity != 0)
                                                {
                                                    neststkCurrent.LockFlag = NestingStockLock.PercentProduction;
                                                    neststkCurrent.OriginId = null;
                                                    neststkCurrent.Quantity = neststkCurrent.BarsQuantity;

                                                    neststkUpsertList.Add(neststkCurrent);
                                                }
                                                else
                                                {
                                                    neststkDeleteList.Add(neststkCurrent.Id);
                                                }
                                            }
                                            else
                                            {
                                                neststkCurrent.LockFlag = NestingStockLock.PercentProduction;
                                                neststkCurrent.OriginId = null;

                                                neststkUpsertList.Add(neststkCurrent);
                                            }

                                            neststkUpdateList.Add(neststkCurrent.NestingId);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Mapping happens after every DTO change, so trimmed quantities, statuses, weights
                // and amounts are the ones written.
                var orderDetails = OrderMapper.ToPoco.OrderDetailDtoList(orderDetailDtoList);

                if (updateOnly)
                {
                    UpdateOrderDetailsPOCO(orderDetails.ToList());
                }
                else
                {
                    // The repository result replaces orderDetails, so the returned DTOs reflect
                    // what the full save produced.
                    orderDetails = orderRepository.SaveOrderDetails(ordId, orderDetails);
                }

                // The order header is recomputed from its details only after the lines have been
                // written.
                UpdateOrderFromDetails(new HashSet<int>() { ordId}, valuationEnabled , orderApprovalEnabled);

                // The written lines are mapped back, and this is the value returned after the
                // scope ends.
                odtl = OrderMapper.ToDto.OrderDetailList((IOrderDetailList)orderDetails);

                // Queued deletions are applied before the upserts, and the change-type refresh
                // runs after both.
                if (neststkDeleteList.Any())
                {
                    nestingStockService.Value.DeleteNestingStockByIds(neststkDeleteList);
                }

                // The change type is refreshed whenever a nesting was recorded, including runs
                // that only delete.
                if (neststkUpsertList.Any())
                {
                    nestingStockService.Value.SaveNestingStockListPOCO(neststkUpsertList);
                }

                if (neststkUpdateList.Any())
                {
                    nestingStockService.Value.SetNestingsStockChangeTypeFromNeststk(neststkUpdateList);
                }

                // The order is reloaded after the header update so that its current status decides
                // whether to export.
                var order = GetOrderById(ordId);

                if (order != null && order.Status == OrderStatusValue.Validated)
                {
                    if (IsPniIntegrationEnabled(order.CompanyId))
                    {
                        // For a validated order with the integration enabled, the order is loaded
                        // again with detail projects and deliveries and then exported. If the
                        // export throws, the whole save is rolled back.
                        order = GetOrderById(order.Id, OrderExpandMode.OrderDetailsWithProjects | OrderExpandMode.Deliveries);
                        exportDataService.Value.ExportOrder(GetExportParamDto(order.CompanyId), order);
                    }
                }

                // Marking the scope complete lets the end of the using block commit every write
                // made above.
                ts.Complete();
            }

            return odtl;
        }
    }
}
