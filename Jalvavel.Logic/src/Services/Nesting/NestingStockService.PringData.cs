/*
 * Writes a batch of pending nesting changes to their services in a fixed order and moves bars from
 * one stock record to another before that write. PringData saves order detail projects, bookings,
 * nesting stock and bars, each only when its update flag is set. Each save supplies identifiers
 * that the next step copies onto records still holding negative temporary keys. It then runs the
 * stock manager, deletions, change-type updates and locks. UpdateStockById points bars at a new
 * stock record and sets updateBAR, so a later PringData call writes those bars.
 */
using Newtonsoft.Json;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Nesting;
using Jalvavel.Logic.Objects.Stock;
using ZalneBex;
using ZalneBex.Nesting;
using System.Linq;
using System.Transactions;

namespace Jalvavel.Logic.Services.Nesting
{
    internal partial class NestingStockService : ServiceBase, INestingStockService
    {
        private sealed partial class ik
        {
            /// <summary>
            /// The order of the blocks matters, because OriginId and NestDorrevikId links must be
            /// set before the records holding them are saved.
            /// </summary>
            internal void PringData()
            {
                if (updateODP)
                {
                    // Only the list returned by this save is searched for identifiers; when it is
                    // null, no OriginId is linked.
                    var odpSaved = (OrderDetailProjectList)bqq.orderService.Value.SaveOrderDetailProjectListPOCO(odpToSaveList.ToList<IOrderDetailProject>());
                    if (odpSaved != null)
                    {
                        // A negative OriginId marks raw coil or sheet stock not yet linked to a
                        // saved record. Each is linked to the first saved order detail project
                        // whose order key and reference both match.
                        foreach (var nstToLink in nstToSaveList.Where(nst =>
                            nst.StockType == StockType.Raw_Coil_Sheet && nst.OriginId.ToInt32() < 0))
                        {
                            var odp = odpSaved.FirstOrDefault(obj => obj.Order.OrderKey == nstToLink.OrderKey && obj.Order.OrderReference == nstToLink.OrderReference);
                            if (odp != null)
                            {
                                nstToLink.OriginId = odp.Id.ToString();
                            }
                        }
                    }
                }

                if (updateBOO)
                {
                    // The linking below reads Id from the same objects passed to this save, not
                    // from a returned list.
                    bqq.bookingService.Value.SaveBookingsPOCO(booToSaveList);
                    // Drop-off, project and other stock with a negative OriginId is linked to
                    // bookings, while raw coil or sheet stock is linked to order detail projects
                    // above.
                    var nstRawList = nstToSaveList.Where(nst => (nst.StockType == StockType.Drop_Off ||
                                                                 nst.StockType == StockType.Project ||
                                                                 nst.StockType == StockType.Other)
                                                                && nst.OriginId.ToInt32() < 0).ToList();
                    foreach (var nstToLink in nstRawList)
                    {
                        var boo = booToSaveList.FirstOrDefault(obj =>
                            obj.Order.OrderKey == nstToLink.OrderKey && obj.Order.OrderReference == nstToLink.OrderReference);
                        if (boo != null)
                        {
                            nstToLink.OriginId = boo.Id.ToString();
                        }
                    }
                }

                if (updateNST)
                {
                    // This save runs after both OriginId passes, so the saved stock carries those
                    // links. Its result supplies the new identifiers for the bars.
                    var nstListSaved = bqq.SaveNestingStockListPOCO(nstToSaveList);
                    if (nstListSaved != null)
                    {
                        //need save on the nesting that is created only

                        foreach (var barToLink in barToSaveList.Where(bar => bar.NestDorrevikId < 0))
                        {
                            // A negative NestDorrevikId on a bar is the temporary key held in
                            // NestDorrevikIdTmp. It is swapped for the identifier assigned by the save.
                            var nstToLink = nstListSaved.FirstOrDefault(nst => barToLink.NestDorrevikId ==  nst.NestDorrevikIdTmp);
                            if (nstToLink != null)
                            {
                                barToLink.NestDorrevikId = nstToLink.Id;
                            }
                        }

                        //other nesting I need to search the Material reference
                        if (barOtherNestingList != null && barOtherNestingList.Any())
                        {
                            // Bars from other nestings carry no temporary key, so they are matched
                            // on MaterialReference instead. Bars with a null reference are
                            // skipped, and the first saved stock with an equal reference wins.
                            foreach (var barToLink in barOtherNestingList.Where(bar => bar.MaterialReference != null))
                            {
                                var nstToLink = nstListSaved.FirstOrDefault(nst => barToLink.MaterialReference == nst.MaterialReference);
                                if (nstToLink != null)
                                {
                                    barToLink.NestDorrevikId = nstToLink.Id;
                                }
                            }
                        }
                    }
                }

                if (updateBAR)
                {
                    // Bar updates come after the stock save so that the replaced NestDorrevikId
                    // values are the ones written.
                    bqq.nestingService.Value.UpdateNestingBarsPOCO(barToSaveList);
                    if (barOtherNestingList != null && barOtherNestingList.Any())
                    {
                        bqq.nestingService.Value.UpdateNestingBarsPOCO(barOtherNestingList);
                    }
                }

                // Stock management and the deletions below run only after every save and link step
                // above.
                if (nestingStockManager != null)
                    bqq.ManageNestingStock(nestingStockManager);

                if (booToDeleteList != null && booToDeleteList.Any())
                    bqq.bookingService.Value.DeleteBookings(booToDeleteList.ToHashSet());

                if (nstToDeleteList != null && nstToDeleteList.Any())
                    bqq.DeleteNestingStockByIds(nstToDeleteList);

                // Change types are updated only for the nestings collected in nesToUpdateList.
                if (nesToUpdateList != null && nesToUpdateList.Any())
                    bqq.SetNestingsStockChangeTypeFromNeststk(nesToUpdateList);

                if (lockToAddList != null && lockToAddList.Any())
                {
                    foreach (var (tableName, nsthId) in lockToAddList)
                    {
                        // One lock is added for each table name and identifier pair, all using the
                        // machine identifier from nestingNestingStockDto.
                        bqq.lockService.Value.AddLock(170, tableName, nsthId, nestingNestingStockDto.MachineIdForLock);
                    }
                }
            }

