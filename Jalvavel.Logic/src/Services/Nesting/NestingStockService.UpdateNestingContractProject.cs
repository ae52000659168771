/*
 * Reconciles nesting stock entries of article type with purchase request details and then with the
 * price enquiries built on those details. It first loads the purchase requests and details behind
 * the saved entries. Each incoming entry is then matched to its stored counterpart, and quantities
 * are merged, split, locked or moved to a new detail depending on the entry's origin, lock flag
 * and quantity. Changed details are saved per request, and the saved ids replace the negative
 * insert keys on entries and in a relation list. That list and the manager's detail key list then
 * drive which enquiry details are repointed or flagged.
 */
#region Using

using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Logic.Mappers.Nesting;
using Jalvavel.Logic.Mappers.Stock;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Nesting;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Services.Base;
using Jalvavel.Logic.Services.Stock;
using ZalneBex;
using ZalneBex.Enums;
using ZalneBex.Enums.Nesting;
using ZalneBex.Enums.Stock;
using ZalneBex.Nesting;
using ZalneBex.Stock;
using System;
using System.Collections.Generic;
using System.Linq;


#endregion

namespace Jalvavel.Logic.Services.Nesting
{
    internal partial class NestingStockService : ServiceBase, INestingStockService
    {      
        private void UpdateNestingContractProject()
        {
            // Only article entries with a positive quantity take part, so lines further down never
            // see a zero or negative incoming quantity.
            nstToProcessForPurchase = nestingNestingStockDto.NestingStockDtoList.Where(nst => nst.StockType == StockType.Article && nst.Quantity > 0).ToList<INeststkDto>();
            PreparePurchaseRequestContext();

            // These shared fields are reset on every call, so insert keys and the request list
            // from an earlier run do not leak into this one.
            purToSaveList = new List<IPurchaseRequest>();
            pudInsertKey = -1;
            lastPurToUse = null;
            nextPudIdx = 1;
            // Each tuple records one moved origin: the old detail id, the other nesting's
            // quantity, the new detail's insert key (replaced by its saved id after saving) and
            // this entry's new quantity.
            var nstNstList = new List<(int origin, int quantity, int pudNewKey, int newQuantity)>();

            if (nstToProcessForPurchase.Any())
            {
                // A positive OriginId on a stored article entry is read as a saved purchase
                // request detail id, and the requests holding those details are loaded.
                if (nstToSaveList.Where(nst => nst.StockType == StockType.Article && nst.OriginId.ToInt32(0) > 0).Select(nst => nst.OriginId.ToInt32(0)).ToHashSet().Any())
                {
                    purToSaveList = purchaseRequestService.Value.GetPurchaseRequestsByDetailIdsPOCO(
                        nstToSaveList.Where(nst => nst.StockType == StockType.Article && nst.OriginId.ToInt32(0) > 0)
                            .Select(nst => nst.OriginId.ToInt32(0)).ToHashSet());

                    if (purToSaveList?.Any() == true)
                    {
                        var pudIds = purToSaveList.Select(pur => pur.Id).ToHashSet();
                        // All details of the loaded requests are fetched whatever their import
                        // status and attached to their owning request, so later lookups by
                        // OriginId can find and change them in memory.
                        foreach (var pud in purchaseRequestService.Value.GetPurchaseRequestDetailByPurchaseRequestIdsPOCO(pudIds, ImportStatus.All))
                        {
                            var purToSave = purToSaveList.First(pur => pur.Id == pud.PurchaseRequestId);
                            purToSave.Details ??= new PurchaseRequestDetailList();
                            purToSave.Details.Add(pud as PurchaseRequestDetail);
                        }
                    }
                }

                foreach (var nstToProcess in nstToProcessForPurchase)
                {
                    var nstInDb = nstToSaveList.FirstOrDefault(nst => nst.Id == nstToProcess.Id);
                    // The first call supplies an entry already tied to a detail, with its request
                    // and detail, into which quantity can be merged. Only the first item of the
                    // second call is used, as newNst, the entry that takes leftover quantity.
                    var (nstWithPud, purToSave, pudToSave) = GetElementFromDbOrPurToSaveList(nstToProcess, true);
                    var newNst = GetElementFromDbOrPurToSaveList(nstToProcess, false).Item1;

                    // An OriginId of 0 means the entry is not yet linked to any purchase request
                    // detail.
                    if (nstToProcess.OriginId == 0)
                    {
                        // The whole stored quantity is claimed, so the entry is either merged into
                        // an existing detail or linked as a whole to a newly created one.
                        if (nstInDb.Quantity == nstToProcess.Quantity)
                        {
                            updateNST = true;

                            if (nstInDb.LockFlag == NestingStockLock.Locked)
                            {
                                continue;
                            }

                            if (nstWithPud != null)
                            {
                                nstWithPud.Quantity += nstToProcess.Quantity;

                                UpdatePurchaseRequestDetail(purToSave, pudToSave, pudToSave.Quantity + nstToProcess.Quantity.ToDouble(0));
                                UpdateNestingStock(nstInDb.Id, nstWithPud, false, 0, false);

                                InsertThenSetIdToNestingStock(nstInDb);
                                continue;
                            }

                            var pudNew = CreatePudForNst(nstToProcess);

                            // Here the stored entry itself takes the new contract, project and
                            // detail link, keyed by the new detail's insert key until it is saved.
                            nstInDb.ContractId = nstToProcess.ContractId;
                            nstInDb.ProjectId = nstToProcess.ProjectId;
                            nstInDb.OriginId = pudNew.InsertKey?.ToString();
                            nstInDb.StockType = StockType.Article;
                            continue;
                        }

                        if (!(nstToProcess.Quantity > 0))
                        {
                            continue;
                        }

                        // Only a stored quantity larger than the incoming one is handled further;
                        // a smaller one is left unchanged.
                        if (!(nstInDb.Quantity > nstToProcess.Quantity))
                        {
                            continue;
                        }

                        // A locked entry is only trimmed to the incoming quantity, and no purchase
                        // detail is created or changed for it.
                        if (nstInDb.LockFlag == NestingStockLock.Locked)
                        {
                            updateNST = true;

                            nstInDb.Quantity = nstToProcess.Quantity;
                            continue;
                        }

                        updateNST = true;

                        // For example, a stored 10 with an incoming 4 gives a rest of 6.
                        var restQuantity = nstInDb.Quantity.ToInt32(0) - nstToProcess.Quantity.ToInt32(0);

                        // With a mergeable entry and a leftover entry both present, the incoming
                        // quantity goes into the merged detail and the rest goes into newNst.
                        if (nstWithPud != null && purToSave != null && pudToSave != null && newNst != null)
                        {
                            nstWithPud.Quantity += nstToProcess.Quantity;

                            UpdatePurchaseRequestDetail(purToSave, pudToSave, pudToSave.Quantity + nstToProcess.Quantity.ToDouble(0));
                            UpdateNestingStock(nstInDb.Id, nstWithPud, false, 0, false);

                            newNst.Quantity += restQuantity;

                            InsertThenSetIdToNestingStock(nstInDb);
                            continue;
                        }

                        if (nstWithPud != null && purToSave != null && pudToSave != null)
                        {
                            nstWithPud.Quantity += nstToProcess.Quantity;

                            UpdatePurchaseRequestDetail(purToSave, pudToSave, pudToSave.Quantity + nstToProcess.Quantity.ToDouble(0));
                            UpdateNestingStock(nstInDb.Id, nstWithPud, false, 0, false);

                            // With no leftover entry, the stored entry keeps the rest itself, e.g.
                            // 10 − 4 = 6.
                            nstInDb.Quantity -= nstToProcess.Quantity;
                            continue;
                        }

                        // Only a leftover entry exists, so the stored entry is linked to a new
                        // detail with the incoming quantity and newNst absorbs the rest.
                        if (newNst != null)
                        {
                            var pudNew = CreatePudForNst(nstToProcess);

                            nstInDb.ContractId = nstToProcess.ContractId;
                            nstInDb.ProjectId = nstToProcess.ProjectId;
                            nstInDb.OriginId = pudNew.InsertKey?.ToString();
                            nstInDb.StockType = StockType.Article;
                            nstInDb.Quantity = nstToProcess.Quantity;

                            newNst.Quantity += restQuantity;
                            continue;
                        }

                        // With no entry to merge into, the stored entry is split. With 10 stored
                        // and 4 incoming, a clone of 4 is linked to a new detail and the original
                        // keeps 6 with no origin.
                        var pudForNewNst = CreatePudForNst(nstToProcess);

                        var nstSplit = (INeststk)((ICloneable)nstInDb).Clone();

                        // Decrementing the shared key gives each unsaved clone its own negative
                        // insert key.
                        nstSplit.InsertKey = nstInsertKey--;
                        nstSplit.Id = 0;
                        nstSplit.ContractId = nstToProcess.ContractId;
                        nstSplit.ProjectId = nstToProcess.ProjectId;
                        nstSplit.Quantity = nstToProcess.Quantity;
                        nstSplit.OriginId = pudForNewNst.InsertKey?.ToString();
                        nstSplit.StockType = StockType.Article;
                        nstToSaveList.Add(nstSplit);

                        UpdateNestingStock(nstInDb.Id, nstSplit, false, 0, false);

                        nstInDb.OriginId = null;
                        nstInDb.Quantity = restQuantity;
                        nstInDb.StockType = StockType.Article;
                        continue;
                    }

                    // From here on the entry already has an origin; entries flagged as unlocked
                    // but needing a purchase are left as they are.
                    if (nstInDb.LockFlag != NestingStockLock.UnLockedNeedPurchase)
                    {
                        // Another nesting holding the same origin is looked for, since that
                        // origin's detail is then moved to a new one for this entry.
                        var nstOther = nstOtherNestingList?.Where(nst => nst.OriginId.ToInt32(0) == nstToProcess.OriginId).FirstOrDefault();

                        if (nstOther != null)
                        {
                            // The other entry is locked in both branches; this entry is cut to the
                            // incoming quantity only when the other nesting holds more.
                            if (nstOther.Quantity > nstToProcess.Quantity)
                            {
                                updateNST = true;
                                nstOther.LockFlag = NestingStockLock.Locked;
                                nstInDb.Quantity = nstToProcess.Quantity;
                            }
                            else
                            {
                                updateNST = true;
                                nstOther.LockFlag = NestingStockLock.Locked;
                            }

                            // The old detail behind this entry is set to zero, as the entry is
                            // about to be relinked to a fresh detail.
                            var (purNeedSave, pudNeedSave) = GetPurAndPudFromPurToSaveList(nstInDb.OriginId.ToInt32(0));

                            if (purNeedSave is not null && pudNeedSave is not null)
                            {
                                UpdatePurchaseRequestDetail(purNeedSave, pudNeedSave, 0d);
                            }

                            nstToSaveList.Add(nstOther);

                            // The new detail is built from a DTO of the stored entry, but with the
                            // article taken from the incoming entry.
                            var newNstDto = NestDorrevikMapper.ToDto.NestDorrevik(nstInDb);

                            newNstDto.StockArticleId = nstToProcess.StockArticleId;
                            newNstDto.StockArticle = nstToProcess.StockArticle;

                            var pudNew = CreatePudForNst(newNstDto);

                            nstInDb.OriginId = pudNew.InsertKey?.ToString();
                            // For example, old detail 57, other quantity 10, insert key −1 and new
                            // quantity 4 give (57, 10, −1, 4). After saving, −1 becomes the real
                            // id, and 4 < 10 later marks the enquiry detail as modified.
                            nstNstList.Add((nstToProcess.OriginId.ToInt32(0), nstOther.Quantity.ToInt32(0), pudNew.InsertKey.ToInt32(0), nstInDb.Quantity.ToInt32(0)));

                            continue;
                        }

                        // Same as the earlier case of a larger stored quantity: stored 10 with
                        // incoming 6 gives a rest of 4.
                        if (nstToProcess.Quantity < nstInDb.Quantity)
                        {
                            updateNST = true;

                            var restQuantity = nstInDb.Quantity.ToInt32(0) - nstToProcess.Quantity.ToInt32(0);

                            // Entries imported from a nesting step get no remainder entry, so
                            // their rest is dropped rather than kept in stock.
                            if (nstInDb.ImportFlag != NestingStockImportOrigin.NestingStep)
                            {
                                if (newNst != null)
                                {
                                    newNst.Quantity += restQuantity;
                                }
                                else
                                {
                                    // The clone takes the rest with Id 0 and no origin, so it is
                                    // saved as a new unlinked entry.
                                    newNst = (INeststk)((ICloneable)nstInDb).Clone();
                                    newNst.Id = 0;
                                    newNst.Quantity = restQuantity;
                                    newNst.OriginId = null;
                                    nstToSaveList.Add(newNst);
                                }
                            }

                            // Taking away the rest leaves the stored entry at exactly the incoming
                            // quantity.
                            nstInDb.Quantity -= restQuantity;

                            var (purNeedSave, pudNeedSave) = GetPurAndPudFromPurToSaveList(nstInDb.OriginId.ToInt32(0));

                            // The detail is rewritten only when its quantity differs from the
                            // entry's new quantity, which avoids marking unchanged details for
                            // saving.
                            if (purNeedSave is not null && pudNeedSave is not null && pudNeedSave.Quantity != nstInDb.Quantity.ToDouble(0))
                            {
                                UpdatePurchaseRequestDetail(purNeedSave, pudNeedSave, nstInDb.Quantity.ToDouble(0));
                            }
                        }
                        else
                        {
                            // With equal quantities the detail is only raised to the incoming
                            // quantity, never lowered.
                            if (nstToProcess.Quantity == nstInDb.Quantity)
                            {
                                var (purNeedSave, pudNeedSave) = GetPurAndPudFromPurToSaveList(nstToProcess.OriginId.ToInt32(0));
                                if (purNeedSave is not null && pudNeedSave is not null)
                                {
                                    if (pudNeedSave.Quantity < nstToProcess.Quantity)
                                    {
                                        UpdatePurchaseRequestDetail(purNeedSave, pudNeedSave, nstToProcess.Quantity.ToDouble(0));
                                    }
                                }
                            }
                        }
                    }
                }

                foreach (var purToSave in purToSaveList)
                {
                    var pudToSave = new PurchaseRequestDetailList();

                    // Only details that earlier steps marked for saving are sent; a request with
                    // none of them is skipped entirely.
                    pudToSave.AddRange(purToSave.Details?.Where(pud => pud.ShouldSave) ?? Enumerable.Empty<PurchaseRequestDetail>());

                    if (pudToSave.Any())
                    {
                        // The returned details carry both their saved Id and their InsertKey,
                        // which lets negative keys be resolved below.
                        var pudSaveDic = purchaseRequestService.Value.SavePurchaseRequestDetailsPOCO(purToSave.Id, pudToSave, false, false, false);
                        // Entries with no origin have nothing to resolve and are left out.
                        foreach (var nstToSave in nstToSaveList.Where(nst => nst.OriginId.ToInt32(0) is not 0))
                        {
                            // Matches are made by Id, or by insert key for a negative OriginId. The
                            // entries in nstNstList that still hold a negative insert key are changed
                            // here to the real saved id.
                            var originKey = nstToSave.OriginId.ToInt32(0);
                            var purToSaveDetail = pudSaveDic.FirstOrDefault(pud => originKey > 0 ? pud.Id == originKey : pud.InsertKey == originKey);
                            if (purToSaveDetail is not null)
                            {
                                if (nstNstList.Any())
                                {
                                    for (int i = 0; i < nstNstList.Count; i++)
                                    {
                                        if (nstNstList[i].pudNewKey == purToSaveDetail.InsertKey)
                                        {
                                            nstNstList[i] = (nstNstList[i].origin, nstNstList[i].quantity, purToSaveDetail.Id,
                                                nstNstList[i].newQuantity);
                                            break;
                                        }
                                    }
                                }

                                // Items pointing at a negative insert key are changed here to the
                                // real saved id.
                                nstToSave.OriginId = purToSaveDetail?.Id.ToString();
                            }
                        }
                    }
                }
            }

            // This pass runs whether or not any entry was processed above, using details queued on
            // the shared manager.
            if (nestingStockManager.PurchaseRequestDetailToUpdateKeyList.Any())
            {
                var pudIdsToCheck = new HashSet<int>();
                foreach (var pudToSave in nestingStockManager.PurchaseRequestDetailToUpdateKeyList)
                {
                    // Only details that were imported successfully and carry a production change
                    // can affect enquiries already built on them.
                    if (pudToSave.ProductionChange != PurchaseRequestDetailProductionChange.None &&
                        pudToSave.ImportStatus == ImportStatus.Success)
                    {
                        pudIdsToCheck.Add(pudToSave.Id);
                    }
                }

                if (pudIdsToCheck.Any())
                {
                    var pecListWithPud = priceEnquiryService.Value.GetPriceEnquiryByPurchaseRequestDetailIds(pudIdsToCheck,
                        PriceEnquiryExpandMode.Details, PriceEnquiryDetailExpandMode.None, PriceResponseExpandMode.None);
                    // The same key list serves as a dictionary keyed by detail id, used to look up
                    // each enquiry detail's source.
                    IKeyList<int, IPurchaseRequestDetailSave> pudPudDic = nestingStockManager.PurchaseRequestDetailToUpdateKeyList;

                    if (pecListWithPud is not null)
                    {
                        if (pecListWithPud.Any())
                        {
                            foreach (var pec in pecListWithPud)
                            {
                                if (pec.Details?.Any() == true)
                                {
                                    foreach (var ped in pec.Details)
                                    {
                                        if (ped.PurchaseRequestDetailId != null)
                                        {
                                            var pudId = ped.PurchaseRequestDetailId ?? 0;
                                            if (pudPudDic.ContainsKey(pudId))
                                            {
                                                var pudToUpdate = pudPudDic[pudId];

                                                var doneSet = false;
                                                // A miss yields the default tuple with origin 0,
                                                // which the next check tells apart from a real
                                                // relation, because detail ids are positive.
                                                var newRelation = nstNstList.FirstOrDefault(no => no.origin == pudToUpdate.Id);

                                                if (newRelation.origin > 0)
                                                {
                                                    // The enquiry detail is repointed from the old
                                                    // detail to the new one's saved id, recorded after
                                                    // the save loop.
                                                    ped.PurchaseRequestDetailId = newRelation.pudNewKey;

                                                    // The enquiry is flagged only when the new quantity
                                                    // fell below the other nesting's quantity, as in the
                                                    // earlier example of 4 against 10.
                                                    if (newRelation.newQuantity < newRelation.quantity)
                                                    {
                                                        nestingStockManager.PriceEnquiryToSetProductionChangeList.Add(pec.Id);
                                                        ped.ProductionChange = PriceEnquiryDetailProductionChange.Modified;
                                                    }

                                                    nestingStockManager.PriceEnquiryDetailToUpdateList.Add(PriceEnquiryMapper.ToPoco(ped));
                                                    doneSet = true;

                                                    // This moves on to the next detail, so the
                                                    // enquiry's other details are still looked at in this
                                                    // pass.
                                                    continue;
                                                }

                                                if (doneSet == false)
                                                {
                                                    // The enquiry is queued only if it carries no
                                                    // production change yet, so already flagged
                                                    // enquiries are not added again.
                                                    if (pudToUpdate.ProductionChange != PurchaseRequestDetailProductionChange.None)
                                                    {
                                                        if (pec.ProductionChange == PriceEnquiryProductionChange.None)
                                                        {
                                                            nestingStockManager.PriceEnquiryToSetProductionChangeList.Add(pec.Id);
                                                        }
                                                    }

                                                    // Modified and Deleted are handled separately, and
                                                    // each is queued only when the enquiry detail does
                                                    // not already have that state.
                                                    if (pudToUpdate.ProductionChange == PurchaseRequestDetailProductionChange.Modified &&
                                                        ped.ProductionChange != PriceEnquiryDetailProductionChange.Modified)
                                                    {
                                                        nestingStockManager.PriceEnquiryDetailToSetProductionChangedList.Add(ped.Id);
                                                    }
                                                    else if (pudToUpdate.ProductionChange == PurchaseRequestDetailProductionChange.Deleted &&
                                                             ped.ProductionChange != PriceEnquiryDetailProductionChange.Deleted)
                                                    {
                                                        nestingStockManager.PriceEnquiryDetailToSetProductionDeletedList.Add(ped.Id);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
