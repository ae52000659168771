/*
 * Cancels whole or partial quantities of delivery trackings inside one transaction scope and
 * returns a result that carries the orders whose status changed. All related records (delivery
 * details, dldp rows, stock movements, trackings, bookings, order details and neststk rows) are
 * loaded up front from the ids in the requests. The loop then walks each delivery, its details and
 * their trackings, changing the loaded objects in memory and collecting them into add, update and
 * delete lists. When a cancel exceeds the unbooked part of a tracking, bookings are released
 * newest first, manual ones before nesting ones, and their linked neststk rows are unlocked,
 * shrunk, split or deleted. After the loop the collected lists are written in a fixed order, order
 * statuses are rolled back and the scope is completed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using SX = ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Logic.Mappers.Stock;
using Jalvavel.Logic.Objects.Nesting;
using Jalvavel.Logic.Objects.Stock;
using ZalneBex.Enums.Nesting;
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;

namespace Jalvavel.Logic.Services.Stock;

internal partial class DeliveryService
{
    /// <summary>
    /// companyId is used only for the tracking update and the delivery delete; the stock movement
    /// writes take the company of their first item. fromDeleteStockMovement only selects which
    /// origin value is passed to the stock movement delete. Any exception leaves the scope without
    /// Complete, so nothing is committed and no result is returned.
    /// </summary>
    public CancelDeliveriesResultDto CancelDeliveries(int companyId, List<CancelDeliveriesDto> deliveriesToCancelDto, byte[] transactionToken, bool fromDeleteStockMovement = false)
    {
        List<IDeliveryDetail> deliveryDetailList;
        // Each collection below is filled during the loop and written only after it; the HashSets
        // collapse duplicate ids.
        List<ITracking> trkToDeleteList = [];
        List<IStockMovement> stmToUpdateList = [];
        List<IDeliveryDetailProject> dldpListQty = [];
        List<IDeliveryDetailProject> dldpList = [];
        List<IStockMovement> stmToDeleteList = [];
        List<ITracking> trkToUpdateList = [];
        List<IBookingSaveDto> bookingToUpdateList = [];
        List<IBooking> bookingToDeleteList = [];
        List<IOrderDetail> orderDetailToUpdateList = [];
        List<INeststk> neststkListToUpdate = [];
        HashSet<int> neststkIdsToDelete = [];
        List<IDeliveryDetail> dldListToUpdate = [];
        List<IDeliveryDetail> dldListToDelete = [];
        HashSet<int> neststkIdsToChangeTypeFromNeststk = [];
        HashSet<int> delIdsToDelete = [];
        // Starts as failed and is set to success only once every write has run and the scope is
        // completed.
        CancelDeliveriesResultDto output = new() { IsSuccess = false };
        // Checked before the transaction scope is opened, so a null list never starts a
        // transaction.
        if (deliveriesToCancelDto == null) throw new ArgumentNullException(nameof(deliveriesToCancelDto));

        using TransactionScope scope = GetTransactionScope(transactionToken);
        // Several requests can name the same delivery, so ids are deduplicated before the loop.
        HashSet<int> delIdList = [.. deliveriesToCancelDto.Select(x => x.DeliveryId)];
        deliveryDetailList = GetDeliveryDetailsByDeliveryIdsPOCO(delIdList);
        HashSet<int> dldIdList = [.. deliveriesToCancelDto.Select(x => x.DeliveryDetailId)];
        List<IDeliveryDetailProject> deliveryDetailProjectList = GetDeliveryDetailProjectsByDldIdsPOCO(dldIdList);
        List<IStockMovement> stmList = stockMovementService.Value.GetStockMovementsByDeliveryDetailIdsPOCO(dldIdList);
        List<ITracking> trkList = trackingService.Value.GetTrackingsByDeliveryDetailIdsPOCO(dldIdList);
        // Bookings are looked up through the trackings found for the requested delivery details.
        List<IBooking> bookingList = bookingService.Value.GetBookingsByTrackingIdsPOCO([.. trkList.Select(trk => trk.Id)]);
        // Only details that carry an OrderDetailId contribute ids here.
        List<IOrderDetail> orderDetailList = orderService.Value.GetOrderDetailListPOCO([.. deliveryDetailList.Where(x => x.OrderDetailId.HasValue).Select(x => x.OrderDetailId.Value)]);
        // The neststk rows are fetched for the booking ids with StockType.CommissionDetail and are
        // matched back to a booking through OriginId.
        List<INeststk> neststkList = nestingStockService.Value.GetNeststkByCleImpIdsPOCO(ValvoNia.Base.Enums.StockType.CommissionDetail, [.. bookingList.Select(boo => boo.Id)], true);
        // Parcours des livraisons à annuler
        foreach (int dlvId in delIdList)
        {
            // dldCount counts the details of this delivery that drop to zero and dldListCount
            // counts all of its details; when both are equal the delivery itself is deleted. A
            // delivery id with no loaded details gives 0 == 0 and is deleted as well.
            int dldCount = 0;
            int dldListCount = 0;
            foreach (var dld in deliveryDetailList.Where(x => x.DeliveryId == dlvId))
            {
                dldListCount++;
                // Stockage de la quantité du dld avant modification
                double dldQuantity = dld.Quantity;
                // At most one dldp is handled per detail, the first whose DeliveryDetailId
                // matches.
                IDeliveryDetailProject? dldp = deliveryDetailProjectList.FirstOrDefault(dldp => dldp.DeliveryDetailId == dld.Id);
                // Trie des trkd pour connaître les tracking à annuler
                foreach (var trk in trkList.Where(x => x.DeliveryDetailId == dld.Id))
                {
                    // Recherche d'une demande d'annulation correspondante au tracking
                    CancelDeliveriesDto? cancelDeliveriesDto = deliveriesToCancelDto.FirstOrDefault(x => x.TrackingId == trk.Id);
                    // Trackings that no request names keep their quantities.
                    if (cancelDeliveriesDto != null)
                    {
                        // The stock movement is picked by OriginId equal to the detail id; without
                        // one, neither the bookings nor the quantities of this tracking change.
                        IStockMovement? stm = stmList.FirstOrDefault(stm => stm.OriginId == dld.Id);
                        if (stm != null)
                        {
                            List<IBooking> bookingsToUnbook = [.. bookingList.Where(boo => boo.TrackingId == trk.Id)];
                            if (bookingsToUnbook.Any())
                            {
                                double totalBooking = bookingsToUnbook.Sum(boo => boo.Quantity);
                                // qtyToBook is the unbooked part of the tracking, with a null
                                // quantity counted as 0. Example: tracking 10, bookings 4 and 3,
                                // so qtyToBook is 3; cancelling 5 leaves qtyToDecrease = 2 to take
                                // from bookings.
                                double qtyToBook = (trk.Quantity ?? 0) - totalBooking;
                                // La quantité à annuler dépasse-t-elle la quantité non réservée
                                if (cancelDeliveriesDto.QuantityToCancel > qtyToBook)
                                {
                                    // Dans ce cas libérer d'abord les réservations manuelles
                                    double qtyToDecrease = cancelDeliveriesDto.QuantityToCancel - qtyToBook;
                                    // Manual bookings have no NestingId; PackingList bookings are
                                    // never released here. Newest first, a booking that fits
                                    // wholly in the remainder is deleted, otherwise it is reduced.
                                    // Example: remainder 2 and newest booking 3, so the booking
                                    // becomes 1 and the loop stops.
                                    foreach (IBooking boo in bookingsToUnbook.Where(x => x.NestingId is null && x.Origin != BookingOrigins.PackingList).OrderByDescending(x => x.BookingDateTime))
                                    {
                                        if (qtyToDecrease >= boo.Quantity)
                                        {
                                            bookingToDeleteList.Add(boo);
                                            qtyToDecrease -= boo.Quantity;
                                        }
                                        else
                                        {
                                            boo.Quantity -= qtyToDecrease;
                                            bookingToUpdateList.Add(boo.ToSaveDto());
                                            qtyToDecrease = 0;
                                        }
                                        if (qtyToDecrease == 0) break;
                                    }
                                    // Si on en est toujours là il faut segmenter sur les réservations de type Neststk
                                    if (qtyToDecrease > 0)
                                    {
                                        // Same newest-first release over bookings with a
                                        // NestingId, also adjusting the neststk row linked to each
                                        // booking.
                                        foreach (IBooking boo in bookingsToUnbook.Where(x => x.NestingId is not null && x.Origin != BookingOrigins.PackingList).OrderByDescending(x => x.BookingDateTime))
                                        {
                                            if (qtyToDecrease >= boo.Quantity)
                                            {
                                                bookingToDeleteList.Add(boo);
                                                qtyToDecrease -= boo.Quantity;
                                                // OriginId is converted with ToInt32(0) before
                                                // comparing it with the booking id; neststkList is
                                                // accessed null-conditionally.
                                                INeststk? nst = neststkList?.FirstOrDefault(x => x.OriginId.ToInt32(0) == boo.Id);
                                                if (nst != null)
                                                {
                                                    // Whole booking released: a BardeAutocaled row with
                                                    // bars returns to NestingStock with Quantity reset
                                                    // to BarsQuantity, a BardeAutocaled row without bars
                                                    // is deleted, and any other lock is turned into
                                                    // NestingStock with its NestingId queued for the
                                                    // type change.
                                                    if (nst.LockFlag == NestingStockLock.BardeAutocaled && nst.BarsQuantity > 0)
                                                    {
                                                        nst.LockFlag = NestingStockLock.NestingStock;
                                                        nst.OriginId = null;
                                                        nst.Quantity = nst.BarsQuantity;
                                                        neststkListToUpdate.Add(nst);
                                                    }
                                                    else if (nst.LockFlag == NestingStockLock.BardeAutocaled)
                                                    {
                                                        neststkIdsToDelete.Add(nst.Id);
                                                    }
                                                    else
                                                    {
                                                        nst.LockFlag = NestingStockLock.NestingStock;
                                                        nst.OriginId = null;
                                                        neststkListToUpdate.Add(nst);
                                                        neststkIdsToChangeTypeFromNeststk.Add(nst.NestingId);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // Partial release: the booking keeps the rest, and
                                                // that reduced quantity is what the clones below
                                                // receive.
                                                boo.Quantity -= qtyToDecrease;
                                                bookingToUpdateList.Add(boo.ToSaveDto());
                                                INeststk? nst = neststkList?.FirstOrDefault(x => x.OriginId.ToInt32(0) == boo.Id);
                                                if (nst != null)
                                                {
                                                    // The row is only shrunk when it stays
                                                    // BardeAutocaled and either has no bars or keeps at
                                                    // least BarsQuantity. Example: Quantity 10,
                                                    // BarsQuantity 4, remove 3, so 7 >= 4 and Quantity
                                                    // becomes 7.
                                                    if (nst.LockFlag == NestingStockLock.BardeAutocaled
                                                        && ((nst.BarsQuantity > 0 && nst.Quantity - qtyToDecrease >= nst.BarsQuantity) || nst.BarsQuantity == 0))
                                                    {
                                                        nst.Quantity -= qtyToDecrease.ToInt32();
                                                        neststkListToUpdate.Add(nst);
                                                    }
                                                    else if (nst.LockFlag == NestingStockLock.BardeAutocaled
                                                        && nst.BarsQuantity > 0 && nst.Quantity - qtyToDecrease < nst.BarsQuantity)
                                                    {
                                                        nst.LockFlag = NestingStockLock.NestingStock;
                                                        nst.OriginId = null;
                                                        nst.Quantity = nst.BarsQuantity;
                                                        neststkListToUpdate.Add(nst);
                                                        INeststk nstClone = (INeststk)nst.Clone();
                                                        nstClone.Id = 0;
                                                        nstClone.LockFlag = NestingStockLock.BardeAutocaled;
                                                        nstClone.StockType = ValvoNia.Base.Enums.StockType.CommissionDetail;
                                                        nstClone.OriginId = boo.Id.ToString();
                                                        nstClone.Quantity = boo.Quantity.ToInt32();
                                                        neststkListToUpdate.Add(nstClone);
                                                    }
                                                    else
                                                    {
                                                        nst.LockFlag = NestingStockLock.NestingStock;
                                                        nst.OriginId = null;
                                                        neststkListToUpdate.Add(nst);
                                                        INeststk nstClone = (INeststk)nst.Clone();
                                                        nstClone.Id = 0;
                                                        nstClone.LockFlag = NestingStockLock.BardeAutocaled;
                                                        nstClone.StockType = ValvoNia.Base.Enums.StockType.CommissionDetail;
                                                        nstClone.OriginId = boo.Id.ToString();
                                                        nstClone.Quantity = boo.Quantity.ToInt32();
                                                        neststkListToUpdate.Add(nstClone);
                                                        neststkIdsToChangeTypeFromNeststk.Add(nst.NestingId);
                                                    }
                                                }
                                                // A partial release always absorbs the whole
                                                // remainder, so the loop ends below.
                                                qtyToDecrease = 0;
                                            }
                                            if (qtyToDecrease == 0) break;
                                        }
                                    }
                                }
                            }
                            // A partial cancel subtracts the quantity from the detail, its dldp,
                            // the stock movement and the tracking; an exact cancel subtracts it
                            // from the detail and dldp and queues the movement and tracking for
                            // deletion.
                            if (cancelDeliveriesDto.QuantityToCancel < trk.Quantity)
                            {
                                dld.Quantity -= cancelDeliveriesDto.QuantityToCancel;
                                if (dldp is not null)
                                    dldp.Quantity -= cancelDeliveriesDto.QuantityToCancel.ToInt32();
                                // The previous quantity must be copied before the subtraction on
                                // the next line.
                                stm.PreviousQuantity = stm.Quantity;
                                stm.Quantity -= cancelDeliveriesDto.QuantityToCancel.ToInt32();
                                stmToUpdateList.Add(stm);
                                trk.Quantity -= cancelDeliveriesDto.QuantityToCancel.ToInt32();
                                trkToUpdateList.Add(trk);
                            }
                            else if (cancelDeliveriesDto.QuantityToCancel == trk.Quantity)
                            {
                                dld.Quantity -= cancelDeliveriesDto.QuantityToCancel;
                                if (dldp is not null)
                                    dldp.Quantity -= cancelDeliveriesDto.QuantityToCancel.ToInt32();
                                stmToDeleteList.Add(stm);
                                trkToDeleteList.Add(trk);
                            }
                        }
                    }
                }
                // A touched detail reopens its order detail by moving FullyDelivered back to
                // InProgress; other statuses are left unchanged.
                if (dld.Quantity < dldQuantity)
                {
                    if (orderDetailList is not null)
                    {
                        if (orderDetailList.Count > 0)
                        {
                            IOrderDetail? dl = orderDetailList.FirstOrDefault(x => x.Id == dld.OrderDetailId);
                            if (dl is not null)
                            {
                                if (dl is not null)
                                {
                                    if (dl.Status == ZalneBex.Enums.Stock.OrderDetailStatus.FullyDelivered)
                                    {
                                        dl.Status = ZalneBex.Enums.Stock.OrderDetailStatus.InProgress;
                                        orderDetailToUpdateList.Add(dl);
                                    }
                                }
                            }
                        }
                    }
                }
                // Exact zero comparison: only details cancelled to exactly 0.0 are deleted and
                // counted toward deleting the delivery.
                if (dld.Quantity == 0.0)
                {
                    if (dldp is not null)
                        dldpList.Add(dldp);
                    dldListToDelete.Add(dld);
                    dldCount++;
                }
                else if (dld.Quantity < dldQuantity)
                {
                    if (dldp is not null)
                        dldpListQty.Add(dldp);
                    dldListToUpdate.Add(dld);
                }
            }
            // A delivery is removed only when every one of its details reached zero.
            if (dldCount == dldListCount) delIdsToDelete.Add(dlvId);
        }
        if (stmToUpdateList.Any())
        {
            // Writes begin here; the company comes from the first movement in the list.
            stockMovementService.Value.UpdateStockMovementsPOCO(stmToUpdateList.First().CompanyId, new StockMovementList(stmToUpdateList.Select(stm => stm as StockMovement)!));
        }
        if (bookingToDeleteList.Any())
        {
            bookingService.Value.DeleteBookings([.. bookingToDeleteList.Select(boo => boo.Id)], true);
        }
        // Stock movements whose parent is being deleted are added too, but only one level down and
        // only among the movements loaded for these details.
        if (stmToDeleteList.Any())
        {
            HashSet<int> stmToDeleteListIds = [.. stmToDeleteList.Select(stm => stm.Id)];
            List<IStockMovement> linkedStmList = [.. stmList.Where(stm => stm.ParentStockMovementId.HasValue && stmToDeleteListIds.Contains(stm.ParentStockMovementId.Value))];
            if (linkedStmList.Any())
            {
                stmToDeleteList.AddRange(linkedStmList);
            }
            // Rebuilt because linked children may have been appended to the list.
            stmToDeleteListIds = [.. stmToDeleteList.Select(stm => stm.Id)];
            DeleteStockMovementsByIdsOrigin origin = fromDeleteStockMovement
                ? DeleteStockMovementsByIdsOrigin.FromCancelDeliveriesAfterDefault
                : DeleteStockMovementsByIdsOrigin.FromCancelDeliveries;
            stockMovementService.Value.DeleteStockMovementsByIdsPOCO(stmToDeleteList.First().CompanyId, stmToDeleteListIds, origin);
        }
        if (neststkListToUpdate.Any())
        {
            nestingStockService.Value.SaveNestingStockListPOCO(neststkListToUpdate);
        }
        if (neststkIdsToDelete.Any())
        {
            nestingStockService.Value.DeleteNestingStockByIds(neststkIdsToDelete);
        }
        if (neststkIdsToChangeTypeFromNeststk.Any())
        {
            nestingStockService.Value.SetNestingsStockChangeTypeFromNeststk(neststkIdsToChangeTypeFromNeststk);
        }
        if (bookingToUpdateList.Any())
        {
            bookingService.Value.SaveBookings(bookingToUpdateList, true);
        }
        if (trkToUpdateList.Any())
        {
            trackingService.Value.UpdateTrackingsPOCO(companyId, trkToUpdateList);
        }
        // Certificates are deleted before the trackings that reference them.
        if (trkToDeleteList.Any())
        {
            // Trie pour connaître les certificats qui pourront être supprimés
            HashSet<int> crtIdList = [.. trkToDeleteList.Where(trk => trk.CertificateId > 0).Select(x => x.CertificateId!.Value)];
            if (crtIdList.Any())
            {
                // A certificate is deleted when its NbTracking is not above the number of deleted
                // trackings that reference it. Example: NbTracking 2 with both trackings deleted
                // gives 2 <= 2, so it is removed; with only one deleted it is kept.
                List<ICertificate> crtToDeleteList = [.. trackingService.Value.GetCertificateWithNbTrackingsPOCO(crtIdList).Where(crt => crt.NbTracking <= trkToDeleteList.Count(trk => trk.CertificateId == crt.Id))];
                if (crtToDeleteList.Any())
                {
                    trackingService.Value.DeleteCertificates([.. crtToDeleteList.Select(crt => crt.Id)]);
                }
            }
            trackingService.Value.DeleteTrackings([.. trkToDeleteList.Select(trk => trk.Id)]);
        }
        // Order details are saved first; then each distinct order is reloaded with its status
        // history to fix the order header status.
        if (orderDetailToUpdateList.Any())
        {
            orderService.Value.UpdateOrderDetailsPOCO(orderDetailToUpdateList);
            List<IOrderStatus> statusHistory = [];
            List<IOrderDto> ordDtoList = [];
            foreach (int ordId in orderDetailToUpdateList.Select(dld => dld.OrderId).Distinct())
            {
                IOrderDto ordDto = orderService.Value.GetOrderById(ordId, OrderExpandMode.Statuses, OrderDetailExpandMode.None, TrackingExpandMode.None, CertificateExpandMode.None, DeliveryExpandMode.None, DeliveryDetailExpandMode.None, StockArticleExpandMode.None, ZalneBex.Enums.Base.ProductExpandMode.None);
                // A FullyDelivered order falls back to its latest other status by StatusDateTime,
                // or New when there is none; Statuses is cleared before the update.
                if (ordDto.Status == OrderStatusValue.FullyDelivered)
                {
                    var status = ordDto.Statuses!.Where(ors => ors.Status != OrderStatusValue.FullyDelivered)
                        .OrderByDescending(ors => ors.StatusDateTime).FirstOrDefault();
                    ordDto.Status = status?.Status ?? OrderStatusValue.New;
                    ordDto.Statuses = null;
                }
                // A FullyDelivered history entry is queued for each order, whatever its current
                // status, and deleted below.
                statusHistory.Add(new OrderStatus
                {
                    OrderId = ordId,
                    Status = OrderStatusValue.FullyDelivered,
                });
                ordDtoList.Add(ordDto);
            }
            orderService.Value.DeleteStatusHistoryByOrderIdsPOCO(statusHistory);
            // Only set when order details changed; otherwise UpdatedOrders is left unset.
            output.UpdatedOrders = new List<OrderDto>();
            foreach (IOrderDto ordDto in ordDtoList)
            {
                output.UpdatedOrders.Add(orderService.Value.UpdateOrder(ordDto, false) as OrderDto);
            }
        }
        // Delivery detail rows and deliveries are written last, after the records that were loaded
        // through them.
        if (dldpListQty.Any())
        {
            UpdateDeliveryDetailProjectsQuantityPOCO(dldpListQty);
        }
        if (dldpList.Any())
        {
            // dldp rows are deleted by their DeliveryDetailId, not by their own id.
            DeleteDeliveryDetailProjectByIds([.. dldpList.Select(dlp => dlp.DeliveryDetailId)]);
        }
        if (dldListToUpdate.Any())
        {
            UpdateDeliveryDetailsPOCO(dldListToUpdate);
        }
        if (dldListToDelete.Any())
        {
            DeleteDeliveryDetailByIds([.. dldListToDelete.Select(dld => dld.Id)]);
        }
        if (delIdsToDelete.Any())
        {
            DeleteDeliveryByIds(companyId, delIdsToDelete);
        }
        // Completing the scope after every write is what lets the transaction commit.
        scope.Complete();
        output.IsSuccess = true;
        return output;
    }
}