            /// <summary>
            /// Updates a specific stock by identifier.
            /// </summary>
            /// <param name="nstCurrentId">The current nesting stock identifier.</param>
            /// <param name="nstNew">The New nesting stock.</param>
            /// <param name="ignoreCntCom"></param>
            /// <param name="barQty">Quantity of bar to update</param>
            /// <param name="fromOtherNestings">Update others nestings</param>
            internal void UpdateStockById(int nstCurrentId, INeststk nstNew, bool ignoreCntCom = false, int barQty = 0, bool fromOtherNestings = false)
            {
                // Counts moved bars so that the loops below can stop once barQty is reached.
                var barQtyUpdate = 0;
                // The flag picks which bar list is searched. Bars in the other list are not looked
                // at.
                if (fromOtherNestings)
                {
                    foreach (var eNestBar in barOtherNestingList.Where(bar => bar.NestDorrevikId == nstCurrentId))
                    {
                        updateBAR = true;
                        // The new IdOrInsertKey is stored as it is. For barToSaveList, a negative
                        // key is what PringData later swaps for the identifier returned by the
                        // save.
                        eNestBar.NestDorrevikId = nstNew.IdOrInsertKey;
                        // A barQty of zero or less means no limit, so every bar linked to
                        // nstCurrentId is moved. For example, barQty 2 with 5 matching bars moves
                        // only the first 2.
                        if (barQty <= 0)
                            continue;
                        barQtyUpdate++;
                        if (barQtyUpdate == barQty)
                            break;
                    }
                }
                else
                {
                    // Same rule as the loop above, applied to the bars of the nesting being saved.
                    foreach (var eNestBar in barToSaveList.Where(bar => bar.NestDorrevikId == nstCurrentId))
                    {
                        updateBAR = true;
                        eNestBar.NestDorrevikId = nstNew.IdOrInsertKey;
                        if (barQty <= 0)
                            continue;
                        barQtyUpdate++;
                        if (barQtyUpdate == barQty)
                            break;
                    }
                }
            }
        }
    }

}
