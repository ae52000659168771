/*
 * Folds the current nesting's consolidated sub-stock entries into save lists that are shared
 * across the service. For each entry, the code looks up its parent stock record and the allocation
 * named by its origin id in nstToSaveList and odpToSaveList. If the parent also exists in another
 * nesting, that nesting's allocation is split or moved into this nesting and the other nesting's
 * record is reserved. Otherwise the parent itself is turned into a consolidated main-stock record,
 * or one is split off from it. New rows get Id 0 and a fresh insert key from the decrementing
 * counters. updateNST, updateODP and the nestingStockManager lists record what changed for later
 * save steps.
 */
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Nesting;
using Jalvavel.Logic.Objects.Stock;
using System.Linq;
using System.Transactions;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Logic.Repositories.Nesting;
using Jalvavel.Logic.Services.Base;
using Jalvavel.Logic.Repositories.Stock;
using ZalneBex;
using ZalneBex.Enums;
using ZalneBex.Nesting;
using ZalneBex.Enums.Nesting;
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;
using CommonSqlDbType = ZalneBex.Enums.Base.CommonSqlDbType;


namespace Jalvavel.Logic.Services.Nesting
{
    internal partial class NestingStockService : ServiceBase, INestingStockService
    {
        private void ProcessConsolidatedSubStocks()
        {
            // Only sub-stock entries are taken, and the selection is materialised once with ToList
            // before the loop starts adding to the save lists.
            var nstToDelete = nestingNestingStockDto.NestingStockDtoList
                .Where(nst => nst.StockType == StockType.ConsolidatedSubStock).ToList();
            foreach (var nstToProcess in nstToDelete)
            {
                // The parent is looked up among records already queued for saving, so edits to
                // existingNST below change that queued object itself.
                var existingNST = nstToSaveList.FirstOrDefault(nst => nst.Id == nstToProcess.ParentId);
                var odtId = nstToProcess.OriginId.ToInt32(0);
                // The odtId guard keeps an origin id of 0 from matching any allocation, so such an
                // entry never merges into an existing one.
                var odpExistingUsed =
                    odpToSaveList.FirstOrDefault(odp => odtId != 0 && odp.Id == odtId);
                // Finds the stock record already pointing at that allocation through its string
                // origin id; it is null whenever no allocation was found.
                var nstExistingUsed = nstToSaveList.FirstOrDefault(nst =>
                    odpExistingUsed != null && nst.OriginId == odpExistingUsed.Id.ToString());
                // A parent found in another nesting's list sends the entry down the transfer
                // branch; the null-conditional makes a missing list count as no match.
                var nstForOtherNesting = nstOtherNestingList?.Where(nst => nst.Id == nstToProcess.ParentId).FirstOrDefault();
                if (nstForOtherNesting != null && nstToProcess.Quantity > 0)
                {
                    // The other nesting's allocation is matched by order detail and project, not
                    // by id.
                    var odpToSave = odpOtherNestingList.FirstOrDefault(odp =>
                        odp.OrderDetailId == nstForOtherNesting.StockOrderDetailId &&
                        odp.ProjectId == nstForOtherNesting.ProjectId);
                    INeststk newNest = new Neststk();

                    // Partial transfer, where the other nesting keeps the difference. Example:
                    // other record 10 and sub entry 4 give allocation 10→6, a new allocation of 4,
                    // a remainder record of 6, the original record cut to 4, and the parent
                    // reduced by 4.
                    if (nstForOtherNesting.Quantity > nstToProcess.Quantity)
                    {
                        updateNST = true;
                        updateODP = true;
                        odpToSave.Quantity = odpToSave.Quantity - nstToProcess.Quantity.ToDouble();
                        odpToSaveList.Add(odpToSave);
                        // The clone carries the transferred quantity into this nesting; Id 0 plus
                        // a unique insert key marks it as a new row.
                        var newOdpToSave = (OrderDetailProject)odpToSave.Clone();
                        newOdpToSave.Id = 0;
                        newOdpToSave.InsertKey = odpInsertKey;
                        odpInsertKey--;
                        newOdpToSave.NestingId = nestingNestingStockDto.Id;
                        newOdpToSave.Quantity = nstToProcess.Quantity.ToDouble();
                        // A different contract or project moves production to another owner, so
                        // the order detail and its order are queued for the production-change
                        // update.
                        if (newOdpToSave.ContractId != nstToProcess.ContractId ||
                            newOdpToSave.ProjectId != nstToProcess.ProjectId)
                        {
                            newOdpToSave.ContractId = nstToProcess.ContractId;
                            newOdpToSave.ProjectId = nstToProcess.ProjectId;
                            newOdpToSave.ProductionChange = OrderDetailProjectProductionChange.Increased;
                            var odt = odtOtherNestingList.FirstOrDefault(od => od.Id ==
                                newOdpToSave.OrderDetailId);
                            nestingStockManager.OrderDetailToSetProductionIncreasedList.Add(odpToSave.OrderDetailId);
                            nestingStockManager.OrderToSetProductionChangeList.Add(odt.OrderId);
                        }

                        odpToSaveList.Add(newOdpToSave);
                        // The remainder for the other nesting becomes a new record. The original
                        // record keeps its id, is cut to the transferred quantity and is reserved.
                        var newNstForOtherNesting = (INeststk)nstForOtherNesting.Clone();
                        newNstForOtherNesting.InsertKey = nstInsertKey;
                        nstInsertKey--;
                        newNstForOtherNesting.Id = 0;
                        newNstForOtherNesting.Quantity = newNstForOtherNesting.Quantity - nstToProcess.Quantity;
                        nstToSaveList.Add(newNstForOtherNesting);
                        // The remainder quantity is passed with the consolidated flag so the
                        // update targets the other nesting's original record id.
                        ExecuteUpdateProces(id: nstForOtherNesting.Id, db: newNstForOtherNesting, isUpdateQuery: true, newQuantity: newNstForOtherNesting.Quantity.ToInt32(0), isConsolidatedNst: true);
                        nstForOtherNesting.OriginId = null;
                        nstForOtherNesting.Quantity = nstToProcess.Quantity;
                        nstForOtherNesting.LockFlag = NestingStockLock.DataReserve;
                        nstToSaveList.Add(nstForOtherNesting);
                        // The new main-stock record is linked through the new allocation's insert
                        // key, because its id is still 0 here; the real id is only assigned when saved.
                        newNest = (INeststk)existingNST.Clone();
                        newNest.InsertKey = nstInsertKey;
                        nstInsertKey--;
                        newNest.Id = 0;
                        newNest.ContractId = odpToSave.ContractId;
                        newNest.ProjectId = odpToSave.ProjectId;
                        newNest.NestingId = nestingNestingStockDto.Id;
                        newNest.Quantity = nstToProcess.Quantity;
                        newNest.OriginId = newOdpToSave.InsertKey.ToString();
                        newNest.StockType = StockType.ConsolidatedMainStock;
                        nstToSaveList.Add(newNest);
                        // Here the parent loses only the transferred quantity and stays queued,
                        // unlike the full-transfer path below where it is deleted.
                        existingNST.Quantity = existingNST.Quantity - nstToProcess.Quantity;
                        nstToSaveList.Add(existingNST);
                        ExecuteUpdateProces(id: existingNST.Id, db: newNest, isUpdateQuery: true, newQuantity: 0);
                        // The other nesting is queued for update, and continue skips the
                        // full-transfer steps that follow.
                        nesToUpdateList.Add(nstForOtherNesting.NestingId);
                        continue;
                    }

                    // Full transfer: the other nesting holds no more than the sub entry, so its
                    // whole allocation moves to this nesting without a quantity change.
                    updateNST = true;
                    updateODP = true;
                    odpToSave.NestingId = nestingNestingStockDto.Id;
                    if (odpToSave.ContractId != nstToProcess.ContractId || odpToSave.ProjectId != nstToProcess.ProjectId)
                    {
                        odpToSave.ContractId = nstToProcess.ContractId;
                        odpToSave.ProjectId = nstToProcess.ProjectId;
                        odpToSave.ProductionChange = OrderDetailProjectProductionChange.Increased;
                        var odt = odtOtherNestingList.FirstOrDefault(od =>
                            od.Id ==
                            odpToSave.OrderDetailId);
                        nestingStockManager.OrderDetailToSetProductionIncreasedList.Add(odpToSave.OrderDetailId);
                        nestingStockManager.OrderToSetProductionChangeList.Add(odt.OrderId);
                    }

                    odpToSaveList.Add(odpToSave);
                    newNest = (INeststk)existingNST.Clone();
                    newNest.InsertKey = nstInsertKey;
                    nstInsertKey--;
                    newNest.Id = 0;
                    newNest.ContractId = odpToSave.ContractId;
                    newNest.ProjectId = odpToSave.ProjectId;
                    newNest.NestingId = nestingNestingStockDto.Id;
                    // The main-stock quantity follows the moved allocation rather than the sub
                    // entry, so it can be lower than the sub quantity.
                    newNest.Quantity = odpToSave.Quantity.ToInt32(0);
                    newNest.OriginId = odpToSave.Id.ToString();
                    newNest.StockType = StockType.ConsolidatedMainStock;
                    nstToSaveList.Add(newNest);
                    ExecuteUpdateProces(id: existingNST.Id, db: newNest, isUpdateQuery: true, newQuantity: 0);
                    // newNest replaces the parent, which is removed.
                    nstToDeleteList.Add(existingNST.Id);
                    nstForOtherNesting.OriginId = null;
                    nstForOtherNesting.LockFlag = NestingStockLock.DataReserve;
                    nstToSaveList.Add(nstForOtherNesting);
                    nesToUpdateList.Add(nstForOtherNesting.NestingId);
                }
                else
                {

                    // No transfer from another nesting applies, and an equal quantity means this
                    // sub entry consumes the whole parent.
                    if (existingNST.Quantity == nstToProcess.Quantity)
                    {
                        updateODP = true;
                        updateNST = true;
                        if (odpExistingUsed != null)
                        {
                            // When both the allocation named by the origin and a record pointing
                            // to it exist, the quantity is added to them instead of creating rows,
                            // and continue skips the conversion below.
                            if (nstExistingUsed != null)
                            {
                                odpExistingUsed.Quantity +=
                                    nstToProcess.Quantity.ToDouble();
                                nstExistingUsed.Quantity +=
                                    nstToProcess.Quantity.ToInt32(0);
                                ExecuteUpdateProces(id: existingNST.Id, db: nstExistingUsed, isUpdateQuery: false);
                                ExecuteUpdateProcesForConsolidateMainNst(existingNST);
                                continue;
                            }
                        }

                        // Otherwise a new allocation is built from the origin id and the sub
                        // entry, and the parent itself becomes the main-stock record, linked
                        // through the allocation's insert key.
                        var newOdtToSave = InsertOrderDetailProject(odtId, nstToProcess);
                        // A set other contract or project marks the new allocation as increased
                        // production and queues its order detail and order.
                        if (nstToProcess.OtherContractId != null || nstToProcess.OtherProjectId != null)
                        {
                            newOdtToSave.ProductionChange = OrderDetailProjectProductionChange.Increased;
                            var odt = odtListDto.FirstOrDefault(od =>
                                od.Id ==
                                odtId);
                            nestingStockManager.OrderDetailToSetProductionIncreasedList
                                .Add(newOdtToSave.OrderDetailId);
                            nestingStockManager.OrderToSetProductionChangeList.Add(odt.OrderId);
                        }

                        odpToSaveList.Add(newOdtToSave);
                        existingNST.ContractId = newOdtToSave.ContractId;
                        existingNST.ProjectId = newOdtToSave.ProjectId;
                        existingNST.OriginId = newOdtToSave.InsertKey.ToString();
                        existingNST.StockType = StockType.ConsolidatedMainStock;
                    }
                    else if (nstToProcess.Quantity > 0 && existingNST.Quantity > nstToProcess.Quantity)
                    {
                        // Partial use of a larger parent. Example: parent 10 and sub 3 add 3 to an
                        // existing allocation or a new one, and the parent ends at 7. A sub
                        // quantity above the parent's, or zero against a non-zero parent, matches
                        // neither branch and leaves the entry untouched.
                        updateODP = true;
                        updateNST = true;

                        // Unlike the equal-quantity case, the merge here needs both matches in one
                        // check, and no main-stock conversion follows it.
                        if (odpExistingUsed != null && nstExistingUsed != null)
                        {
                            odpExistingUsed.Quantity +=
                                nstToProcess.Quantity.ToDouble();
                            nstExistingUsed.Quantity +=
                                nstToProcess.Quantity.ToInt32(0);
                            ExecuteUpdateProces(id: existingNST.Id, db: nstExistingUsed, isUpdateQuery: false);
                        }
                        else
                        {
                            var newOdtToSave = InsertOrderDetailProject(odtId, nstToProcess);
                            if (nstToProcess.OtherContractId != null || nstToProcess.OtherProjectId != null)
                            {
                                newOdtToSave.ProductionChange = OrderDetailProjectProductionChange.Increased;
                                var odt = odtListDto.FirstOrDefault(od =>
                                    od.Id ==
                                    odtId);
                                nestingStockManager.OrderDetailToSetProductionIncreasedList
                                    .Add(newOdtToSave.OrderDetailId);
                                nestingStockManager.OrderToSetProductionChangeList.Add(odt.OrderId);
                            }

                            odpToSaveList.Add(newOdtToSave);
                            // A separate new record carries the allocation, and the parent stays
                            // in place with its reduced quantity.
                            var tmpNewNst = InsertNewNeststk(existingNST, newOdtToSave);
                            nstToSaveList.Add(tmpNewNst);
                            ExecuteUpdateProces(id: existingNST.Id, db: tmpNewNst, isUpdateQuery: false);
                        }

                        // Both paths above reach this line, so the parent always keeps only what
                        // the sub entry did not take.
                        existingNST.Quantity -= nstToProcess.Quantity.ToInt32(0);

                    }
                }
            }
        }
    }
}
