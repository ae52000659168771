/*
 * Creates a stock delivery against an open order in one transaction. It validates the incoming
 * lines, fills in missing weights and creates unknown stock articles, then persists the delivery,
 * its trackings, input stock movements and project bookings. Before persisting, it reconciles the
 * order's ODP quantities and nesting stock records with what remains to deliver. Afterwards it
 * adjusts them again from the created bookings and from order details that became fully delivered.
 * Direct-output lines also get output movements, linked to their input movements through negative
 * insert keys that are resolved after creation. The collected changes are saved in a fixed
 * sequence, the order is reloaded, and the result DTO is optionally exported before the scope
 * completes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Logic.Mappers.Nesting;
using Jalvavel.Logic.Mappers.Stock;
using Jalvavel.Logic.Objects.Exceptions;
using Jalvavel.Logic.Objects.Fabjob;
using Jalvavel.Logic.Objects.Nesting;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Services.Fabjob;
using Jalvavel.Logic.Services.Nesting;
using Jalvavel.Logic.Services.Stock;
using ZalneBex;
using ZalneBex.Enums;
using ZalneBex.Enums.Nesting;
using ZalneBex.Enums.Stock;
using ZalneBex.Base;
using ZalneBex.Enums.Base;
using ZalneBex.Fabjob;
using ZalneBex.Nesting;
using ZalneBex.Stock;

namespace Jalvavel.Logic.Services.Stock
{
    internal partial class DeliveryService : ServiceBase, IDeliveryService
    {
        #region IDeliveryService Members

        /// <summary>
        /// Create a delivery with all subentities using POCO then return an object DeliveryDto (with identifiers).
        /// </summary>
        /// <returns>A DeliveryDto (with identifiers)</returns>
        public IDeliveryDto CreateDelivery(
            IDeliveryDto deliveryDto,
            bool isImportProcess,
            OrderExpandMode? orderExpandMode = null,
            OrderDetailExpandMode? orderDetailExpandMode = null,
            byte[] transactionToken = null,
            bool canCloseOrder = true)
        {
            // Rejects a delivery whose Details collection is null or has no line with a positive
            // Quantity. The null-conditional yields null for a null collection and the coalesce
            // turns that into true, so both cases throw before any configuration or database read.
            if (!deliveryDto.Details?.Any(det => det.Quantity > 0) ?? true)
            {
                throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.DeliveryWithNoDetail, $"La livraison que vous essayez de créer ne contient aucun article à mouvementer");
            }

            // Valuation settings come from the configuration of the delivery's company. When
            // valuation is enabled, every moving line must carry a positive Price and Amount, and
            // the valuation type later decides how input movement prices are computed.
            bool valuationEnabled = SpConfiguration.Value.GetCompanyConfiguration(deliveryDto.CompanyId).ValuationEnabled;
            StockValuationType valuationType = SpConfiguration.Value.GetCompanyConfiguration(deliveryDto.CompanyId).ValuationType;

            if (deliveryDto.Details?.Count > 0)
            {
                // A line may reference an order detail only if that detail belongs to the
                // delivery's own order. The first mismatching line found aborts, with both order
                // ids in the message.
                var res = deliveryDto.Details.FirstOrDefault(det => ((det.OrderDetail != null && det.OrderDetail.OrderId != deliveryDto.OrderId)));
                if (res != null)
                {
                    throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.DeliveryOrderDetailIsNotLinkedToGivenOrder, string.Format(GlobalRes.ExceptionDeliveryOrderDetailIsNotLinkedToGivenOrder, res.OrderDetail.OrderId, deliveryDto.OrderId));
                }

                // detailNumber is the zero-based position of the line in Details. It is
                // incremented for every line, including skipped ones, so error messages point at
                // the line's index in the caller's list.
                int detailNumber = 0;
                foreach (var det in deliveryDto.Details)
                {
                    // Lines without an order detail must move a positive quantity. Lines tied to
                    // an order detail with a zero or negative quantity are tolerated and simply
                    // skip the checks below.
                    if (det.OrderDetail == null && det.Quantity <= 0)
                    {
                        throw new LogicException(ErrorCode.InvalidKeyOrDimension, null, string.Format(GlobalRes.ExceptionDeliveryDetailBase, GlobalRes.ExceptionDeliveryDetailName, detailNumber, GlobalRes.ExceptionDeliveryQuantityName));
                    }

                    // Only lines that actually move stock are validated and get a computed weight.
                    if (det.Quantity > 0)
                    {
                        if (det.OrderDetail == null)
                        {
                            // Required width and length by profile?
                            if (det.StockArticle.ProfileId.GetValueOrDefault() > 0)
                            {
                                // A free line (no order detail) on an article with a profile needs
                                // a positive length, and plate-category profiles also need a
                                // positive width. Lines with an order detail are not checked here,
                                // and their zero dimensions are taken from the order detail when
                                // the weight is computed.
                                if (det.Length <= 0)
                                {
                                    throw new LogicException(ErrorCode.InvalidKeyOrDimension, null, string.Format(GlobalRes.ExceptionDeliveryDetailBase, GlobalRes.ExceptionDeliveryDetailName, detailNumber, GlobalRes.ExceptionDeliveryLenghtName));
                                }
                                if (det.StockArticle.Profile?.Category.IsPlate() == true && det.Width <= 0)
                                {
                                    throw new LogicException(ErrorCode.InvalidKeyOrDimension, null, string.Format(GlobalRes.ExceptionDeliveryDetailBase, GlobalRes.ExceptionDeliveryDetailName, detailNumber, GlobalRes.ExceptionDeliveryWidhtName));
                                }
                            }
                        }
                        // With valuation enabled, a null price counts as zero, so a missing Price
                        // or Amount fails the same way as a non-positive one.
                        if (valuationEnabled && ((det.Price ?? 0) <= 0))
                        {
                            throw new LogicException(ErrorCode.InvalidKeyOrDimension, null, string.Format(GlobalRes.ExceptionDeliveryDetailBase, GlobalRes.ExceptionDeliveryDetailName, detailNumber, GlobalRes.ExceptionDeliveryPriceName));
                        }

                        if (valuationEnabled && ((det.Amount ?? 0) <= 0))
                        {
                            throw new LogicException(ErrorCode.InvalidKeyOrDimension, null, string.Format(GlobalRes.ExceptionDeliveryDetailBase, GlobalRes.ExceptionDeliveryDetailName, detailNumber, GlobalRes.ExceptionDeliveryAmountName));
                        }

                        // Is Weight provided ? If not, perform a calculation
                        if (!(det.Weight > 0))
                        {
                            // A null Weight also reaches this branch, because a comparison with
                            // null is false. A zero length or width is replaced by the order
                            // detail's positive value, while a negative value is kept. Example:
                            // Length 0, Width 1500 and an order detail Length of 6000 give a
                            // weight computed for 6000 by 1500.
                            double length = det.Length;
                            double width = det.Width;

                            if ((length == 0 || width == 0)
                                    && det.OrderDetail != null)
                            {
                                if (length == 0
                                    && det.OrderDetail.Length > 0)
                                {
                                    length = det.OrderDetail.Length;
                                }

                                if (width == 0
                                    && det.OrderDetail.Width > 0)
                                {
                                    width = det.OrderDetail.Width;
                                }
                            }

                            // The helper's result for these dimensions is scaled by the line
                            // Quantity. A result that is still not positive (zero, negative or
                            // null) aborts the delivery with a weight-calculation error for this
                            // line.
                            det.Weight = det.Quantity * HelperStock.GetStockArticleWeight(
                                det.StockArticle,
                                length,
                                width);
                            if (!(det.Weight > 0))
                            {
                                throw new LogicException(ErrorCode.InvalidKeyOrDimension, null, string.Format(GlobalRes.ExceptionDeliveryDetailBase, GlobalRes.ExceptionDeliveryDetailName, detailNumber, GlobalRes.ExceptionDeliveryWeightCalculation));
                            }
                        }
                    }
                    detailNumber++;
                }
            }

            // These two lists stay null unless output movements are created while the Pni
            // integration is enabled. They carry data from inside the stock movement step to the
            // export at the end.
            List<IStockMovementDto> untrackedStockMovements = null;
            List<IStockMovementProjectsCreation> createdStockMovementProjects = null;
            int companyId = deliveryDto.CompanyId;
            Boolean isPniIntegrationEnabled = IsPniIntegrationEnabled(companyId);

            // fdelivery keeps a reference to the caller's DTO. Later steps read CompanyId, OrderId
            // and DirectOutputProject from it rather than from the mapped POCO.
            IDeliveryDto fdelivery = deliveryDto;
            // All writes below share this scope, which is completed only as the last step before
            // returning. Any exception thrown on the way, including one from the unguarded
            // delivery export, leaves it uncompleted, and disposing an uncompleted
            // TransactionScope rolls the transaction back.
            using (TransactionScope scope = GetTransactionScope(transactionToken))
            {
                // From here on the method works on the mapped POCO graph, and the returned result
                // is mapped back from it.
                IDelivery delivery = DeliveryMapper.ToPoco.DeliveryDto(deliveryDto);

                // Stock articles with a non-positive Id are not stored yet. Each is fetched or
                // created through the stock management service; when the returned Id differs, the
                // line's article, its Id and StockArticleId are all replaced with the stored one.
                // If the service returns null, the line keeps its unsaved article.
                if (delivery.Details.Any(det => det.StockArticle != null && det.StockArticle.Id <= 0))
                {
                    foreach (var det in delivery.Details
                        .Where(det => det.StockArticle != null && det.StockArticle.Id <= 0))
                    {
                        var stockArticle = stockManagementService.Value
                                // Do not fill tracking in stock article on delivery - Will depend on munber_tracking
                                .GetOrCreateStockArticle(StockArticleMapper.ToDto.StockArticle(det.StockArticle), true);

                        if (stockArticle != null
                            && det.StockArticleId != stockArticle.Id)
                        {
                            det.StockArticle.Id = stockArticle.Id;
                            det.StockArticleId = stockArticle.Id;
                            det.StockArticle = StockArticleMapper.ToPoco.StockArticleDto(stockArticle);
                        }
                    }
                }

                // Get Order
                IOrder order = OrderMapper.ToPoco.OrderDto(orderService.Value.GetOrderById(
                    delivery.OrderId,
                    orderExpandMode.GetValueOrDefault(),
                    orderDetailExpandMode.GetValueOrDefault(),
                    trackingExpandMode: TrackingExpandMode.None,
                    certificateExpandMode: CertificateExpandMode.None,
                    deliveryExpandMode: DeliveryExpandMode.Basic,
                    deliveryDetailExpandMode: DeliveryDetailExpandMode.Basic,
                    stockArticleExpandMode: StockArticleExpandMode.None,
                    productExpandMode: ProductExpandMode.None));

                // The order is read with the caller's expand modes, or their defaults when null,
                // and it must be in process. When order approval is enabled in the company
                // configuration, it must also be validated. Both failures use the
                // OrderNotInProccess business error with different message endings.
                if (order.Status != OrderStatusValue.InProcess)
                {
                    // On doit throw si la commande n'est pas en cours
                    throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.OrderNotInProccess,
                        GlobalRes.ExceptionOperationOnNonOpenedOrder1 + order.Number + GlobalRes.ExceptionOperationOnNonOpenedOrder2);
                }

                //Validate order approval before creating delivery or in case if client is validated or not needed
                if (SpConfiguration.Value.GetCompanyConfiguration(fdelivery.CompanyId).OrderApprovalEnabled
                    && !(order.ApprovalStatus == OrderApprovalStatus.Validated))
                {
                    // On doit throw si la commande n'est pas validé
                    throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.OrderNotInProccess,
                        GlobalRes.ExceptionOperationOnNonOpenedOrder1 + order.Number + GlobalRes.ExceptionOperationOnNonValidatedOrder2);
                }

                // Get order detail
                var exisitingOrderDetails = orderService.Value.GetOrderDetailByOrderIds(
                    new HashSet<int> { delivery.OrderId },
                    OrderDetailExpandMode.DeliveredQuantity,
                    TrackingExpandMode.None,
                    CertificateExpandMode.None,
                    DeliveryExpandMode.None,
                    DeliveryDetailExpandMode.None,
                    StockArticleExpandMode.None,
                    ProductExpandMode.None);

                // The order details loaded just above have DeliveredQuantity expanded, which the
                // remaining-quantity and full-delivery checks rely on. Here all ODPs of the order
                // are loaded; the reconciliation below mutates them in place before they are saved
                // or deleted.
                var allExisitingODPs = orderService.Value.GetOrderDetailProjectsByOrderIds(new HashSet<int> { delivery.OrderId });

                List<INeststk> exisitingNestingStocks = null;
                if (allExisitingODPs != null
                    && allExisitingODPs.Any())
                {
                    // Nesting stock records of type In_Order are loaded for the ODP ids only when
                    // the order has ODPs. Otherwise the list stays null and every lookup into it
                    // yields null.
                    exisitingNestingStocks = nestingStockService.Value.GetNeststkByCleImpIdsPOCO(StockType.In_Order, allExisitingODPs.Select(x => x.Id).ToHashSet(), true);
                }

                // These accumulators collect every change found while processing lines and
                // bookings. Nothing in them is written until the save sequence after the nesting
                // stock section, so persistence follows that fixed order whatever order the
                // changes were found in.
                List < INeststk > updatedNestingStocksWithoutTracking = new List<INeststk>();
                List<IOrderDetailProjectDto> updatedODPs = new List<IOrderDetailProjectDto>();
                List<IOrderDetail> updatedOrderDetails = new List<IOrderDetail>();

                // The id sets ignore duplicates. orderIds feeds the order recalculation and
                // odpIdsToDelete the ODP deletion. neststkIdsToSetRunning and
                // odpsNestingIdsToDelete both hold NestingId values for change-type updates.
                // nestingStockIdToUpdateQtyToZero holds nesting stock Ids to delete,
                // deliveryOrderDetailFullyDeliveredIds holds order details to close, and
                // fabjobNestingIds holds nestings whose fabjob is needed.
                HashSet<int> orderIds = new HashSet<int>();
                HashSet<int> odpIdsToDelete = new HashSet<int>();
                HashSet<int> neststkIdsToSetRunning = new HashSet<int>();
                HashSet<int> odpsNestingIdsToDelete = new HashSet<int>();
                HashSet<int> nestingStockIdToUpdateQtyToZero = new HashSet<int>();
                HashSet<int> deliveryOrderDetailFullyDeliveredIds = new HashSet<int>();
                HashSet<int> fabjobNestingIds = new HashSet<int>();

                // Get current order detail list
                var currentOrderDetailDeliveries = GetDeliveryDetailByOrderId(delivery.OrderId) ?? new List<IDeliveryDetailDto>();

                // Managed currently created delivery lines
                foreach (var deliveryDetail in delivery.Details.Where(det => det.Quantity > 0 && det.OrderDetailId > 0).OrderBy(x => x.OrderDetail.OrderNumber))
                {
                    // Only lines with a positive quantity and a positive order detail id are
                    // processed, in the order of their order detail's OrderNumber. Because the id
                    // is positive, a missing existing order detail always raises the not-linked
                    // error below, so exisitingOrderDetail is non-null after these checks.
                    IOrderDetailDto exisitingOrderDetail = exisitingOrderDetails == null
                        ? null
                        : exisitingOrderDetails.FirstOrDefault(od => od.Id == deliveryDetail.OrderDetailId);

                    // Check that supplied order detail id is linked to the order
                    if ((deliveryDetail.OrderDetailId ?? 0) > 0)
                    {
                        if (exisitingOrderDetail == null)
                        {
                            // An order detail id that is not among the order's loaded details is
                            // reported as not linked to the delivery's order.
                            throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.DeliveryOrderDetailIsNotLinkedToGivenOrder,
                                string.Format(GlobalRes.ExceptionDeliveryOrderDetailIsNotLinkedToGivenOrder, deliveryDetail.OrderDetailId, fdelivery.OrderId));
                        }

                        // Check that order detail is open
                        if (exisitingOrderDetail.Status == OrderDetailStatus.Close)
                        {
                            // A closed order detail accepts no further delivery, even when its
                            // order is still in process.
                            throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.OrderNotInProccess,
                                string.Format(GlobalRes.ExceptionOrderDetailNumberIsClosed, deliveryDetail.OrderDetailId));
                        }
                    }

                    // Each line gets the next number within its order detail. Stored lines
                    // numbered 1 and 2 give 3, and a second line for the same detail in this
                    // delivery then gets 4, because the entry added below is counted. With no
                    // previous line the number is 1.
                    int deliveryDetailOrderNumber = 1;

                    if (currentOrderDetailDeliveries.Any())
                    {
                        var deliveryDetails = currentOrderDetailDeliveries
                            .Where(x => x.OrderDetailId == deliveryDetail.OrderDetailId);

                        if (deliveryDetails.Any())
                        {
                            deliveryDetailOrderNumber = deliveryDetails
                                .Max(det => det.DeliveryDetailOrderNumber) + 1;
                        }
                    }

                    deliveryDetail.DeliveryDetailOrderNumber = deliveryDetailOrderNumber;

                    currentOrderDetailDeliveries.Add(new ZalneBex.Stock.DeliveryDetailDto
                    {
                        OrderDetailId = deliveryDetail.OrderDetailId,
                        DeliveryDetailOrderNumber = deliveryDetailOrderNumber
                    });

                    // Update delivery number in exisiting order details
                    double deliveryQuantity = deliveryDetail.Quantity;
                    // The line counts as fully delivered once the previous and current quantities
                    // together reach the ordered quantity. Example: ordered 10, already delivered
                    // 7, now 3 gives 10, and the order detail is queued for closure.
                    double deliveredQuantity = exisitingOrderDetail?.DeliveredQuantity ?? 0;
                    double newDeliveredQuantity = deliveredQuantity + deliveryQuantity;
                    double orderDetailQuantity = exisitingOrderDetail?.Quantity ?? 0;

                    // La commande était considérée clôturée car les quantités 
                    // des projets contenaient des décimales "parasites" et la quantité
                    // livrée était comparée de manière strictement égale (par rapport à 
                    // la quantité de la ligne de commande).
                    if (newDeliveredQuantity >= orderDetailQuantity)
                    {
                        deliveryOrderDetailFullyDeliveredIds.Add(deliveryDetail.OrderDetail.Id);
                    }

                    // Updeate order detail projects quantity
                    if (deliveryDetail.Quantity > 0)
                    {
                        // quantityToMove is the amount still to spread over ODPs, and only the
                        // direct-output branch consumes it.
                        double quantityToMove = deliveryDetail.Quantity;

                        // For a stocked (non direct output) line, any projects supplied by the
                        // caller are discarded. Project attribution then comes only from the order
                        // detail or order fallback further down.
                        if (!deliveryDetail.IsDirectOutput)
                        {
                            deliveryDetail.DeliveryDetailProjects = null;

                            // Dans ce cas, on vérifie que le reste à livrer avec ce stockArticles est cohérente avec 
                            // les quantités projets restantes.
                            // Exemple avec 100 barres uniquement sur le projet 42 pour 110 à livrer sur tous les projets 
                            // (42 + default). Il a fallu supprimer l'affectation projet pour 10 barres pour que les quantités
                            // deviennent cohérentes.
                            if (exisitingOrderDetail != null)
                            {
                                // The amount left to deliver after this line is the ordered
                                // quantity minus the delivered quantity minus this line's
                                // quantity. If the order detail's ODPs still reserve more than
                                // that, the surplus is removed from them, starting with the
                                // highest NestingNumber.
                                double exisitingOrderDetailLeftToDeliver = exisitingOrderDetail.Quantity
                                                                            - exisitingOrderDetail.DeliveredQuantity
                                                                            - deliveryDetail.Quantity;

                                double odpTotalQuantity = allExisitingODPs == null
                                    ? 0
                                    : allExisitingODPs
                                        .Where(e => e.OrderDetailId == exisitingOrderDetail.Id)
                                        .Sum(odp => odp.Quantity);

                                // Check if quantities are consistent and remove order detail suppliers if not (diff due to conversion)
                                if (exisitingOrderDetailLeftToDeliver < odpTotalQuantity)
                                {
                                    // odpDiff is the surplus still to remove and can exceed every
                                    // ODP when the line overdelivers. Example: ordered 10,
                                    // delivered 8, delivering 5 leaves -3; an ODP total of 4 gives
                                    // a surplus of 7, so the ODP of 4 is deleted and 3 remain
                                    // unabsorbed when the loop ends.
                                    double odpDiff = odpTotalQuantity - exisitingOrderDetailLeftToDeliver;

                                    // Example: ordered 20, delivered 5 and delivering 10 leaves 5,
                                    // while the ODPs total 12, so 7 must go. An ODP of 4 on
                                    // nesting 2 is deleted, leaving 3 to remove, then an ODP of 8
                                    // on nesting 1 drops to 5 and the loop stops.
                                    var exisitingODPs = allExisitingODPs
                                                            .Where(odp => odp.OrderDetailId == exisitingOrderDetail.Id)
                                                            .OrderByDescending(odp => odp.NestingNumber);

                                    foreach (var existingODP in exisitingODPs)
                                    {
                                        IOrderDetailProjectDto rawODP = null;

                                        // Raw projects use quantity : get the corresponding raw ODP
                                        if (existingODP.ProductionChange == OrderDetailProjectProductionChange.Project)
                                        {
                                            // For an ODP whose ProductionChange is Project, the
                                            // raw ODP is the one on the same nesting but a
                                            // different order detail. It is deleted together with
                                            // the project ODP when that one is removed entirely.
                                            rawODP = allExisitingODPs.FirstOrDefault(x => x.OrderDetailId != existingODP.OrderDetailId && x.NestingId == existingODP.NestingId);
                                        }

                                        // The nesting stock is matched by the ODP's
                                        // NestingStockId. The surplus handling below treats it
                                        // differently depending on whether it is a pure in-order
                                        // lock without bars.
                                        var existingNestingStock = exisitingNestingStocks?
                                            .FirstOrDefault(ns => ns.Id == existingODP.NestingStockId);

                                        // In the partial case, this ODP absorbs the whole
                                        // remaining surplus, keeps the reduced quantity and is
                                        // queued for saving. Setting odpDiff to 0 ends the loop
                                        // after this ODP.
                                        if (odpDiff < existingODP.Quantity)
                                        {
                                            existingODP.Quantity -= odpDiff;

                                            updatedODPs.Add(existingODP);

                                            odpDiff = 0;

                                            // Duplicate nesting stock : follow ODP to old neststk and remaining quantity for the new neststk
                                            if (existingNestingStock.LockFlag != NestingStockLock.In_Order
                                                || existingNestingStock.BarsQuantity > 0)
                                            {
                                                // Update previous barLength
                                                existingNestingStock.LockFlag = NestingStockLock.Free;
                                                // When the stock is not only an in-order lock, or
                                                // still has bars, the original record is released:
                                                // set Free, with no origin and its quantity back to
                                                // BarsQuantity. A clone locked In_Order and linked
                                                // to the ODP through OriginId carries the reduced
                                                // ODP quantity.
                                                existingNestingStock.OriginId = null;
                                                existingNestingStock.Quantity = existingNestingStock.BarsQuantity;

                                                // Save as new
                                                updatedNestingStocksWithoutTracking.Add(existingNestingStock);

                                                // Append new Neststk
                                                var newNestingStock = (INeststk)existingNestingStock.Clone();
                                                // The clone's Id is reset, so it goes into the same
                                                // save list as a record separate from the released
                                                // original.
                                                newNestingStock.Id = 0;
                                                newNestingStock.LockFlag = NestingStockLock.In_Order;
                                                // Link existing ODP
                                                newNestingStock.OriginId = existingODP.Id.ToString();
                                                // Nesting stock quantities are integers, so the ODP
                                                // quantity goes through the ToInt32 extension.
                                                newNestingStock.Quantity = existingODP.Quantity.ToInt32();

                                                updatedNestingStocksWithoutTracking.Add(newNestingStock);
                                                // Despite its name, odpsNestingIdsToDelete collects
                                                // NestingIds whose change type is refreshed from
                                                // nesting stock at the end.
                                                odpsNestingIdsToDelete.Add(existingNestingStock.NestingId);
                                            }
                                            else
                                            {
                                                // A pure in-order lock without bars stays as the
                                                // ODP's reservation, and only its quantity follows
                                                // the reduced ODP.
                                                existingNestingStock.LockFlag = NestingStockLock.In_Order;
                                                existingNestingStock.Quantity = existingODP.Quantity.ToInt32();

                                                updatedNestingStocksWithoutTracking.Add(existingNestingStock);
                                            }
                                        }
                                        else
                                        {
                                            // In the full case, the ODP's whole quantity is part
                                            // of the surplus. It is zeroed and queued for deletion
                                            // together with its raw ODP, and the surplus shrinks
                                            // by its quantity before the next ODP is tried.
                                            odpDiff = odpDiff - existingODP.Quantity;

                                            // Delete it
                                            existingODP.Quantity = 0;
                                            odpIdsToDelete.Add(existingODP.Id);

                                            // Remove allocation for raw OD projects
                                            if (rawODP != null)
                                            {
                                                rawODP.Quantity = 0;
                                                odpIdsToDelete.Add(rawODP.Id);
                                            }

                                            // Duplicate nesting stock : follow ODP to old neststk and remaining quantity for the new neststk
                                            if (existingNestingStock.LockFlag != NestingStockLock.In_Order
                                                || existingNestingStock.BarsQuantity > 0)
                                            {
                                                // The stock is released as in the partial case, but
                                                // no replacement clone is made, because no ODP
                                                // quantity remains to reserve.
                                                existingNestingStock.LockFlag = NestingStockLock.Free;
                                                existingNestingStock.OriginId = null;
                                                existingNestingStock.Quantity = existingNestingStock.BarsQuantity;

                                                // Save as new
                                                updatedNestingStocksWithoutTracking.Add(existingNestingStock);
                                                odpsNestingIdsToDelete.Add(existingNestingStock.NestingId);
                                            }
                                            else
                                            {
                                                // A pure in-order lock left with nothing to reserve
                                                // is zeroed, and its Id is queued for deletion.
                                                existingNestingStock.Quantity = 0;
                                                nestingStockIdToUpdateQtyToZero.Add(existingNestingStock.Id);
                                            }
                                        }

                                        // Stops once the surplus is absorbed, leaving the
                                        // lower-numbered ODPs untouched. If every ODP is consumed
                                        // first, the loop simply ends.
                                        if (odpDiff <= 0)
                                        {
                                            break;
                                        }
                                    }
                                }

                            }
                        }
                        else
                        {
                            // Delivry is directe : remove projects supplied from order-detail
                            if (deliveryDetail.OrderDetailId > 0)
                            {
                                // For a direct-output line without caller-supplied projects, the
                                // quantity is spread over the order detail's ODPs in ascending
                                // NestingNumber order. Each ODP becomes a delivery detail project
                                // with its project, nesting and contract. Projects supplied by the
                                // caller are kept as they are.
                                if (allExisitingODPs != null
                                    && allExisitingODPs.Any())
                                {
                                    if (deliveryDetail.DeliveryDetailProjects == null)
                                    {
                                        deliveryDetail.DeliveryDetailProjects = new DeliveryDetailProjectList();

                                        IEnumerable<IOrderDetailProjectDto> neststkOrderDetailProjects = allExisitingODPs
                                            .Where(odp => odp.OrderDetailId == exisitingOrderDetail.Id);

                                        foreach (var neststkOrderDetailProject in neststkOrderDetailProjects.OrderBy(odp => odp.NestingNumber))
                                        {
                                            // Example: quantityToMove is 10 with ODPs of 6 then 8.
                                            // The first is taken fully (6 units, ODP zeroed, 4
                                            // left); the second gets a project of 4, and
                                            // quantityToMove becomes 0. An ODP equal to the
                                            // remaining amount goes through the full branch.
                                            if (quantityToMove < neststkOrderDetailProject.Quantity)
                                            {
                                                deliveryDetail.DeliveryDetailProjects.Add(new DeliveryDetailProject
                                                {
                                                    ProjectId = neststkOrderDetailProject.ProjectId,
                                                    NestingId = neststkOrderDetailProject.NestingId,
                                                    ContractId = neststkOrderDetailProject.ContractId,
                                                    Quantity = quantityToMove
                                                });
                                                quantityToMove = 0;
                                            }
                                            else
                                            {
                                                deliveryDetail.DeliveryDetailProjects.Add(new DeliveryDetailProject
                                                {
                                                    ProjectId = neststkOrderDetailProject.ProjectId,
                                                    NestingId = neststkOrderDetailProject.NestingId,
                                                    ContractId = neststkOrderDetailProject.ContractId,
                                                    Quantity = neststkOrderDetailProject.Quantity
                                                });
                                                // The ODP's quantity is zeroed only in memory here.
                                                // Later reads of allExisitingODPs, including the
                                                // clearing of fully delivered order details, see the
                                                // zero.
                                                quantityToMove = quantityToMove - neststkOrderDetailProject.Quantity;
                                                // On met à zéro la quantité du projet déjà traité
                                                neststkOrderDetailProject.Quantity = 0;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // Check that project quantities sum matches delivery detail quantity ?
                        double projectsSum = deliveryDetail.DeliveryDetailProjects?.Sum(x => x.Quantity) ?? 0;

                        // Any quantity not covered by projects is attributed to the order detail's
                        // project or contract if it has one, otherwise to the order's. Example: a
                        // line of 10 with projects summing 7 gets a 3-unit project. With neither
                        // set, the gap stays unattributed.
                        if (projectsSum < deliveryDetail.Quantity)
                        {
                            double remainingQuantity = deliveryDetail.Quantity - projectsSum;

                            // The order loaded earlier is attached to the delivery only when this
                            // fallback needs it.
                            if (delivery.Order == null)
                            {
                                delivery.Order = order;
                            }

                            // Try to match order detail project
                            if (deliveryDetail.OrderDetail.ProjectId > 0
                                || deliveryDetail.OrderDetail.ContractId > 0)
                            {
                                if (deliveryDetail.DeliveryDetailProjects == null)
                                {
                                    deliveryDetail.DeliveryDetailProjects = new DeliveryDetailProjectList();
                                }

                                var remainingQuantityDeliveryDetailProject = deliveryDetail.OrderDetail.ToDeliveryDetailProject(remainingQuantity);
                                deliveryDetail.DeliveryDetailProjects.Add(remainingQuantityDeliveryDetailProject);

                            }
                            else if (delivery.Order.ProjectId > 0
                                    || delivery.Order.ContractId > 0)
                            {
                                if (deliveryDetail.DeliveryDetailProjects == null)
                                {
                                    deliveryDetail.DeliveryDetailProjects = new DeliveryDetailProjectList();
                                }

                                var remainingQuantityDeliveryDetailProject = delivery.Order.ToDeliveryDetailProject(remainingQuantity);
                                deliveryDetail.DeliveryDetailProjects.Add(remainingQuantityDeliveryDetailProject);
                            }
                        }

                        // Get all deliveryDetailProjectIds
                        if (deliveryDetail.DeliveryDetailProjects?.Any() == true)
                        {
                            foreach (var odp in deliveryDetail.DeliveryDetailProjects)
                            {
                                // The nesting ids of the line's projects are collected so that all
                                // needed fabjobs can be fetched in one call before the bookings
                                // are built.
                                if (odp.NestingId != null
                                    && odp.NestingId > 0)
                                {
                                    fabjobNestingIds.Add((int)odp.NestingId);
                                }
                            }
                        }
                    }
                }

                // Stays null when no processed line has a project with a nesting. Any booking with
                // a positive NestingId needs an entry in this dictionary.
                Dictionary<int, IFabjobDto> neststkIdsFabjobs = null;
                // Get fabjobs

                if (fabjobNestingIds.Any())
                {
                    // One call fetches the fabjobs for all collected nestings, keyed by nesting
                    // id.
                    neststkIdsFabjobs = fabjobService.Value.GetFabJobDictionaryByNestingIds(fabjobNestingIds);
                }

                // Fully delivered order detail
                foreach (var deliveryDetail in delivery.Details.Where(det => det.OrderDetail != null && det.OrderDetail.Id > 0
                    && exisitingOrderDetails?.Any(od => od.Id == det.OrderDetail.Id && od.DeliveredQuantity + det.Quantity >= od.Quantity) == true))
                {
                    // A second pass covers every line with an order detail, whatever its quantity,
                    // and adds those whose stored delivered quantity plus the line quantity
                    // reaches the ordered quantity. An order detail already fully delivered is
                    // thus queued even by a zero-quantity line, and the set ignores repeats.
                    deliveryOrderDetailFullyDeliveredIds.Add(deliveryDetail.OrderDetail.Id);
                }

                if (valuationEnabled)
                {
                    // With valuation enabled, the total is the sum of the line amounts, skipping
                    // null amounts. Without valuation, the total is cleared.
                    delivery.TotalAmount = delivery.Details.Sum(x => x.Amount) ?? 0;
                }
                else
                {
                    delivery.TotalAmount = null;
                }

                #region Appel Repository

                // Both preparation steps run on the POCOs before the repository insert. Only the
                // delivery preparation receives the import flag.
                PrepareDelivery(new List<IDelivery>() { delivery }, isImportProcess);
                PrepareDeliveryDetail(delivery.Details.Cast<IDeliveryDetail>().ToList());

                // Save in BDD
                deliveryRepository.CreateDelivery(delivery);

                #endregion

                #region Upload Documents

                // Documents are saved only when the delivery has some, using the same transaction
                // token.
                if(delivery.Documents?.Any() == true)
                {
                    SaveDeliveriesDocumentsPOCO(fdelivery.CompanyId, new List<IDelivery>() { delivery }, transactionToken);
                }

                #endregion

                #region Import Numeric Data
                // Before we call stock movement import we know trackings exists for delivery details
                var trackingDtos = new List<ITrackingDto>();

                // Trackings are built for every moving line, whether or not it has an order
                // detail, and are created in one call after the loop.
                foreach (var deliveryDetail in delivery.Details.Where(det => det.Quantity > 0))
                {
                    var length = deliveryDetail.Length;
                    var width = deliveryDetail.Width;

                    if ((length == 0 || width == 0)
                            && deliveryDetail.OrderDetail != null)
                    {
                        if (length == 0
                            && deliveryDetail.OrderDetail.Length > 0)
                        {
                            length = deliveryDetail.OrderDetail.Length;
                        }

                        if (width == 0
                            && deliveryDetail.OrderDetail.Width > 0)
                        {
                            width = deliveryDetail.OrderDetail.Width;
                        }
                    }

                    double? batchPrice = null;
                    if (valuationEnabled
                        && valuationType == StockValuationType.Batch)
                    {
                        // Batch valuation needs a valuation unit on each moving line's article,
                        // and a missing one aborts the whole delivery.
                        if (deliveryDetail.StockArticle.ValuationUnit == null)
                        {
                            throw new ArgumentNullException("deliveryDetail.StockArticle.ValuationUnit");
                        }

                        batchPrice = HelperStock.GetStockArticlePrice(deliveryDetail.Quantity,
                            deliveryDetail.StockArticle.ValuationUnit.Category,
                            deliveryDetail.StockArticle.ValuationUnit.Coefficient,
                            deliveryDetail.Amount - (deliveryDetail.AdditionalCost ?? 0),
                            length > 0 ? length : 0,
                            width > 0 ? width : 0,
                            deliveryDetail.Weight);
                    }

                    // The unitary weight is the line weight divided by its positive quantity; for
                    // example, 120 over 4 units gives 30 per unit.
                    var unitaryWeight = deliveryDetail.Weight / deliveryDetail.Quantity;

                    // A unitary line gets one tracking of quantity 1 per whole unit. The int cast
                    // truncates, so a quantity of 3.7 yields three trackings.
                    if (deliveryDetail.UnitaryTrackings)
                    {
                        // The tracking creation date follows delivery
                        for (int i = 0; i < (int)deliveryDetail.Quantity; i++)
                        {
                            // Each unit tracking carries the unitary weight and the line's
                            // tracking comment.
                            trackingDtos.Add(deliveryDetail.ToTrackingDto(1, unitaryWeight, deliveryDetail.TrackingComment));
                        }
                    }
                    else
                    {
                        // Caller-supplied trackings are used when present, dropping those without
                        // a positive quantity. Each gets the unitary weight and keeps its own
                        // comment, or falls back to the line's tracking comment.
                        if (deliveryDetail.Trackings != null
                            && deliveryDetail.Trackings.Count > 0)
                        {
                            // Count trackings with quantity (0 = no quantity)
                            int nb = deliveryDetail.Trackings.Count(trk => trk.Quantity > 0);

                            trackingDtos.AddRange(deliveryDetail.Trackings.Where(trk => trk.Quantity > 0).Select(trk => trk.ToDto(deliveryDetail, unitaryWeight, trk.Comment ?? deliveryDetail.TrackingComment)));
                        }
                        else
                        {
                            // Otherwise one tracking covers the whole line, with its quantity
                            // truncated to an integer, the line's total weight and the requested
                            // tracking and rolling numbers.
                            trackingDtos.Add(deliveryDetail.ToTrackingDto((int)deliveryDetail.Quantity, deliveryDetail.Weight, deliveryDetail.TrackingComment, deliveryDetail.NewTrackingNumber, deliveryDetail.NewTrackingRollingNumber));
                        }
                    }
                }

                // The created trackings carry the DeliveryDetailId that ties each one back to its
                // delivery line for the movement and booking steps.
                var trackingsCreated = trackingService.Value.CreateTrackings(fdelivery.CompanyId, trackingDtos, TrackingExpandMode.Basic, StockArticleExpandMode.Basic);

                var stockMovements = new List<IStockMovement>();
                var outputMovements = new List<IStockMovement>();
                var outputStockMovementToCreate = new List<IStockMovementProjectsCreation>();
                var bookingsToCreate = new List<IBookingSaveDto>();

                // Fill stock movement with tracking infos
                int pseudoId = -1; // insertKey used to fill origin id
                // One input movement is built per created tracking. Insert keys start at -1 and
                // decrease for input and output movements alike, giving each a unique placeholder
                // that output movements and project records can reference before the real Ids
                // exist.
                foreach (var tracking in trackingsCreated)
                {
                    var deliveryDetail = delivery.Details.FirstOrDefault(det => det.Id == tracking.DeliveryDetailId);

                    if (deliveryDetail == null)
                    {
                        // A created tracking that names no line of this delivery aborts with an
                        // ArgumentNullException.
                        throw new ArgumentNullException("deliveryDetail");
                    }

                    // Quantity, dimensions and weight come from the tracking rather than from the
                    // line, so a line split into several trackings yields several movements. The
                    // movement date follows the delivery.
                    Jalvavel.Logic.Objects.Stock.StockMovement stockMovement = new Jalvavel.Logic.Objects.Stock.StockMovement() {
                        InsertKey = pseudoId--,
                        CompanyId = delivery.CompanyId,
                        MvtType = StockMovementType.Input,
                        MvtOrigin = StockMovementOrigin.Delivery,
                        OriginId = tracking.DeliveryDetailId,
                        MvtDateTime = delivery.DeliveryDateTime,
                        Length = tracking.Length,
                        Width = tracking.Width,
                        Quantity = (double)tracking.Quantity.Value, // Cannot be null
                        Tracking = TrackingMapper.ToPoco.TrackingDto(tracking),
                        TrackingId = tracking.Id,
                        Weight = tracking.Weight
                    };

                    stockMovement.StockArticle = deliveryDetail.StockArticle as Jalvavel.Logic.Objects.Stock.StockArticle;
                    stockMovement.StockArticleId = deliveryDetail.StockArticle.Id;

                    if (valuationEnabled)
                    {
                        // Aspect valuation prices each movement from the line amount minus any
                        // additional cost, using the tracking's own dimensions. Batch valuation
                        // takes the batch price stored on the tracking and fails when it is
                        // missing.
                        if (valuationType == StockValuationType.Aspect)
                        {
                            if (deliveryDetail.StockArticle.ValuationUnit == null)
                            {
                                throw new ArgumentNullException("deliveryDetail.StockArticle.ValuationUnit");
                            }

                            stockMovement.Price = HelperStock.GetStockArticlePrice(deliveryDetail.Quantity,
                                    deliveryDetail.StockArticle.ValuationUnit.Category,
                                    deliveryDetail.StockArticle.ValuationUnit.Coefficient,
                                    deliveryDetail.Amount - (deliveryDetail.AdditionalCost ?? 0),
                                    tracking.Length,
                                    tracking.Width,
                                    deliveryDetail.Weight);
                        }
                        else if (valuationType == StockValuationType.Batch)
                        {
                            if (tracking.BatchPrice == null)
                            {
                                throw new ArgumentNullException("tracking.BatchPrice");
                            }

                            stockMovement.Price = tracking.BatchPrice.Value;
                        }
                    }
                    else
                    {
                        stockMovement.Price = null;
                    }

                    // Prefer deliveryDetail storage : we know it has been firmed (if provided) in device stock management
                    if (deliveryDetail.Location != null
                        && deliveryDetail.Location.Id > 0
                        && deliveryDetail.Location.StorageId > 0)
                    {
                        // The line's location wins only when it has a positive Id and StorageId;
                        // otherwise the delivery's location is used. Whichever is chosen must
                        // itself have both, or the delivery is rejected.
                        stockMovement.Location = deliveryDetail.Location;
                    }
                    else
                    {
                        stockMovement.Location = delivery.Location;
                    }

                    if (stockMovement.Location == null
                        || stockMovement.Location.Id <= 0
                        || stockMovement.Location.StorageId <= 0)
                    {
                        throw new LogicException(ErrorCode.InvalidKeyOrDimension, null, GlobalRes.ExceptionStockManagmentNoLocationError);
                    }

                    stockMovement.LocationId = stockMovement.Location.Id;
                    stockMovement.StorageId = stockMovement.Location.StorageId > 0 ? stockMovement.Location.StorageId : stockMovement.Location.Storage?.Id ?? 0;

                    stockMovements.Add(stockMovement);

                    // Managed out bookings
                    var quantityToBook = (double)tracking.Quantity.Value;

                    // Bookings are built from the line's projects that are not plate offcuts, each
                    // taking at most what remains of the tracking quantity. Project quantities are
                    // reduced as they are booked, so a later tracking of the same line continues
                    // from what earlier ones left. Example: a tracking of 5 over projects of 3 and
                    // 4 books 3 and 2, leaving 2 on the second project.
                    if (deliveryDetail.DeliveryDetailProjects?.Any() == true)
                    {
                        foreach (var deliveryDetailProject in deliveryDetail.DeliveryDetailProjects.Where(x => !x.IsPlateOffCut))
                        {
                            double quantityThisBooking = quantityToBook;
                            if (deliveryDetailProject.Quantity < quantityToBook)
                            {
                                quantityThisBooking = deliveryDetailProject.Quantity;
                            }

                            var bookingSaveDto = stockMovement.ToBookingSaveDto(
                                deliveryDetailProject.ProjectId, // ProjectId
                                deliveryDetailProject.ContractId,
                                null, // Produce Optimizer peut faire une allocation plaque chute
                                deliveryDetailProject.NestingId,
                                quantityThisBooking);

                            StockArticleMapper.SetStockArticleToCreate(bookingSaveDto, stockMovement.StockArticle);

                            // Get stored fabjob
                            if (bookingSaveDto.NestingId > 0)
                            {
                                // A booking on a nesting takes its date from the fabjob's
                                // estimated production date when one is set. A nesting with no
                                // fabjob in the dictionary aborts the delivery.
                                if (neststkIdsFabjobs != null
                                    && neststkIdsFabjobs.TryGetValue((int)bookingSaveDto.NestingId, out var fabjob))
                                {
                                    if (fabjob.EstimatedProductionDate != null)
                                    {
                                        bookingSaveDto.BookingDateTime = (DateTime)fabjob.EstimatedProductionDate;
                                    }
                                }
                                else
                                {
                                    throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.FabJobNotExistForNeststkIdNeeded,
                                        String.Format(GlobalRes.ExceptionFabJobNotExistForNeststkIdNeeded, bookingSaveDto.NestingId));
                                }
                            }

                            // Every project booking is queued, including those without a nesting,
                            // which keep the default booking date.
                            bookingsToCreate.Add(bookingSaveDto);

                            deliveryDetailProject.Quantity -= quantityThisBooking;
                            quantityToBook -= quantityThisBooking;

                            // Stops once the tracking quantity is fully booked. The remaining
                            // projects are left for later trackings of the same line.
                            if (quantityToBook <= 0)
                            {
                                break; // stop DD processing
                            }
                        }
                    }

                    // If there is still something to book : Complete  for direct output
                    if (deliveryDetail.IsDirectOutput
                        && quantityToBook > 0)
                    {
                        // For a direct-output line with quantity still unbooked, the variable
                        // weight holds the summed Quantity of the projects that reference a
                        // nesting. A free output movement is created only when that sum is zero or
                        // the line has no projects.
                        var weight = deliveryDetail.DeliveryDetailProjects?
                            .Where(x => x.NestingId != null)
                            .Sum(x => x.Quantity);

                        if ((weight ?? 0) == 0)
                        {
                            // Create a default free move
                            var stmOut = (IStockMovement)stockMovement.Clone();
                            // The output is a clone of the input movement with a fresh placeholder
                            // key, and its OriginId points at the input's still-negative insert
                            // key. Price and weight are cleared, and the quantity is what remains
                            // unbooked.
                            stmOut.Id = 0;
                            stmOut.InsertKey = pseudoId--;
                            stmOut.MvtType = StockMovementType.Output;
                            stmOut.MvtOrigin = StockMovementOrigin.Delivery;
                            stmOut.OriginId = stockMovement.InsertKey;
                            stmOut.Price = null;
                            stmOut.Quantity = quantityToBook;
                            stmOut.Weight = null;

                            outputMovements.Add(stmOut);

                            // The per-unit weight comes from the line, falling back to the input
                            // movement's weight over its quantity. Example: a line weight of 50
                            // over 10 units gives 5, so an output of 4 records 20 for the project.
                            double unitaryWeightOutput;
                            if (deliveryDetail.Weight != null)
                            {
                                unitaryWeightOutput = deliveryDetail.Weight.Value / deliveryDetail.Quantity;
                            }
                            else
                            {
                                unitaryWeightOutput = stockMovement.Weight.Value / stockMovement.Quantity;
                            }

                            // Keep a trace of calculated weight for direct output on project for reporting
                            var stockMovementProjectsCreation = new StockMovementProjectsCreation
                            {
                                OutputStockMovementId = (int)stmOut.InsertKey,
                                ScrapWeight = 0, // Consider no scrap for gâche outputs
                                Projects = new List<IStockMovementProjectCreation>()
                                {
                                    new StockMovementProjectCreation {
                                        // The whole computed weight is recorded against the
                                        // delivery's DirectOutputProject, which must be set for
                                        // direct-output lines that reach this point.
                                        Weight = unitaryWeightOutput * stmOut.Quantity,
                                        ProjectId = fdelivery.DirectOutputProject.Id
                                    }
                                }
                            };
                            // OutputStockMovementId holds the output's negative insert key until
                            // the output movements are created.
                            outputStockMovementToCreate.Add(stockMovementProjectsCreation);
                        }
                    }
                }

                // Input movements are created first, because the output movements and their
                // project records reference them.
                stockMovementService.Value.CreateStockMovementsPOCO(stockMovements, true, true);

                // Create output (consumption) stock movements
                if (outputMovements.Any())
                {
                    foreach (var stmOutput in outputMovements)
                    {
                        // Each output's OriginId is swapped from the input's negative insert key
                        // to the input movement's Id as it stands after creation. An output with
                        // no matching input keeps its placeholder.
                        var inputStockMovement = stockMovements.FirstOrDefault(x => x.InsertKey == stmOutput.OriginId);

                        if (inputStockMovement != null)
                        {
                            stmOutput.OriginId = inputStockMovement.Id;
                        }
                    }

                    stockMovementService.Value.CreateStockMovementsPOCO(outputMovements, true, true);

                    foreach (var stmpc in outputStockMovementToCreate)
                    {
                        // Project records are resolved the same way, from the output's insert key
                        // to its Id, before they are created.
                        var stockMovement = outputMovements.FirstOrDefault(x => x.InsertKey == stmpc.OutputStockMovementId);
                        if (stockMovement != null)
                        {
                            stmpc.OutputStockMovementId = stockMovement.Id;
                        }
                    }

                    stockMovementService.Value.CreateStockMovementProjectsPOCO(outputStockMovementToCreate);

                    #region Numeric
                    // Copies of the created outputs and their project records are kept for the
                    // export at the end. A failure while mapping is swallowed, which leaves them
                    // null, so the movement export is skipped.
                    if (isPniIntegrationEnabled)
                    {
                        try
                        {
                            untrackedStockMovements = outputMovements.Select(x => StockMovementMapper.ToDto.StockMovement(x)).ToList();
                            createdStockMovementProjects = outputStockMovementToCreate;
                        }
                        catch { }
                    }
                    #endregion
                }

                // All bookings are created in one call. The returned bookings, not the save DTOs,
                // drive the nesting updates below.
                var createdBookings = bookingService.Value.CreateBookings(bookingsToCreate);
                bool hasCreatedBookings = createdBookings != null && createdBookings.Any();
                bool hasFullyDeliveredOrderDetails = deliveryOrderDetailFullyDeliveredIds != null && deliveryOrderDetailFullyDeliveredIds.Any();
                #endregion


                #region Nesting stock and projects management
                // The nesting section runs only when bookings were created or some order detail
                // became fully delivered, and only for orders that have ODPs.
                if (hasCreatedBookings || hasFullyDeliveredOrderDetails)
                {
                    if (allExisitingODPs != null
                        && allExisitingODPs.Any())
                    {
                        // Managed booking udpate
                        if (hasCreatedBookings)
                        {
                            // Only bookings on a nesting are considered. Each is traced to its
                            // tracking by number, then to its delivery line and order detail, and
                            // any broken link aborts.
                            var bookings = createdBookings.Where(x => x.NestingId != null);

                            foreach (var booking in bookings)
                            {
                                var associatedTracking = trackingsCreated.FirstOrDefault(trk => trk.Number == booking.TrackingNumber);

                                if (associatedTracking == null)
                                {
                                    throw new ArgumentNullException("null tracking");
                                }

                                int associatedDeliveryDetailId = associatedTracking.DeliveryDetailId ?? throw new ArgumentNullException("null DeliveryDetailId");

                                // Get related orderDetailId
                                int associatedOrderDetailId = delivery?.Details?
                                    .FirstOrDefault(x => x.Id == associatedDeliveryDetailId)?.OrderDetailId
                                    ?? throw new ArgumentNullException("null OrderDetailId");

                                // Get updated ODP
                                var odp = allExisitingODPs.FirstOrDefault(x => x.OrderDetailId == associatedOrderDetailId
                                    && x.ProjectId == booking.ProjectId
                                    && x.ContractId == booking.ContractId
                                    && x.NestingId == booking.NestingId);

                                // The ODP must match the booking's order detail, project, contract
                                // and nesting. When none matches, the business error lists all
                                // four values.
                                if (odp == null)
                                {
                                    throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.FabJobNotExistForNeststkIdNeeded,
                                        string.Format(GlobalRes.ExceptionCannotFindCorrectOrderDetailProject,
                                            Environment.NewLine, associatedOrderDetailId, Environment.NewLine, booking.ContractId, Environment.NewLine,
                                            booking.ProjectId, Environment.NewLine, booking.NestingId, Environment.NewLine));
                                }

                                IOrderDetailProjectDto rawODP = null;

                                // Raw projects use quantity : get the corresponding raw ODP
                                if (odp.ProductionChange == OrderDetailProjectProductionChange.Project)
                                {
                                    // As in the surplus step, a Project ODP's raw counterpart is
                                    // the ODP on the same nesting for another order detail.
                                    rawODP = allExisitingODPs.FirstOrDefault(x => x.OrderDetailId != odp.OrderDetailId
                                                            && x.NestingId == odp.NestingId);
                                }

                                // Get Stockarticle details props from booking
                                var nestingStock = exisitingNestingStocks?.FirstOrDefault(x => x.Id == booking.NestingId);

                                // Not sure how that would happen but just in case
                                if (nestingStock != null)
                                {
                                    // The booking's dimensions are compared with the stock's. When
                                    // they differ, the delivered stock record takes the booking's
                                    // length, width, storage, location and tracking number.
                                    bool dimensionsDiffer = !(nestingStock.Length == booking.Length
                                        && nestingStock.Width == booking.Width);

                                    // Convert.ToInt32 rounds to the nearest integer, with halves
                                    // going to even, so a booking of 2.5 compares as 2.
                                    var stockQuantity = Convert.ToInt32(booking.Quantity);

                                    // If quantities match, do not split
                                    if (stockQuantity < nestingStock.Quantity)
                                    {
                                        var newNestingStock = nestingStockService.Value.SplitNestingStockPOCO(nestingStock
                                            , booking.Quantity.ToInt32()
                                            , nstk => nstk.MachineCode = odp.MachineCode
                                        );

                                        // With differing dimensions the split record is rewritten
                                        // below. With matching dimensions its nesting is only
                                        // queued for the SendToNesting change type.
                                        if (dimensionsDiffer)
                                        {
                                            // If the split record is not a pure in-order lock, or
                                            // has bars, it is released as delivered stock and a
                                            // delivered clone carries the booking's data.
                                            // Otherwise the split record itself becomes the
                                            // delivered reservation. The branch without a split
                                            // follows the same pattern on the whole stock.
                                            if (newNestingStock.LockFlag != NestingStockLock.In_Order
                                                || newNestingStock.BarsQuantity > 0)
                                            {
                                                // Update current barLength
                                                newNestingStock.LockFlag = NestingStockLock.Free;
                                                newNestingStock.StockType = StockType.Out_Delivered;
                                                newNestingStock.OriginId = null;
                                                newNestingStock.Quantity = newNestingStock.BarsQuantity;

                                                updatedNestingStocksWithoutTracking.Add(newNestingStock);

                                                var deliveredNestingStock = (INeststk)newNestingStock.Clone();
                                                deliveredNestingStock.Id = 0;
                                                deliveredNestingStock.LockFlag = NestingStockLock.In_Order;
                                                deliveredNestingStock.StockType = StockType.Out_Delivered;
                                                // OriginId now holds the booking Id as a string,
                                                // replacing the ODP link used while the stock was on
                                                // order.
                                                deliveredNestingStock.OriginId = booking.Id.ToString();
                                                deliveredNestingStock.Length = booking.Length;
                                                deliveredNestingStock.Width = booking.Width;
                                                deliveredNestingStock.Quantity = booking.Quantity.ToInt32();

                                                // Update storage and location id 
                                                deliveredNestingStock.StorageId = booking.Location.StorageId;
                                                deliveredNestingStock.LocationId = booking.Location.Id;

                                                deliveredNestingStock.TrackingNumber = associatedTracking.Number;

                                                updatedNestingStocksWithoutTracking.Add(deliveredNestingStock);
                                                odpsNestingIdsToDelete.Add(nestingStock.NestingId);
                                            }
                                            else
                                            {
                                                newNestingStock.LockFlag = NestingStockLock.In_Order;
                                                newNestingStock.StockType = StockType.Out_Delivered;
                                                newNestingStock.OriginId = booking.Id.ToString();
                                                newNestingStock.Length = booking.Length;
                                                newNestingStock.Width = booking.Width;
                                                newNestingStock.Quantity = booking.Quantity.ToInt32();

                                                // Update storage and location id 
                                                newNestingStock.StorageId = booking.Location.StorageId;
                                                newNestingStock.LocationId = booking.Location.Id;

                                                newNestingStock.TrackingNumber = associatedTracking.Number;
                                                updatedNestingStocksWithoutTracking.Add(newNestingStock);
                                            }
                                        }
                                        else
                                        {
                                            neststkIdsToSetRunning.Add(nestingStock.NestingId);
                                        }

                                        // The ODP keeps what the booking did not take; for
                                        // example, an ODP of 8 with a booking of 3 leaves 5, and
                                        // it is queued for saving.
                                        odp.Quantity -= booking.Quantity;

                                        updatedODPs.Add(odp);

                                        // Update rawODP quantity
                                        if (rawODP != null)
                                        {
                                            rawODP.Quantity -= booking.Quantity;
                                            updatedODPs.Add(rawODP);
                                        }
                                    }
                                    else
                                    {
                                        // A booking covering the whole stock consumes it without a
                                        // split. The ODP is then zeroed and deleted along with its
                                        // raw ODP.
                                        if (dimensionsDiffer)
                                        {
                                            if (nestingStock.LockFlag != NestingStockLock.In_Order
                                                || nestingStock.BarsQuantity > 0)
                                            {
                                                // Update current barLength
                                                nestingStock.LockFlag = NestingStockLock.Free;
                                                nestingStock.StockType = StockType.Out_Delivered;
                                                nestingStock.OriginId = null;
                                                nestingStock.Quantity = nestingStock.BarsQuantity;

                                                updatedNestingStocksWithoutTracking.Add(nestingStock);

                                                var newNestingStock = (INeststk)nestingStock.Clone();
                                                newNestingStock.Id = 0;
                                                newNestingStock.LockFlag = NestingStockLock.In_Order;
                                                newNestingStock.StockType = StockType.Out_Delivered;
                                                newNestingStock.OriginId = booking.Id.ToString();
                                                newNestingStock.Length = booking.Length;
                                                newNestingStock.Width = booking.Width;
                                                newNestingStock.Quantity = booking.Quantity.ToInt32();

                                                // Update storage and location id 
                                                newNestingStock.StorageId = booking.Location.StorageId;
                                                newNestingStock.LocationId = booking.Location.Id;

                                                newNestingStock.TrackingNumber = associatedTracking.Number;

                                                updatedNestingStocksWithoutTracking.Add(newNestingStock);

                                                odpsNestingIdsToDelete.Add(nestingStock.NestingId);
                                            }
                                            else
                                            {
                                                nestingStock.LockFlag = NestingStockLock.In_Order;
                                                nestingStock.StockType = StockType.Out_Delivered;
                                                nestingStock.OriginId = booking.Id.ToString();
                                                nestingStock.Length = booking.Length;
                                                nestingStock.Width = booking.Width;
                                                nestingStock.Quantity = booking.Quantity.ToInt32();

                                                // Update storage and location id 
                                                nestingStock.StorageId = booking.Location.StorageId;
                                                nestingStock.LocationId = booking.Location.Id;

                                                nestingStock.TrackingNumber = associatedTracking.Number;

                                                updatedNestingStocksWithoutTracking.Add(nestingStock);
                                            }
                                        }
                                        else
                                        {
                                            // With matching dimensions the stock record is kept
                                            // and switched to delivered, with the booking as its
                                            // origin and the booking's location and tracking
                                            // number. Its nesting is queued for SendToNesting.
                                            nestingStock.StockType = StockType.Out_Delivered;
                                            nestingStock.OriginId = booking.Id.ToString();
                                            nestingStock.Quantity = booking.Quantity.ToInt32();

                                            // Update storage and location id 
                                            nestingStock.StorageId = booking.Location.StorageId;
                                            nestingStock.LocationId = booking.Location.Id;

                                            nestingStock.TrackingNumber = associatedTracking.Number;

                                            updatedNestingStocksWithoutTracking.Add(nestingStock);

                                            neststkIdsToSetRunning.Add(nestingStock.NestingId);
                                        }

                                        odp.Quantity = 0;

                                        odpIdsToDelete.Add(odp.Id);

                                        if (rawODP != null)
                                        {
                                            odpIdsToDelete.Add(rawODP.Id);
                                        }

                                        // Be carefull : modify order detail status
                                        if (odp.ProductionChange == OrderDetailProjectProductionChange.Project
                                            || odp.ProductionChange == OrderDetailProjectProductionChange.Global)
                                        {
                                            // To clear order detail status
                                            var relatedOrderDetail = exisitingOrderDetails?.FirstOrDefault(od => od.Id == odp.OrderDetailId);
                                            // When the deleted ODP carried a Project or Global
                                            // production change, the order detail's
                                            // ProductionChange is reset to None and queued, and
                                            // its order is queued for recalculation. Order details
                                            // that were not loaded earlier are left alone.
                                            if (relatedOrderDetail != null)
                                            {
                                                relatedOrderDetail.ProductionChange = OrderDetailProductionChange.None;
                                                updatedOrderDetails.Add(OrderMapper.ToPoco.OrderDetailDto(relatedOrderDetail));
                                                orderIds.Add(relatedOrderDetail.OrderId);
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        if (hasFullyDeliveredOrderDetails)
                        {
                            // For fully delivered order details, the order service works out what
                            // to clear from the loaded order details, ODPs and nesting stock. Its
                            // six results are merged into the same accumulators, so the common
                            // save sequence persists them.
                            var (clearedNestingStocks, clearedNestingIds, clearedOdpIds, clearedNestingStockIds, clearedOrderDetails, clearedOrderIds) =
                                orderService.Value.PrepareOrderDetailProjectsForClear(deliveryOrderDetailFullyDeliveredIds, exisitingOrderDetails, allExisitingODPs, exisitingNestingStocks, true);

                            updatedNestingStocksWithoutTracking.AddRange(clearedNestingStocks);
                            odpsNestingIdsToDelete.UnionWith(clearedNestingIds);
                            odpIdsToDelete.UnionWith(clearedOdpIds);
                            nestingStockIdToUpdateQtyToZero.UnionWith(clearedNestingStockIds);
                            updatedOrderDetails.AddRange(clearedOrderDetails);
                            orderIds.UnionWith(clearedOrderIds);
                        }
                    }
                }

                #endregion

                // Save nesting stock
                nestingStockService.Value.SaveNestingStockListPOCO(updatedNestingStocksWithoutTracking);

                // Save odp
                orderService.Value.SaveOrderDetailProjectList(updatedODPs);

                // Remove unused projects
                orderService.Value.DeleteByOrderDetProjectIds(odpIdsToDelete);

                // By this point nesting stock records and ODPs have been saved and the queued ODPs
                // deleted. Order details are updated, and their orders recomputed from the
                // details, only when some order detail changed.
                if (updatedOrderDetails.Any())
                {
                    orderService.Value.UpdateOrderDetailsPOCO(updatedOrderDetails);
                    // The orders collected from reset and cleared order details are recomputed,
                    // with the valuation flag passed through.
                    orderService.Value.UpdateOrderFromDetails(orderIds, valuationEnabled, false);
                }

                // Clear unused neststk
                if (nestingStockIdToUpdateQtyToZero.Any())
                {
                    // Nesting stock records whose reservation was emptied are deleted by Id.
                    nestingStockService.Value.DeleteNestingStockByIds(nestingStockIdToUpdateQtyToZero);
                }

                // Update nestingStatus
                if (neststkIdsToSetRunning.Any())
                {
                    // The nestings of delivered stock are set to SendToNesting and are also added
                    // to the set refreshed next, so both kinds of nesting go through the same
                    // refresh.
                    nestingStockService.Value.SetNestingsStockChangeType(neststkIdsToSetRunning, NestingStockChangeType.SendToNesting);
                    odpsNestingIdsToDelete.UnionWith(neststkIdsToSetRunning);
                }

                if (odpsNestingIdsToDelete.Any())
                {
                    // If an odp still exists for a nestingId, it does not need to be marked to reprocess
                    nestingStockService.Value.SetNestingsStockChangeTypeFromNeststk(odpsNestingIdsToDelete);
                }

                if (deliveryOrderDetailFullyDeliveredIds != null)
                {
                    if (deliveryOrderDetailFullyDeliveredIds.Any())
                    {
                        //ODC - 7840 - Use the user ID from the delivery object, if any.
                        int? employeeId = null;
                        // A non-positive EmployeeId is passed to the closure as null.
                        if (delivery.EmployeeId > 0)
                            employeeId = delivery.EmployeeId;

                        //ODC - 7840 - Pass the user ID from the delivery object, if any.
                        orderService.Value.CloseOrderDetailStatus(delivery.OrderId, deliveryOrderDetailFullyDeliveredIds, employeeId, canCloseOrder, true);
                    }
                }

                // Get modified order from database
                delivery.Order = OrderMapper.ToPoco.OrderDto(orderService.Value.GetOrderById(
                    delivery.OrderId,
                    orderExpandMode.GetValueOrDefault(),
                    orderDetailExpandMode.GetValueOrDefault(),
                    trackingExpandMode: TrackingExpandMode.None,
                    certificateExpandMode: CertificateExpandMode.None,
                    deliveryExpandMode: DeliveryExpandMode.Basic,
                    deliveryDetailExpandMode: DeliveryDetailExpandMode.Basic,
                    stockArticleExpandMode: StockArticleExpandMode.None,
                    productExpandMode: ProductExpandMode.None));

                // The order was reloaded just above with the caller's expand modes, so the result
                // reflects the closures and recalculations done by the order service. The result
                // DTO is then mapped from the POCO graph.
                IDeliveryDto result = DeliveryMapper.ToDto.Delivery(delivery);

                // Assign trackings to delivery detail from linked tracking events for POST WebApi to be able to generate stickers
                foreach (var deliveryDetail in result.Details)
                {
                    deliveryDetail.Trackings = trackingsCreated.Where(trk => trk.DeliveryDetailId == deliveryDetail.Id)
                        .Select(x => x as TrackingDto)
                        .ToList();

                    if (deliveryOrderDetailFullyDeliveredIds != null
                        && deliveryOrderDetailFullyDeliveredIds.Any()
                        && deliveryDetail.OrderDetail != null
                        && deliveryOrderDetailFullyDeliveredIds.Contains(deliveryDetail.OrderDetail.Id))
                    {
                        // Lines whose order detail was queued for closure show it as Close in the
                        // result without another read.
                        deliveryDetail.OrderDetail.Status = OrderDetailStatus.Close;
                    }
                }

                #region Numeric
                if (isPniIntegrationEnabled)
                {
                    // With the Pni integration enabled, the delivery is exported first, outside
                    // any try, so a failure there rolls back the transaction. The movement export
                    // that follows is wrapped, so its failures are ignored.
                    var exportParamDto = GetExportParamDto(companyId);

                    exportDataService.Value.ExportDelivery(exportParamDto, result);

                    // if contains last mvt stock
                    if (untrackedStockMovements != null)
                    {
                        // if contains last mvt stock
                        if (createdStockMovementProjects != null)
                        {
                            try
                            {
                                foreach (var movementDto in untrackedStockMovements)
                                {
                                    foreach (var createProjectMvt in createdStockMovementProjects)
                                    {
                                        // Each exported output movement gets the project records
                                        // whose resolved OutputStockMovementId equals its Id. Only
                                        // positive weights are kept, in descending order, each
                                        // with Order 1 and allocation type None.
                                        if (movementDto.Id == createProjectMvt.OutputStockMovementId)
                                        {
                                            movementDto.Projects = new List<StockMovementProjectDto>();
                                            movementDto.ScrapWeight = createProjectMvt.ScrapWeight;

                                            foreach (var stockMvtPdto in createProjectMvt.Projects
                                                .Where(x => x.Weight > 0)
                                                .OrderByDescending(x => x.Weight))
                                            {
                                                var stockMovementProjectDto = new StockMovementProjectDto
                                                {
                                                    StockMovementId = createProjectMvt.OutputStockMovementId,
                                                    Order = 1,
                                                    ProjectId = stockMvtPdto.ProjectId,
                                                    AllocationType = StockMovementProjectAllocationType.None,
                                                    Weight = stockMvtPdto.Weight
                                                };

                                                movementDto.Projects.Add(stockMovementProjectDto);
                                            }
                                        }
                                    }

                                    exportDataService.Value.ExportStockOutputMovement(exportParamDto, movementDto);

                                    // The projects are cleared after each export, so the DTO is
                                    // not left holding them.
                                    movementDto.Projects.Clear();
                                    movementDto.Projects = null;
                                }
                            }
                            catch
                            {
                                // Don't block if impossible to export
                            }
                        }
                    }
                }
                #endregion

                // Completing the scope is the last step, and reaching it means every save and the
                // delivery export succeeded.
                scope.Complete();

                return result;
            }
        }
        #endregion
    }
}
