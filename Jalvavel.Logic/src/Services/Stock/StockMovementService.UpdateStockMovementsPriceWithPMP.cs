/*
 * Deletes stock movements by id and, for the Default and FromCancelDeliveries origins, also
 * removes linked movements, cancels deliveries and re-checks stock. It also forwards PMP price
 * updates for movements to the repository, mapping DTOs to POCOs first. The delete runs in two
 * phases. First, a loop sorts each requested movement by origin and type and gathers the movements
 * to delete into a DeleteStockMovementsContext. The same loop gathers shipment and package detail
 * resets and feedback bar updates into a DeleteStockMovementManager, plus a list of delivery
 * cancellations. Second, one TransactionScope deletes, cancels deliveries, controls quantities and
 * bookings, recalculates PMP prices and applies the manager, so a throw anywhere rolls it all
 * back.
 */
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Exceptions;
using Jalvavel.Logic.Objects.Feedback;
using Jalvavel.Logic.Mappers.Stock;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Repositories;
using Jalvavel.Logic.Repositories.Stock;
using ZalneBex;
using ZalneBex.Enums;
using ZalneBex.Enums.Feedback;
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;
using System;
using System.Collections.Generic;
using System.Transactions;
using System.Linq;

namespace Jalvavel.Logic.Services.Stock
{
    internal partial class StockMovementService : ServiceBase, IStockMovementService
    {
        #region Public

        /// <summary>
        /// A null list stays null through the null-conditional Select and reaches the POCO overload
        /// as null.
        /// </summary>
        public void UpdateStockMovementsPriceWithPMP(List<IStockMovementDto> movementDtoList) => UpdateStockMovementsPriceWithPMPPOCO(movementDtoList?.Select(stm => StockMovementMapper.ToPoco.StockMovementDto(stm)).ToList());

        /// <summary>
        /// Does no work of its own and passes the list straight to the repository, so the PMP
        /// recalculation logic lives there.
        /// </summary>
        public void UpdateStockMovementsPriceWithPMPPOCO(List<IStockMovement> movementList) => stockMovementRepository.UpdateStockMovementsPriceWithPMP(movementList);

        /// <summary>
        /// Search stockMovements with delivery of specified tracking ids.
        /// </summary>
        /// <param name="startDateTime">Get stockMovements >= startDateTime.</param>
        /// <param name="endDateTime">Get stockMovements <= endDateTime.</param>
        public List<IStockMovementDto> GetByTrackingIds(HashSet<int> trkIds, DateTime? startDateTime, DateTime? endDateTime) => StockMovementMapper.ToDto.StockMovementList(stockMovementRepository.GetByTrackingIds(trkIds, startDateTime, endDateTime));

        /// <summary>
        /// Get list of stock movement by list of delivery detail ids
        /// </summary>
        /// <param name="deliveryDetailIds">Delivery detail ids.</param>
        public List<IStockMovement> GetStockMovementsByDeliveryDetailIdsPOCO(HashSet<int> deliveryDetailIds) => stockMovementRepository.GetStockMovementsByDeliveryDetailIds(deliveryDetailIds);

        /// <summary>
        /// Uses the Default origin, which takes the full path: classification, linked deletions,
        /// delivery cancellation and the stock controls.
        /// </summary>
        public int DeleteStockMovementsByIds(int cpyId, HashSet<int> stockMovementIds) => DeleteStockMovementsByIdsPOCO(cpyId, stockMovementIds, DeleteStockMovementsByIdsOrigin.Default);

