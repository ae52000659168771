/*
 * Reconciles nesting stock entries with order detail project rows after a nesting is edited, then
 * returns the result of the transaction context's save. Save runs four passes over shared local
 * lists. It first handles deleted new-stock entries, then reassigns order-nesting entries to plain
 * nesting stock or merges them into a sibling with the same origin. Next it turns
 * most-recent-successor new-stock entries into DTOs whose quantity is the sum of their bars. Last,
 * it splits quantities so each shortfall moves onto an entry for the order detail. Cloned rows get
 * Id 0 and negative insert keys, so each unsaved clone stays distinct.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base.Enums;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Nesting;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Repositories.Nesting;
using Jalvavel.Logic.Repositories.Stock;
using Jalvavel.Logic.Services.Base;
using ZalneBex;
using ZalneBex.Enums.Nesting;
using ZalneBex.Enums.Stock;
using ZalneBex.Nesting;
using ZalneBex.Stock;
#endregion

namespace Jalvavel.Logic.Services.Nesting
{
    internal partial class NestingStockService : ServiceBase, INestingStockService
    {
        #region Save

        /// <summary>
        /// Entries are matched across the passes by origin: an INeststk OriginId is a string
        /// holding an order detail id, which is either converted to int or compared with
        /// OrderDetailId.ToString().
        /// </summary>
        public Response Save(Jalvavel.Logic.Objects.Nesting.INestingStockManager nestingStockManager)
        {
            NestingNestingStockDto nestingNestingStockDto = (NestingNestingStockDto)nestingStockManager.INestingNestingStockDto;

            List<INeststk> nstToSaveList = new List<INeststk>();
            bool updateNST = false;
            // nstInsertKey and odpInsertKey are pre-decremented for each clone, giving -1, -2 and
            // so on, so every unsaved clone gets its own key below zero.
            int nstInsertKey = 0;

            // The cast requires NestBarList to be a List<INestBar> at runtime; any other list type
            // throws InvalidCastException.
            List<INestBar> barToSaveList = (List<INestBar>)nestingStockManager.NestBarList;

            OrderDetailProjectList odpToSaveList = new OrderDetailProjectList();
            // Materialised once, so every later pass searches the same snapshot of order details
            // grouped by origin.
            List<IOrderDetailDto> odtListDto = nestingNestingStockDto.NestingStockDtoList.OrderDetailToProcessGroupByOriginId.ToList();
            bool updateODP = false;
            int odpInsertKey = 0;
            // Only NewStock deletions are considered; for each, the project row whose
            // OrderDetailId matches the origin is deleted.
            foreach (var deletedNST in ((List<NeststkDto>)nestingNestingStockDto.DeletedNestingStockDtoList))
            {
                if (deletedNST.StockType == StockType.NewStock)
                {
                    IOrderDetailProject odp = odpToSaveList.FirstOrDefault(x => x.OrderDetailId == Convert.ToInt32(deletedNST.OriginId));
                    if (odp != null)
                        Del(odp);
                }
            }

            // Ids of the input entries typed OrderNesting; each is looked up in the save list and
            // skipped when absent.
            IEnumerable<NeststkDto> nstUsed = nestingNestingStockDto.NestingStockDtoList.Where(nst => nst.StockType == StockType.OrderNesting);
            List<int> nstIdUsed = nstUsed.Select(nst => nst.Id).ToList();
            foreach (int nstIdNotUsed in nstIdUsed)
            {
                INeststk nstNotUsed = nstToSaveList.FirstOrDefault(nst => nst.Id == nstIdNotUsed);
                if (nstNotUsed == null)
                    continue;
                IOrderDetailProject odpNotUsed = odpToSaveList.FirstOrDefault(odp => odp.OrderDetailId == Convert.ToInt32(nstNotUsed.OriginId));

                // Most-recent-successor entries keep their state, while entries carried over from
                // a predecessor are deleted outright.
                if (nstNotUsed.LockFlag == NestingStockLock.MostRecentSuccessor)
                    continue;

                if (nstNotUsed?.LockFlag == NestingStockLock.IsFromPredecessor)
                {
                    Del(nstNotUsed);
                    continue;
                }


                IOrderDetailDto odtNotUsed = odtListDto.FirstOrDefault(odtDto => odtDto.OrderDetailId == Convert.ToInt32(nstNotUsed.OriginId));
                // The loop goes on only when the order detail exists and the project row has a
                // nesting id; the null-conditional also skips the entry when no project row was
                // found.
                if (nstNotUsed == null || odtNotUsed == null)
                    continue;
                if (odpNotUsed?.NestingId is null)
                    continue;
                updateODP = true;
                updateNST = true;

                //Verificar se essa peça não existe na tabela deletada ja!
                INeststk nstPredecessor = nstToSaveList.FirstOrDefault(nst => nst != nstNotUsed && nst.OriginId == Convert.ToString(nstNotUsed.OriginId));
                // When another entry with the same origin exists, it absorbs this one's quantity,
                // e.g. 3 plus 2 gives 5, and both this entry and its project row are deleted.
                if (nstPredecessor != null)
                {
                    nstPredecessor.Quantity = nstPredecessor.Quantity + nstNotUsed.Quantity;
                    Del(odpNotUsed);
                    Del(nstNotUsed);
                    continue;
                }

                // Otherwise the entry is converted in place to plain Nesting stock, taking
                // contract and project from the order detail and its origin from the project row,
                // which is then deleted.
                nstNotUsed.ContractId = odtNotUsed.ContractId;
                nstNotUsed.OriginId = odpNotUsed.OrderDetailId.ToString();
                nstNotUsed.StockType = StockType.Nesting;
                nstNotUsed.ProjectId = odtNotUsed.ProjectId;
                WriteLog("", nstNotUsed.OriginId);

                Del(odpNotUsed);
            }

            _ = nestingNestingStockDto.Id; //nestingId

            // Starts from the input's NewStock DTOs; the loop below appends save-list entries
            // whose Id is not yet present.
            List<INeststkDto> nstCreatedByStockList = nestingNestingStockDto.NestingStockDtoList.Where(nst => nst.StockType == StockType.NewStock).ToList<INeststkDto>();
            foreach (INeststk nstCreatedByStock in nstToSaveList.Where(nst => nst.StockType == StockType.NewStock && nst.LockFlag == NestingStockLock.MostRecentSuccessor))
            {
                // An entry is skipped when the save list holds another entry with the same origin.
                if (nstToSaveList.Any(nst => nst != nstCreatedByStock && nst.OriginId == Convert.ToString(nstCreatedByStock.OriginId)))
                    continue;

                updateNST = true;
                // The entry is deleted even when a DTO with its Id already exists; only the DTO
                // addition is skipped then.
                Del(nstCreatedByStock);
                if (nstCreatedByStockList.Any(nst => nst.Id == nstCreatedByStock.Id))
                    continue;
                // A new DTO's quantity is the total of the bars pointing at the entry, e.g. bars
                // of 2 and 3 give 5.
                nstCreatedByStockList.Add(new NeststkDto
                {
                    Id = nstCreatedByStock.Id,
                    StockType = (StockType)(nstCreatedByStock.StockType),
                    OriginId = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32Nullable(nstCreatedByStock.OriginId),
                    Quantity = barToSaveList.Where(bar => bar.NeststkId == nstCreatedByStock.Id).Sum(bar => bar.Quantity)
                });
            }

            // Each DTO is paired with the save-list entry of the same Id and the project row of
            // its origin; most-recent-successor entries are left unchanged.
            foreach (NeststkDto nstToProcess in nstCreatedByStockList)
            {
                IOrderDetailProject odpToSave = odpToSaveList.Where(odp => odp.OrderDetailId == nstToProcess.OriginId).FirstOrDefault<IOrderDetailProject>();
                INeststk nstPredecessor = nstToSaveList.FirstOrDefault(nst => nst.Id == nstToProcess.Id);
                if (nstPredecessor == null)
                    continue;
                if (nstPredecessor.LockFlag != NestingStockLock.MostRecentSuccessor)
                {
                    // Only a shrink is processed: with the predecessor at 10 and the DTO at 6,
                    // newQuantity is 4; an equal or larger DTO quantity skips the entry.
                    if (!(nstToProcess.Quantity < nstPredecessor.Quantity))
                        continue;

                    updateNST = true;
                    double newQuantity = ValvoNia.Base.Extensions.ObjectExtensions.ToDouble(nstPredecessor.Quantity, 0) - ValvoNia.Base.Extensions.ObjectExtensions.ToDouble(nstToProcess.Quantity, 0);

                    // An entry from a predecessor just takes the DTO quantity, 6 in that example,
                    // and no project row is touched.
                    if (nstPredecessor.LockFlag == NestingStockLock.IsFromPredecessor)
                    {
                        nstPredecessor.Quantity = nstToProcess.Quantity;
                        continue;
                    }

                    if (odpToSave == null)
                        continue;
                    updateODP = true;
                    IOrderDetailDto odtToSave = odtListDto.FirstOrDefault(odtDto => odtDto.OrderDetailId == odpToSave.OrderDetailId);

                    // The 4 freed units go to the save-list entry whose origin is this order
                    // detail, or, when none exists, to a clone of the predecessor retargeted to
                    // the order detail as Nesting stock.
                    INeststk nstToOriginalDivisor = nstToSaveList.FirstOrDefault(nst => nst.OriginId == odpToSave.OrderDetailId.ToString());
                    if (nstToOriginalDivisor != null)
                    {

                        nstToOriginalDivisor.Quantity = nstToOriginalDivisor.Quantity + ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(newQuantity, 0);

                    }
                    else
                    {
                        INeststk nstForSave = (INeststk)(nstPredecessor as ICloneable).Clone();
                        nstForSave.Id = 0;
                        nstForSave.InsertKey = --nstInsertKey;

                        nstForSave.ProjectId = odpToSave.ProjectId;
                        nstForSave.ContractId = odpToSave.ContractId;
                        nstForSave.OriginId = odpToSave.OrderDetailId.ToString();
                        nstForSave.StockType = StockType.Nesting;
                        nstForSave.Quantity = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(newQuantity, 0);
                        nstToSaveList.Add(nstForSave);
                        WriteLog("", nstForSave.OriginId);
                    }

                    // The condition groups as PurchaseRequestNestingId > 0 and either a
                    // PurchaseRequestNestingId equal to NestingId or the two status values
                    // compared as shown; the branches inside then act on the row's production
                    // change.
                    if (odpToSave.PurchaseRequestNestingId > 0 && (odpToSave.PurchaseRequestNestingId == odpToSave.NestingId ||
                        odpToSave.PurchaseRequestNestingStatus == 30 && odpToSave.OrderDetailProjectNestingStatus != 30))
                    {
                        // A Sum row is marked Canceled and a clone typed To is added with its
                        // quantity reduced by newQuantity. The predecessor is reduced as well, and
                        // its OriginId becomes the clone's negative insert key, linking it to the
                        // unsaved row. The order detail id and order id are queued on the manager,
                        // and OrderId.Value throws when OrderId is null.
                        if (odpToSave.ProductionChange == OrderDetailProjectProductionChange.Sum)
                        {
                            odpToSave.ProductionChange = OrderDetailProjectProductionChange.Canceled;

                            IOrderDetailProject odpForSave = (odpToSave as Jalvavel.Logic.Objects.Stock.OrderDetailProject as ICloneable).Clone() as Jalvavel.Logic.Objects.Stock.OrderDetailProject;
                            odpForSave.Id = 0;
                            odpForSave.InsertKey = --odpInsertKey;

                            odpForSave.ProductionChange = OrderDetailProjectProductionChange.To;
                            odpForSave.Quantity -= newQuantity;
                            odpToSaveList.Add(odpForSave as Jalvavel.Logic.Objects.Stock.OrderDetailProject);

                            nstPredecessor.Quantity = nstPredecessor.Quantity - ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(newQuantity, 0);
                            nstPredecessor.OriginId = odpForSave.InsertKey.ToString();
                            nestingStockManager.OrderDetailToSetProductionReducedList.Add(odpToSave.OrderDetailId);
                            nestingStockManager.OrderToSetProductionChangeList.Add(odpToSave.OrderId.Value);
                        }
                        else
                        {
                            // A To row is reduced in place together with the predecessor; any
                            // other production change leaves both quantities as they are.
                            if (odpToSave.ProductionChange == OrderDetailProjectProductionChange.To)
                            {
                                odpToSave.Quantity -= newQuantity;
                                nstPredecessor.Quantity = nstPredecessor.Quantity - ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(newQuantity, 0);
                            }
                        }
                    }
                    else
                    {
                        // Outside the purchase-request case, both the row and the predecessor drop
                        // by newQuantity, e.g. from 10 to 6.
                        odpToSave.Quantity -= newQuantity;
                        nstPredecessor.Quantity = nstPredecessor.Quantity - ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(newQuantity, 0);
                    }
                    // A project row whose quantity reaches exactly zero is deleted together with
                    // its predecessor entry.
                    if (odpToSave.Quantity == 0)
                    {
                        Del(odpToSave as Jalvavel.Logic.Objects.Stock.OrderDetailProject);
                        Del(nstPredecessor);
                    }
                }
            }

            // The method returns the Response produced by the transaction context's Save.
            return Context.Transactions.Save();
        }
        #endregion
    }
}
