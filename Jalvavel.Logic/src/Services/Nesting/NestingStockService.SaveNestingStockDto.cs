/*
 * Collects the purchase request detail ids linked to nesting stock remnants that end up unused,
 * deleted by the user, emptied or created from the stock form, then uses those ids to mark, delete
 * or close purchase request data. The work reads and changes state held by the enclosing class:
 * nstToSaveList, barToSaveList, the updateODP and updateNST flags and the queues on
 * nestingStockManager. The ids are gathered first, then fetched from the purchase request service
 * in a single call, and only after that are repository deletes, closes and renumbering run.
 * GetCreatePurchaseRowByNst appends a new purchase request detail for a nesting stock row, using
 * counters kept in the ref data object so that consecutive calls get distinct keys and numbers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Newtonsoft.Json;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Logic.Mappers;
using Jalvavel.Logic.Mappers.Analysis;
using Jalvavel.Logic.Mappers.Base;
using Jalvavel.Logic.Mappers.Documents;
using Jalvavel.Logic.Mappers.Nesting;
using Jalvavel.Logic.Mappers.Stock;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Analysis;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Nesting;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Repositories.Analysis;
using Jalvavel.Logic.Repositories.Base;
using Jalvavel.Logic.Repositories.Documents;
using Jalvavel.Logic.Repositories.Nesting;
using Jalvavel.Logic.Repositories.Stock;
using Jalvavel.Logic.Services.Base;
using ZalneBex.Base;
using ZalneBex.Enums;
using ZalneBex.Enums.Analysis;
using ZalneBex.Enums.Base;
using ZalneBex.Enums.Nesting;
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;
using ZalneBex.Documents;
using ZalneBex.Nesting;
using ZalneBex.Analysis;

namespace Jalvavel.Logic.Services.Nesting
{
    internal partial class NestingStockService : ServiceBase, INestingStockService
    {
        private sealed partial class ik
        {
            /// <summary>
            /// Runs in three phases: queue detail ids from remnant rows, queue ids from purchase
            /// rows and stock-form rows, then resolve every queued id against the fetched purchase
            /// requests. The ref data supplies nstToProcessForPurchase, and this method may add
            /// entries to it.
            /// </summary>
            internal void SaveNestingStockDto(ref ForGetCreatePurchaseRowByNst data)
            {
                #region ---   Save nesting row   ---

                // May hold duplicates and zeros. The fetch below deduplicates through ToHashSet,
                // but the later Remove calls take out only one occurrence per id.
                List<int> lastPurchaseRqDetailIdToDelete = new List<int>();

                // retrive all nesting stock row that need to processing for this nesting
                var newRow = nestingNestingStockDto.NestingStockDtoList.Where(nst => nst.StockType == StockType.Remnant && nst.Quantity == 0 && nst.OtherNestingId == null)
                                                                       .Select(nst => nst.Id)
                                                                       .ToList();
                // Each id belongs to a remnant row with zero quantity that no other nesting uses.
                foreach (int nstIdNotUsed in newRow)
                {
                    var nestStockRowToDelete = nstToSaveList.FirstOrDefault(n => n.Id == nstIdNotUsed);

                    // LockFlag is read only for a row found in nstToSaveList; a missing row
                    // is skipped.
                    if (nestStockRowToDelete != null && nestStockRowToDelete.LockFlag == NestingStockLock.NoLock)
                    {
                        SaveNstFromNesting(nestStockRowToDelete);
                    }
                    else if (nestStockRowToDelete != null)
                    {
                        // A locked row that came from a purchase request queues that detail id and
                        // sets both update flags. It is then either merged into an equal row or
                        // detached from the purchase.
                        if (nestStockRowToDelete.OriginId != null )
                        {
                            updateODP = true;

                            updateNST = true;
                            lastPurchaseRqDetailIdToDelete.Add( nestStockRowToDelete.OriginId.ToInt32(0));

                            // When an equal row exists, it takes this row's quantity (for example
                            // 2 + 3 gives 5) and this row is saved through SaveNstFromNesting like
                            // an unlocked one.
                            var firstNstAlreadyExist = nstToSaveList.FirstOrDefault(GetEqualNstPredicate(NestDorrevikMapper.ToDto.NestDorrevik(nestStockRowToDelete), false));
                            if (firstNstAlreadyExist != null)
                            {
                                firstNstAlreadyExist.Quantity += nestStockRowToDelete.Quantity;
                                SaveNstFromNesting( nestStockRowToDelete);
                            }
                            else
                            {
                                // No equal row exists, so the row is kept, but its contract,
                                // project and origin are cleared because its detail id has already
                                // been queued above.
                                nestStockRowToDelete.ContractId = null;
                                nestStockRowToDelete.ProjectId = null;
                                nestStockRowToDelete.OriginId = null ;
                            }
                        }
                    }
                }

                // get the row deleted from user (also row that user modify at the beginning)
                var deletedRow = nestingNestingStockDto.DeletedNestingStockDtoList.Where(nst => nst.StockType == StockType.Remnant && nst.OriginId.ToInt32(0) > 0).ToList();

                // Only deleted remnants whose origin converts to a value above zero reach this
                // list.
                lastPurchaseRqDetailIdToDelete.AddRange(deletedRow.Select(nst => nst.OriginId.ToInt32(0)));



                #endregion ---   Save nesting row   ---

                #region ---   Process the purchase requirement for this nesting   ---

                // from teh purchaseRequirement is possible that purchase are deleted or move to production.
                if (data.nstToProcessForPurchase?.Any() == true)
                {
                    foreach (var nstToProcess in data.nstToProcessForPurchase)
                    {
                        // Purchase rows add their origin only when DeleteEmptyRows is set, their
                        // quantity is zero and they have an origin.
                        if (nestingNestingStockDto.DeleteEmptyRows)
                        {
                            if (nstToProcess.Quantity == 0)
                            {
                                if (nstToProcess.OriginId != null)
                                {
                                    lastPurchaseRqDetailIdToDelete.Add(nstToProcess.OriginId.Value);
                                }
                            }
                        }
                    }
                }
                #endregion ---   Process the purchase requirement for this nesting   ---

                #region ---   process stock create from stock form   ---

                // Handles rows with StockStatus NotUsable; each one goes through
                // SaveNstCreatedByStock in both branches below.
                foreach (var nstCreatedByStock in nstToSaveList.Where(n =>  n.StockStatus == StockStatus.NotUsable ))
                {
                    if (!nstToSaveList.Any(nstCreatedByStock.IsEqual))
                    {
                        // Reached only when no row in nstToSaveList is IsEqual to this one.
                        updateNST = true;

                        // in updateODP we have try to use all row that fit the remnant between nesting and stock ...  ( remove nest row and sum in the stock)
                        if (!barToSaveList.Any(bar => bar.IsEqual(nstCreatedByStock) && nestingNestingStockDto.DeleteEmptyRows == false))
                        {
                            // The first branch queues the origin, saves the row and then clears
                            // its origin. The DeleteEmptyRows test sits inside the bar predicate,
                            // so when it is true no bar matches and this branch is always taken.
                            lastPurchaseRqDetailIdToDelete.Add(nstCreatedByStock.OriginId.ToInt32(0));

                            SaveNstCreatedByStock(nstCreatedByStock);
                            nstCreatedByStock.OriginId = null;
                        }
                        else
                        {
                            // in this case the remenant in nesting is smaller of teh one between nesting and stock, we  try to use all row stock
                            SaveNstCreatedByStock( nstCreatedByStock);

                            // A bar equal to the row exists here. A purchase entry is added only
                            // if none already exists for the same article with a quantity; its
                            // quantity is the sum of that article's bars, for example bars of 2
                            // and 4 give 6.
                            if (!data.nstToProcessForPurchase.Any(n => n.StockArticleId == nstCreatedByStock.StockArticleId && n.Quantity != null))
                            {
                                data.nstToProcessForPurchase.Add(new NeststkDto
                                {
                                    Id = nstCreatedByStock.Id,
                                    StockType = nstCreatedByStock.StockType.Value,
                                    OriginId = nstCreatedByStock.OriginId.ToInt32Nullable(),
                                    Quantity = barToSaveList.Where(bar => bar.StockArticleId == nstCreatedByStock.StockArticleId)
                                                            .Sum(bar => bar.Quantity)
                                });
                            }
                        }
                    }
                }

                if (lastPurchaseRqDetailIdToDelete.Any())
                {
                    // Details are expanded because the loop below inspects each detail's
                    // ProductionChange.
                    var purchaseRequestDtoList = bqq.purchaseRequestService.Value.GetPurchaseRequestsByDetailIds(lastPurchaseRqDetailIdToDelete.ToHashSet(),
                                                                                                              PurchaseRequestExpandMode.Details,
                                                                                                              PurchaseRequestDetailExpandMode.DoNot);

                    var purIdEmptyToDelete = new HashSet<int>();
                    var purIdToClose = new HashSet<int>();

                    foreach (var nb in purchaseRequestDtoList)
                    {

                        // A request still pending goes whole into the delete set, and all its
                        // detail ids go into the close set. The continue skips the detail loop, so
                        // those queued ids stay in the list for the deletes below.
                        if (nb.Status == PurchaseRequestStatusValue.PendingForProcessing)
                        {
                            purIdEmptyToDelete.Add(nb.Id);
                            purIdToClose.UnionWith(nb.Details.Select(pud => pud.Id).ToList());
                            continue;
                        }

                        // Requests with no production change yet are queued to have one set.
                        if (nb.ProductionChange == PurchaseRequestProductionChange.NoChange)
                        {
                            nestingStockManager.PurchaseRequestToSetProductionChangeList.Add(nb.Id);
                        }

                        // When the nesting is being deleted, every request that is not pending is
                        // also queued for release.
                        if (nestingNestingStockDto.DeleteNesting == true)
                        {
                            nestingStockManager.PurchaseRequestToReleaseFromNestingList.Add(nb.Id);
                        }

                        // find all prd row to use for set prd status in all PRD
                        foreach (var prd in nb.Details)
                        {
                            // Only details whose ids were queued are handled; each one is either
                            // queued for update through a mapped save copy or causes a throw.
                            if (lastPurchaseRqDetailIdToDelete.Contains(prd.Id))
                            {
                                // A detail with no change keeps its old amount, so Quantity 4
                                // becomes PreviousQuantity 4 and Quantity 0.
                                if (prd.ProductionChange == PurchaseRequestDetailProductionChange.NoChange)
                                {
                                    var prdSave = PurchaseRequestMapper.ToSave(prd);
                                    prdSave.ProductionChange = PurchaseRequestDetailProductionChange.MustDelete;
                                    prdSave.PreviousQuantity = prd.Quantity;
                                    prdSave.Quantity = 0;
                                    nestingStockManager.PurchaseRequestDetailToUpdateKeyList.Add(prdSave);
                                }
                                else if (prd.ProductionChange == PurchaseRequestDetailProductionChange.MustUseQuantityFromDeleteNesting)
                                {
                                    // Unlike the branch above, PreviousQuantity is not overwritten
                                    // here.
                                    var prdSave = PurchaseRequestMapper.ToSave(prd);
                                    prdSave.ProductionChange = PurchaseRequestDetailProductionChange.MustDelete;
                                    prdSave.Quantity = 0;
                                    nestingStockManager.PurchaseRequestDetailToUpdateKeyList.Add(prdSave);
                                }
                                // in this case all purchase request row must be delete but if we are sure that nesting is not deleted
                                else if (prd.ProductionChange == PurchaseRequestDetailProductionChange.MustDelete && nestingNestingStockDto.DeleteNesting == false)
                                {
                                    // A detail already marked MustDelete while the nesting is kept
                                    // stops the whole save with a business error, before its id is
                                    // removed.
                                    throw bqq.GetBusinessErrorLogicException(BusinessErrorMessageEnum.SERVER_INTERNAL_ERROR,
                                        $"This purchaserequest: {Environment.NewLine}{prd.Id} can not be processed because is already close");
                                }

                                // After this, the ids left are those of pending requests, ids that
                                // matched no fetched request, and second copies of duplicates.
                                lastPurchaseRqDetailIdToDelete.Remove(prd.Id);
                            }
                        }
                    }

                    // now delete all empty row from database
                    if (lastPurchaseRqDetailIdToDelete.Any())
                    {
                        // Repository deletes run only when at least one pending request was found;
                        // otherwise the leftover ids are not deleted.
                        if (purIdEmptyToDelete.Any())
                        {
                            // Details are deleted first so that the requests in purIdEmptyToDelete
                            // can be removed as empty in the next call.
                            bqq.purchaseRequestRepository.DeleteByPurchaseRequestDetailIds(lastPurchaseRqDetailIdToDelete.ToHashSet());

                            // delete empty purchase Request
                            bqq.purchaseRequestRepository.DeleteEmptyPurchaseRequests(purIdEmptyToDelete);

                            bqq.purchaseRequestRepository.ClosePurchaseRequestByDetailsId(purIdToClose);

                            // reorder the nextPrdIndex
                            foreach (var prdToRenum in purIdEmptyToDelete)
                            {
                                // Renumbering runs once per request id collected as empty.
                                bqq.purchaseRequestRepository.RenumberPurchaseRequestDetails(prdToRenum);
                            }
                        }
                    }
                }

                if (nestingNestingStockDto.DeleteNesting == true)
                {
                    // Release goes by the nesting's own Id, separately from the per-request
                    // release queue filled above.
                    bqq.purchaseRequestRepository.ReleasePurchaseRequests(nestingNestingStockDto.Id);
                }

                #endregion ---   Process/load all purchase requirement   ---
            }

            /// <summary>
            /// Builds a new detail on the request chosen for the row's project and contract and
            /// returns it. The ref data carries lastPurToUse and the counters back to the caller.
            /// </summary>
            internal PurchaseRequestDetail GetCreatePurchaseRowByNst(INeststkDto nstToProcess, ref ForGetCreatePurchaseRowByNst data)
            {
                // The chosen request is stored in data.lastPurToUse so that the detail can be
                // attached to it below.
                data.lastPurToUse = GetLastPurchaseRequestToUse(nstToProcess.ProjectId,  nstToProcess.ContractId, ref data);

                // Post-decrement and post-increment use the current values and then advance them:
                // with pudInsertKey -1 and nextPudIdx 3, this detail gets -1 and 3, and the next
                // gets -2 and 4. Null quantity, length and width become 0.
                var prd = new PurchaseRequestDetail
                {
                    InsertKey = data.pudInsertKey--,

                    PurchaseRequestId = data.lastPurToUse.Id,

                    PurchaseRequestNumber = data.lastPurToUse.Number,
                    StockArticleId = nstToProcess.StockArticleId,

                    PurchaseRequestDetailNumber = data.nextPudIdx++,
                    Quantity = nstToProcess.Quantity ?? 0,
                    Length = nstToProcess.Length ?? 0,
                    Width = nstToProcess.Width ?? 0,

                    ImportStatus = ImportStatus.None,

                    StockArticle = StockArticleMapper.ToPoco.StockArticleDto(nstToProcess.StockArticle),

                    ProductionChange = PurchaseRequestDetailProductionChange.NoChange
                };

                // Adding the detail to the request's Details makes it visible to later calls that
                // reuse the same request.
                data.lastPurToUse.Details.Add(prd);

                return prd;
            }
        }
    }
}