        /// <summary>
        /// Delete stock movements and update stock of stock movement ids specified.
        /// </summary>
        /// <param name="cpyId">The company id</param>
        /// <param name="stockMovementIds">The stock movements ids to delete</param>
        /// <returns>Count of controlled stock movement</returns>
        public int DeleteStockMovementsByIdsPOCO(int cpyId, HashSet<int> stockMovementIds, DeleteStockMovementsByIdsOrigin origin = DeleteStockMovementsByIdsOrigin.Default)
        {
            // Stays 0 when the early guard below returns.
            var result = 0;
            // A null or empty id set returns 0 without loading anything or opening a transaction.
            if ((stockMovementIds?.Count ?? 0) <= 0) return result;

            // This origin skips classification, the transaction, the quantity and booking
            // controls, the PMP update and the manager, and returns the repository's own count.
            if (origin == DeleteStockMovementsByIdsOrigin.FromCancelDeliveriesAfterDefault)
            {
                result = stockMovementRepository.DeleteStockMovementsByIds(stockMovementIds);
                return result;
            }

            // Every lookup below searches only this loaded set, so a linked movement is queued
            // only if this call loaded it.
            var movements = GetStockMovementByIdsForDeletePOCO(stockMovementIds);
            var context = new DeleteStockMovementsContext();
            context.stockMovementToDeleteList = new Dictionary<int, IStockMovement>();
            var manager = new DeleteStockMovementManager();
            var cancelDeliveries = new List<CancelDeliveriesDto>();
            context.stockMovementToControlList = new Dictionary<int, StockMovement>();
            context.stockMovementToControlBookingList = new List<IStockMovement>();

            foreach (var stockMovementId in stockMovementIds)
            {
                var stockMovementToDelete = movements.FirstOrDefault(s => s.Id == stockMovementId);

                // Throwing here, before the transaction, leaves every movement in the call
                // undeleted, not just this one.
                if (stockMovementToDelete.MvtOrigin == StockMovementOrigin.Production)
                    throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.StockMovementCannotBeDeletedFromProduction, $"Le mouvement id : {stockMovementToDelete.Id} provient d'une production et ne peut pas être supprimé.");

                if (stockMovementToDelete.MvtOrigin == StockMovementOrigin.Reception && stockMovementToDelete.MvtType == StockMovementType.Add)
                {
                    // When OriginId is set, every other loaded movement that shares the same
                    // OriginId is queued for deletion too.
                    if (stockMovementToDelete.OriginId != null)
                    {
                        AddStockMovementToDelete(stockMovementToDelete, ref context);

                        foreach (var item in movements.Where(s => s.OriginId == stockMovementToDelete.OriginId && s.Id != stockMovementToDelete.Id))
                            AddStockMovementToDelete(item, ref context);

                        continue;
                    }
                    else
                    {
                        AddStockMovementToDelete(stockMovementToDelete, ref context);
                        continue;
                    }
                }

                if (stockMovementToDelete.MvtOrigin == StockMovementOrigin.Reception && stockMovementToDelete.MvtType == StockMovementType.Remove)
                {
                    // This mirrors the reception Add rule: a set OriginId also pulls in every
                    // other loaded movement that shares it.
                    if (stockMovementToDelete.OriginId != null)
                    {
                        AddStockMovementToDelete(stockMovementToDelete, ref context);

                        foreach (var item in movements.Where(s => s.OriginId == stockMovementToDelete.OriginId && s.Id != stockMovementToDelete.Id))
                            AddStockMovementToDelete(item, ref context);

                        continue;
                    }
                    else
                    {
                        AddStockMovementToDelete(stockMovementToDelete, ref context);
                        continue;
                    }
                }

                // Has no continue, but no later branch tests the Packing origin, so the movement
                // only falls to the end of the loop.
                if (stockMovementToDelete.MvtOrigin == StockMovementOrigin.Packing && stockMovementToDelete.MvtType == StockMovementType.Remove)
                {
                    AddStockMovementToDelete(stockMovementToDelete, ref context);

                    // Finds the reception movement with the same OriginId but a different Id.
                    // Nullable equality treats two nulls as equal, so a null OriginId matches
                    // reception movements whose OriginId is also null.
                    var mvtReceptionToDelete = movements.FirstOrDefault(s => s.OriginId == stockMovementToDelete.OriginId && s.MvtOrigin == StockMovementOrigin.Reception && s.Id != stockMovementToDelete.Id);

                    if (mvtReceptionToDelete != null)
                        AddStockMovementToDelete(mvtReceptionToDelete, ref context);
                }
                else if (stockMovementToDelete.MvtOrigin == StockMovementOrigin.Packing)
                {
                    // A Packing movement of any other type is neither queued nor linked.
                    if (stockMovementToDelete.MvtType == StockMovementType.Add)
                    {
                        AddStockMovementToDelete(stockMovementToDelete, ref context);

                        // Remove remove packing
                        var mvtPackingToRemove = movements.FirstOrDefault(s => s.OriginId == stockMovementToDelete.OriginId && s.MvtOrigin == StockMovementOrigin.Packing && s.MvtType == StockMovementType.Remove);

                        if (mvtPackingToRemove == null)
                            continue;

                        AddStockMovementToDelete(mvtPackingToRemove, ref context);
                        continue;
                    }
                }

                // Only Shipment removals with an OriginId are queued, and the OriginId is recorded
                // as a shipment detail id for the manager to reset. Without an OriginId, no branch
                // queues the movement.
                if (stockMovementToDelete.MvtOrigin == StockMovementOrigin.Shipment && stockMovementToDelete.MvtType == StockMovementType.Remove)
                {
                    if (stockMovementToDelete.OriginId != null)
                    {
                        AddStockMovementToDelete(stockMovementToDelete, ref context);
                        manager.ShipmentDetailIdToResetList.Add(stockMovementToDelete.OriginId.Value);
                        continue;
                    }
                }

                // Works like the Shipment branch, but records the OriginId as a package detail id
                // to reset.
                if (stockMovementToDelete.MvtOrigin == StockMovementOrigin.Package && stockMovementToDelete.MvtType == StockMovementType.Remove)
                {
                    if (stockMovementToDelete.OriginId != null)
                    {
                        AddStockMovementToDelete(stockMovementToDelete, ref context);
                        manager.PackageDetailIdToResetList.Add(stockMovementToDelete.OriginId.Value);
                        continue;
                    }
                }

                if (stockMovementToDelete.MvtOrigin == StockMovementOrigin.Cancel && stockMovementToDelete.MvtType == StockMovementType.Remove)
                {
                    if (stockMovementToDelete.OriginId != null)
                    {
                        AddStockMovementToDelete(stockMovementToDelete, ref context);

                        // Pulls in the reception movement that shares this cancel's OriginId, so
                        // the received item and its cancellation are deleted together.
                        var mvtReceptionToDelete = movements.FirstOrDefault(s => s.OriginId == stockMovementToDelete.OriginId && s.MvtOrigin == StockMovementOrigin.Reception && s.Id != stockMovementToDelete.Id);

                        if (mvtReceptionToDelete != null)
                            AddStockMovementToDelete(mvtReceptionToDelete, ref context);

                        // Reset feedack bar
                        var fbs = stockMovementToDelete.OriginId;

                        if (fbs == null)
                            continue;

                        var fbsId = fbs.GetValueOrDefault();

                        // The check is needed because Dictionary.Add throws on a duplicate key.
                        // The first entry for an OriginId is kept when several cancels share it.
                        if (manager.FeedbackBarStockToUpdateList.ContainsKey(fbsId))
                            continue;

                        manager.FeedbackBarStockToUpdateList.Add(fbsId, new FeedbackBarStock { FfcId = fbsId, Status = FeedbackBarStockStatus.ToConfirm, Message = "Mouvement : Article du Bon de réception retiré du stock" });
                        continue;
                    }
                }

                if (stockMovementToDelete.MvtOrigin == StockMovementOrigin.Cancel && stockMovementToDelete.MvtType == StockMovementType.Add)
                {
                    if (stockMovementToDelete.OriginId != null)
                    {
                        AddStockMovementToDelete(stockMovementToDelete, ref context);

                        // Set back associated barcode state
                        var barcodeMovement = movements.FirstOrDefault(s => s.Id == stockMovementToDelete.OriginId && s.MvtOrigin == StockMovementOrigin.Reception);

                        if (barcodeMovement == null)
                            continue;

                        // When the helper returns false for the reception movement, the feedback
                        // bar entry is not written.
                        if (AddStockMovementToDelete(barcodeMovement, ref context) == false)
                            continue;

                        // Reset feedack bar
                        var fbs = barcodeMovement.OriginId;

                        if (fbs == null)
                            continue;

                        var fbsId = fbs.GetValueOrDefault();

                        if (manager.FeedbackBarStockToUpdateList.ContainsKey(fbsId))
                            continue;

                        manager.FeedbackBarStockToUpdateList.Add(fbsId, new FeedbackBarStock { FfcId = fbsId, Status = FeedbackBarStockStatus.ToConfirm, Message = "Mouvement : Article du Bon de réception retiré du stock" });
                        continue;
                    }
                }

                if (stockMovementToDelete.MvtOrigin == StockMovementOrigin.Delivery && stockMovementToDelete.MvtType == StockMovementType.Add)
                {
                    if (stockMovementToDelete.OriginId != null)
                    {
                        // Only the Default origin cancels the delivery: it uses the
                        // delivery-specific helper and records a cancellation for this delivery
                        // detail.
                        if (origin == DeleteStockMovementsByIdsOrigin.Default)
                        {
                            AddDeliveryStockMovementToDelete(stockMovementToDelete, ref context);

                            // DeliveryId starts at 0 and is filled after the loop from the loaded
                            // delivery detail. TrackingId must be set here, because .Value on a
                            // null TrackingId throws.
                            cancelDeliveries.Add(new CancelDeliveriesDto
                            {
                                DeliveryId = 0,
                                DeliveryDetailId = stockMovementToDelete.OriginId.Value,
                                TrackingId = stockMovementToDelete.TrackingId.Value,
                                QuantityToCancel = stockMovementToDelete.Quantity
                            });

                            // Search remove movement
                            var mvtRemove = movements.FirstOrDefault(s => s.OriginId == stockMovementToDelete.OriginId && s.MvtOrigin == StockMovementOrigin.Delivery && s.MvtType == StockMovementType.Remove);

                            if (mvtRemove == null)
                                continue;

                            AddDeliveryStockMovementToDelete(mvtRemove, ref context);
                            continue;
                        }

                        // With FromCancelDeliveries, the movement is queued plainly with no new
                        // cancellation record. Any other origin leaves it untouched.
                        if (origin != DeleteStockMovementsByIdsOrigin.FromCancelDeliveries)
                            continue;

                        AddStockMovementToDelete(stockMovementToDelete, ref context);
                        continue;
                    }
                }

                // Delivery removals with an OriginId are queued whatever the origin is.
                if (stockMovementToDelete.MvtOrigin == StockMovementOrigin.Delivery && stockMovementToDelete.MvtType == StockMovementType.Remove)
                {
                    if (stockMovementToDelete.OriginId != null)
                    {
                        AddStockMovementToDelete(stockMovementToDelete, ref context);
                    }
                }
            }

            // DeliveryIds are resolved before the transaction opens, so an unknown detail id
            // throws before anything is deleted.
            if (cancelDeliveries.Count > 0)
            {
                var deliveryDetails = deliveryService.Value.GetDeliveryDetailByIdsPOCO(cancelDeliveries.Select(x => x.DeliveryDetailId).ToHashSet());

                foreach (var cancelDeliveryDto in cancelDeliveries)
                {
                    var deliveryDetail = deliveryDetails?.FirstOrDefault(x => x.Id == cancelDeliveryDto.DeliveryDetailId);

                    // A cancellation with no matching delivery detail aborts the whole call,
                    // because CancelDeliveries needs the real DeliveryId.
                    if (deliveryDetail == null)
                        throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.CannotFindDeliveryDetailFromCancelDeliveries, $"Le bon de livraison du détail de livraison id : {cancelDeliveryDto.DeliveryDetailId} n'existe pas.");

                    cancelDeliveryDto.DeliveryId = deliveryDetail.DeliveryId;
                }
            }

            // Nothing below persists unless trans.Complete() is reached. Any exception disposes
            // the scope uncompleted and rolls back the enlisted work.
            using (TransactionScope trans = new TransactionScope())
            {
                // Deletes by the keys of the context dictionary, so a movement queued more than
                // once is deleted once.
                stockMovementRepository.DeleteStockMovementsByIds(context.stockMovementToDeleteList.Keys.ToHashSet());
                // The result is the size of the control list, which can differ from the number of
                // rows deleted.
                result = context.stockMovementToControlList.Count;

                if (cancelDeliveries.Count > 0)
                    deliveryService.Value.CancelDeliveries(cpyId, cancelDeliveries, null, true);

                // Runs the repository's quantity control on the control list after the rows are
                // gone.
                stockMovementRepository.PostMovementsQuantitiesControl(new StockMovementList(context.stockMovementToControlList.Values));

                // Checks only the movements collected for the booking control, against stock
                // levels read after the deletion inside the same transaction.
                if (context.stockMovementToControlBookingList.Count > 0)
                {
                    var stockLevelFilter = new StockLevelFilterDto
                    {
                        CompanyId = cpyId,
                        StockArticleIds = context.stockMovementToControlBookingList.Select(x => x.StockArticleId).ToHashSet(),
                        StorageDetail = true,
                        TrackingDetail = true
                    };

                    var stockLevels = stockManagementService.Value.GetStockLevels(stockLevelFilter);

                    var stockMovementWithoutFinalStockList = new List<IStockMovement>();

                    foreach (var stockMovementToControlBooking in context.stockMovementToControlBookingList)
                    {
                        // Matches a stock level on both article and tracking id. Each
                        // booking-control movement must have a TrackingId, because .Value is read
                        // here.
                        var stockLevel = stockLevels.FirstOrDefault(x => x.StockArticleId == stockMovementToControlBooking.StockArticleId && x.TrackingId == stockMovementToControlBooking.TrackingId.Value);

                        if (stockLevel != null)
                        {
                            // Any negative available quantity after the deletion throws, which
                            // rolls back the deletion and the delivery cancellations.
                            if (stockLevel.AvailableQuantity < 0)
                                throw new LogicException(ErrorCode.StockQuantityCannotBeNegative);
                        }
                        else stockMovementWithoutFinalStockList.Add(stockMovementToControlBooking);
                    }

                    // When a movement's article and tracking id have no stock level row, its
                    // bookings are summed instead. For example, bookings of 2 and 3 for the same
                    // article and tracking give 5, which is greater than 0, so the call throws.
                    if (stockMovementWithoutFinalStockList.Count > 0)
                    {
                        // Bookings are loaded for the tracking ids of every booking-control
                        // movement, but only those without a stock level are checked against them.
                        var bookingList = bookingService.Value.GetBookingsByTrackingIdsPOCO(context.stockMovementToControlBookingList.Select(x => x.TrackingId.Value).ToHashSet());

                        foreach (var stockMovementWithoutFinalStock in stockMovementWithoutFinalStockList)
                        {
                            var controlledBookingQuantity = bookingList == null ? 0 : bookingList.Where(boo => boo.StockArticleId == stockMovementWithoutFinalStock.StockArticleId && boo.TrackingId == stockMovementWithoutFinalStock.TrackingId.Value).Sum(boo => boo.Quantity);

                            if (controlledBookingQuantity > 0)
                                throw new LogicException(ErrorCode.StockQuantityCannotBeNegative);
                        }
                    }
                }

                // PMP prices are recalculated only when the company has valuation enabled and the
                // valuation type is PMP. The list passed is the deleted movements, taken from the
                // context dictionary.
                if (SpConfiguration.Value.GetCompanyConfiguration(cpyId).ValuationEnabled && SpConfiguration.Value.GetCompanyConfiguration(cpyId).ValuationType == StockValuationType.PMP)
                    UpdateStockMovementsPriceWithPMPPOCO(context.stockMovementToDeleteList.Values.ToList());

                // Applies the shipment and package detail resets and the feedback bar updates
                // gathered in the loop, inside the same transaction.
                this.ManageDeleteStockMovement(manager);

                // Commits the deletion, cancellations, controls, PMP update and manager changes as
                // one unit.
                trans.Complete();
            }

            // Reached only after a commit, so a nonzero result means the deletion was committed.
            return result;
        }

        #endregion Public
    }
}
