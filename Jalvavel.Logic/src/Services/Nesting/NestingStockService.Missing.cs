using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Logic.Mappers.Nesting;
using Jalvavel.Logic.Mappers.Stock;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Exceptions;
using Jalvavel.Logic.Objects.Nesting;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Services.Base;
using ZalneBex;
using ZalneBex.Enums;
using ZalneBex.Enums.Base;
using ZalneBex.Enums.Nesting;
using ZalneBex.Enums.Stock;
using ZalneBex.Nesting;
using ZalneBex.Stock;

namespace Jalvavel.Logic.Services.Nesting
{
    // Written for the pieces brought in (.cs, .SaveNestingStockList, .SaveNestingStockListPOCO): routines and names that no piece of this version holds.
    internal partial class NestingStockService : ServiceBase, INestingStockService
    {
        /// <summary>
        /// Saves one nesting stock row and hands back the row as saved: a row with an id is updated, a row with id 0 is
        /// created (SplitNestingStockPOCO: "Id 0 makes UpdateNeststk save the clone as a new entry"), as the
        /// repository's list save does.
        /// </summary>
        private INeststk UpdateNeststk(INeststk neststk)
        {
            return SaveNestingStockListPOCO(new List<INeststk> { neststk })?.FirstOrDefault();
        }

        /// <summary>
        /// .UpdateNestingContractProject's InsertThenSetIdToNestingStock: the row is saved at once through UpdateNeststk (a row with id 0 is created)
        /// and takes the id it was saved under.
        /// </summary>
        private void InsertThenSetIdToNestingStock(INeststk neststk)
        {
            neststk.Id = UpdateNeststk(neststk).Id;
        }

        /// <summary>
        /// The company parameters SaveNestingStockList loads before reading them: LoadParameters takes configuration
        /// property names. No property of this version's company configuration is named AutomaticProductionAcceptance.
        /// </summary>
        private static class ParameterType
        {
            internal const string AutomaticProductionAcceptance = "AutomaticProductionAcceptance";
            internal const string LevelManagement = nameof(ICompanyConfiguration.LevelManagement);
        }

        #region The save's state

        // SaveNestingStockList's locals, which its steps read and change (in the original the steps were local functions
        // of the save and these their captured locals; the pieces .4-.BookingToSaveMatcher show them as fields of the save's closure, ik).
        // The save sets each of them before its first step. The service is made per call, so one save owns them.
        private NestingNestingStockDto nestingNestingStockDto;
        private bool updateODP;
        private bool isStockLevelContract;
        private StockAutomaticCommentType? stockAutomaticComment;
        private List<INeststk> nstToSaveList;
        private List<INeststk> nstOtherNestingList;
        private List<INestBar> barToSaveList;
        private List<INestBar> barOtherNestingList;
        private List<IOrderDetailDto> odtListDto;
        private List<IOrderDetail> odtOtherNestingList;
        private OrderDetailProjectList odpToSaveList;
        private OrderDetailProjectList odpOtherNestingList;
        private bool updateBOO;
        private List<IBooking> booToSaveList;
        private HashSet<int> booToDeleteList;
        private bool updateNST;
        private HashSet<int> nstToDeleteList;
        private bool updateBAR;
        private HashSet<int> nesToUpdateList;
        private List<(string lockKey, string lockValue)> lockToAddList;
        private int nstInsertKey;
        private int odpInsertKey;
        private int booInsertKey;
        private NestingStockManager nestingStockManager;

        #endregion

        #region The save's steps (from the pieces .4-.12, on this version's names)

        // The pieces' other-version stock types on this version's stored ones (108's StockType): NestingStock ->
        // Stock_reserve_Plan (stock reserved for the nesting), NestingOffcut -> Stock_chute_plan (offcut reserved for the
        // nesting), Stock -> Stock, Offcut -> Chute_stock, Article -> Approvisionnement (the supply a purchase line brings);
        // the lock of another nesting's row whose stock this nesting took over (ContractToNesting, Locked, DataReserve) ->
        // NestingStockLock.UsedByNesting; StockAutomaticCommentType DrawingName -> Drawing.

        private static bool IsNestingReservedStock(StockType? stockType)
        {
            return stockType == StockType.Stock_reserve_Plan || stockType == StockType.Stock_chute_plan;
        }

        /// <summary>
        /// The supply rows (Approvisionnement) of the save against their purchase request lines (.UpdateNestingContractProject's
        /// UpdateNestingContractProject with .SaveNestingStockDto's and .PurchaseRequestMatching's purchase line helpers): a row already on a line shrinks or
        /// raises that line (a shrunk row gives its rest back as a free supply row), a row on no line is put on a line
        /// of the nesting's request for its project and contract (created where none is pending). New lines are saved
        /// here and their rows take the saved line ids; changed lines go to the nesting stock manager.
        /// </summary>
        private void ProcessIncomingStock()
        {
            var nstToProcessForPurchase = nestingNestingStockDto.NestingStockDtoList.Where(nst => nst.StockType == StockType.Approvisionnement && nst.Quantity > 0).ToList<INeststkDto>();
            if (!nstToProcessForPurchase.Any())
            {
                return;
            }

            var purchase = new PurchaseLines { purToSaveList = new List<IPurchaseRequest>(), pudInsertKey = -1, nextPudIdx = 1 };
            var nstNstList = new List<(int origin, int quantity, int pudNewKey, int newQuantity)>();

            // The requests behind every stored supply row on a line, with all their lines, so the lookups below work in memory.
            var pudIdsInDb = nstToSaveList.Where(nst => nst.StockType == StockType.Approvisionnement && nst.OriginId.ToInt32(0) > 0).Select(nst => nst.OriginId.ToInt32(0)).ToHashSet();
            if (pudIdsInDb.Any())
            {
                purchase.purToSaveList = purchaseRequestService.Value.GetPurchaseRequestsByDetailIdsPOCO(pudIdsInDb) ?? new List<IPurchaseRequest>();
                if (purchase.purToSaveList.Any())
                {
                    var purIds = purchase.purToSaveList.Select(pur => pur.Id).ToHashSet();
                    foreach (var pud in purchaseRequestService.Value.GetPurchaseRequestDetailByPurchaseRequestIdsPOCO(purIds, ImportStatus.All))
                    {
                        var purToSave = purchase.purToSaveList.First(pur => pur.Id == pud.PurchaseRequestId);
                        purToSave.Details ??= new PurchaseRequestDetailList();
                        purToSave.Details.Add(pud as PurchaseRequestDetail);
                    }
                }
            }

            foreach (var nstToProcess in nstToProcessForPurchase)
            {
                var nstInDb = nstToSaveList.FirstOrDefault(nst => nst.Id == nstToProcess.Id);
                // With true: a row of the same kind already on a line of a pending request; with false: one on no line.
                var (nstWithPud, purToSave, pudToSave) = GetElementFromDbOrPurToSaveList(nstToProcess, true, purchase);
                var newNst = GetElementFromDbOrPurToSaveList(nstToProcess, false, purchase).Item1;

                if (nstToProcess.OriginId.ToInt32(0) == 0)
                {
                    if (nstInDb.Quantity == nstToProcess.Quantity)
                    {
                        updateNST = true;
                        if (nstInDb.LockFlag == NestingStockLock.UsedByNesting)
                        {
                            continue;
                        }

                        if (nstWithPud != null)
                        {
                            // The whole quantity joins the row on a line, whose line grows by it; the stored row is
                            // only inserted to get its id.
                            nstWithPud.Quantity += nstToProcess.Quantity;
                            UpdatePurchaseRequestDetail(purToSave, pudToSave, pudToSave.Quantity + nstToProcess.Quantity.ToDouble(0));
                            MoveNestBars(nstInDb.Id, nstWithPud);
                            InsertThenSetIdToNestingStock(nstInDb);
                            continue;
                        }

                        var pudNew = GetCreatePurchaseRowByNst(nstToProcess, purchase);
                        nstInDb.ContractId = nstToProcess.ContractId;
                        nstInDb.ProjectId = nstToProcess.ProjectId;
                        nstInDb.OriginId = pudNew.InsertKey?.ToString();
                        nstInDb.StockType = StockType.Approvisionnement;
                        continue;
                    }

                    // The stored quantity is larger than the one asked: the rest (10 stored, 4 asked: 6) is placed apart.
                    if (!(nstInDb.Quantity > nstToProcess.Quantity))
                    {
                        continue;
                    }

                    updateNST = true;
                    if (nstInDb.LockFlag == NestingStockLock.UsedByNesting)
                    {
                        nstInDb.Quantity = nstToProcess.Quantity;
                        continue;
                    }

                    var restQuantity = nstInDb.Quantity.ToInt32(0) - nstToProcess.Quantity.ToInt32(0);
                    if (nstWithPud != null && newNst != null)
                    {
                        // The asked part joins the row on a line and the rest the free row; the stored row is only
                        // inserted to get its id.
                        nstWithPud.Quantity += nstToProcess.Quantity;
                        UpdatePurchaseRequestDetail(purToSave, pudToSave, pudToSave.Quantity + nstToProcess.Quantity.ToDouble(0));
                        MoveNestBars(nstInDb.Id, nstWithPud);
                        newNst.Quantity += restQuantity;
                        InsertThenSetIdToNestingStock(nstInDb);
                        continue;
                    }

                    if (nstWithPud != null)
                    {
                        // The asked part joins the row on a line, whose line grows by it; the stored row keeps the rest.
                        nstWithPud.Quantity += nstToProcess.Quantity;
                        UpdatePurchaseRequestDetail(purToSave, pudToSave, pudToSave.Quantity + nstToProcess.Quantity.ToDouble(0));
                        MoveNestBars(nstInDb.Id, nstWithPud);
                        nstInDb.Quantity -= nstToProcess.Quantity;
                        continue;
                    }

                    if (newNst != null)
                    {
                        // The stored row becomes the asked part on a new line; the free row takes the rest.
                        var pudNew = GetCreatePurchaseRowByNst(nstToProcess, purchase);
                        nstInDb.ContractId = nstToProcess.ContractId;
                        nstInDb.ProjectId = nstToProcess.ProjectId;
                        nstInDb.OriginId = pudNew.InsertKey?.ToString();
                        nstInDb.StockType = StockType.Approvisionnement;
                        nstInDb.Quantity = nstToProcess.Quantity;
                        newNst.Quantity += restQuantity;
                        continue;
                    }

                    // Neither: a clone takes the asked part on a new line, the stored row stays free with the rest.
                    var pudForNewNst = GetCreatePurchaseRowByNst(nstToProcess, purchase);
                    var nstSplit = (INeststk)((ICloneable)nstInDb).Clone();
                    nstSplit.InsertKey = nstInsertKey--;
                    nstSplit.Id = 0;
                    nstSplit.ContractId = nstToProcess.ContractId;
                    nstSplit.ProjectId = nstToProcess.ProjectId;
                    nstSplit.Quantity = nstToProcess.Quantity;
                    nstSplit.OriginId = pudForNewNst.InsertKey?.ToString();
                    nstSplit.StockType = StockType.Approvisionnement;
                    nstToSaveList.Add(nstSplit);
                    MoveNestBars(nstInDb.Id, nstSplit);

                    nstInDb.OriginId = null;
                    nstInDb.Quantity = restQuantity;
                    nstInDb.StockType = StockType.Approvisionnement;
                    continue;
                }

                // The row is already on a line. (.UpdateNestingContractProject leaves rows flagged UnLockedNeedPurchase as they are; this version
                // has no such flag.)
                var nstOther = nstOtherNestingList?.Where(nst => nst.OriginId.ToInt32(0) == nstToProcess.OriginId).FirstOrDefault();
                if (nstOther != null)
                {
                    // Another nesting holds stock of the same line: that row is locked (and saved with this one), the old
                    // line of this row goes to 0 and the row is put on a new line.
                    updateNST = true;
                    nstOther.LockFlag = NestingStockLock.UsedByNesting;
                    if (nstOther.Quantity > nstToProcess.Quantity)
                    {
                        nstInDb.Quantity = nstToProcess.Quantity;
                    }

                    var (purNeedSave, pudNeedSave) = GetPurAndPudFromPurToSaveList(nstInDb.OriginId.ToInt32(0), purchase);
                    if (purNeedSave is not null && pudNeedSave is not null)
                    {
                        UpdatePurchaseRequestDetail(purNeedSave, pudNeedSave, 0d);
                    }
                    nstToSaveList.Add(nstOther);

                    var newNstDto = NestDorrevikMapper.ToDto.NestDorrevik(nstInDb);
                    newNstDto.StockArticleId = nstToProcess.StockArticleId;
                    newNstDto.StockArticle = nstToProcess.StockArticle;
                    var pudNew = GetCreatePurchaseRowByNst(newNstDto, purchase);
                    nstInDb.OriginId = pudNew.InsertKey?.ToString();
                    // Old line, the other row's quantity, the new line's insert key and the new quantity: the price
                    // enquiry details of the old line are moved onto the new one below.
                    nstNstList.Add((nstToProcess.OriginId.ToInt32(0), nstOther.Quantity.ToInt32(0), pudNew.InsertKey.ToInt32(0), nstInDb.Quantity.ToInt32(0)));
                    continue;
                }

                if (nstToProcess.Quantity < nstInDb.Quantity)
                {
                    updateNST = true;
                    var restQuantity = nstInDb.Quantity.ToInt32(0) - nstToProcess.Quantity.ToInt32(0);
                    // Rows not imported with the nesting give their rest back as a free row (.UpdateNestingContractProject: "not imported in the
                    // nesting step").
                    if (nstInDb.ImportFlag != NestingStockImportOrigin.Imported)
                    {
                        if (newNst != null)
                        {
                            newNst.Quantity += restQuantity;
                        }
                        else
                        {
                            newNst = (INeststk)((ICloneable)nstInDb).Clone();
                            newNst.InsertKey = nstInsertKey--;
                            newNst.Id = 0;
                            newNst.Quantity = restQuantity;
                            newNst.OriginId = null;
                            nstToSaveList.Add(newNst);
                        }
                    }

                    nstInDb.Quantity -= restQuantity;
                    var (purNeedSave, pudNeedSave) = GetPurAndPudFromPurToSaveList(nstInDb.OriginId.ToInt32(0), purchase);
                    if (purNeedSave is not null && pudNeedSave is not null && pudNeedSave.Quantity != nstInDb.Quantity.ToDouble(0))
                    {
                        UpdatePurchaseRequestDetail(purNeedSave, pudNeedSave, nstInDb.Quantity.ToDouble(0));
                    }
                }
                else if (nstToProcess.Quantity == nstInDb.Quantity)
                {
                    // Equal quantities only ever raise the line.
                    var (purNeedSave, pudNeedSave) = GetPurAndPudFromPurToSaveList(nstToProcess.OriginId.Value, purchase);
                    if (purNeedSave is not null && pudNeedSave is not null && pudNeedSave.Quantity < nstToProcess.Quantity)
                    {
                        UpdatePurchaseRequestDetail(purNeedSave, pudNeedSave, nstToProcess.Quantity.ToDouble(0));
                    }
                }
            }

            // The new lines are saved per request; the rows on a new line (its insert key in OriginId) take its id.
            foreach (var purToSave in purchase.purToSaveList)
            {
                var pudToSave = new PurchaseRequestDetailList();
                pudToSave.AddRange(purToSave.Details?.Where(pud => pud.Id == 0) ?? Enumerable.Empty<PurchaseRequestDetail>());
                if (pudToSave.Any())
                {
                    var pudSaved = purchaseRequestService.Value.SavePurchaseRequestDetailsPOCO(purToSave.Id, pudToSave, false, false, false);
                    foreach (var nstToSave in nstToSaveList.Where(nst => nst.StockType == StockType.Approvisionnement && nst.OriginId.ToInt32(0) < 0))
                    {
                        var pud = (pudSaved ?? pudToSave).FirstOrDefault(p => p.InsertKey == nstToSave.OriginId.ToInt32(0));
                        if (pud is not null)
                        {
                            for (var i = 0; i < nstNstList.Count; i++)
                            {
                                if (nstNstList[i].pudNewKey == pud.InsertKey)
                                {
                                    nstNstList[i] = (nstNstList[i].origin, nstNstList[i].quantity, pud.Id, nstNstList[i].newQuantity);
                                    break;
                                }
                            }
                            nstToSave.OriginId = pud.Id.ToString();
                        }
                    }
                }
            }

            // The price enquiries of the changed lines already imported are flagged: a detail of a line replaced for a row
            // taken over from another nesting moves onto the new line (Modified when the new quantity is below the one
            // taken); otherwise the enquiry once, and its detail as changed or deleted with its line.
            var pudIdsToCheck = nestingStockManager.PurchaseRequestDetailToUpdateKeyList
                .Where(pud => pud.ProductionChange != PurchaseRequestDetailProductionChange.None && pud.ImportStatus == ImportStatus.Imported).Select(pud => pud.Id).ToHashSet();
            if (pudIdsToCheck.Any())
            {
                var pecListWithPud = priceEnquiryService.Value.GetPriceEnquiryByPurchaseRequestDetailIds(pudIdsToCheck, PriceEnquiryExpandMode.Details, PriceEnquiryDetailExpandMode.None, PriceResponseExpandMode.None);
                var pudPudDic = nestingStockManager.PurchaseRequestDetailToUpdateKeyList;
                foreach (var pec in pecListWithPud ?? Enumerable.Empty<IPriceEnquiryDto>())
                {
                    foreach (var ped in pec.Details ?? Enumerable.Empty<IPriceEnquiryDetailDto>())
                    {
                        var pudId = ped.PurchaseRequestDetailId ?? 0;
                        if (ped.PurchaseRequestDetailId == null || !pudPudDic.ContainsKey(pudId))
                        {
                            continue;
                        }

                        var pudToUpdate = pudPudDic[pudId];
                        var newRelation = nstNstList.FirstOrDefault(no => no.origin == pudToUpdate.Id);
                        if (newRelation.origin > 0)
                        {
                            ped.PurchaseRequestDetailId = newRelation.pudNewKey;
                            if (newRelation.newQuantity < newRelation.quantity)
                            {
                                nestingStockManager.PriceEnquiryToSetProductionChangeList.Add(pec.Id);
                                ped.ProductionChange = PriceEnquiryDetailProductionChange.Modified;
                            }
                            nestingStockManager.PriceEnquiryDetailToUpdateList.Add(PriceEnquiryMapper.ToPoco(ped));
                            // The enquiry's other details are still looked at.
                            continue;
                        }

                        if (pudToUpdate.ProductionChange != PurchaseRequestDetailProductionChange.None && pec.ProductionChange == PriceEnquiryProductionChange.None)
                        {
                            nestingStockManager.PriceEnquiryToSetProductionChangeList.Add(pec.Id);
                        }

                        if (pudToUpdate.ProductionChange == PurchaseRequestDetailProductionChange.Changed && ped.ProductionChange != PriceEnquiryDetailProductionChange.Modified)
                        {
                            nestingStockManager.PriceEnquiryDetailToSetProductionChangedList.Add(ped.Id);
                        }
                        else if (pudToUpdate.ProductionChange == PurchaseRequestDetailProductionChange.Deleted && ped.ProductionChange != PriceEnquiryDetailProductionChange.Deleted)
                        {
                            nestingStockManager.PriceEnquiryDetailToSetProductionDeletedList.Add(ped.Id);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The purchase lines' state of one save (.SaveNestingStockDto's ForGetCreatePurchaseRowByNst, .PurchaseRequestMatching's il: one struct under two
        /// names): the request lines are added to, the requests loaded or created, the next insert key and line number.
        /// </summary>
        private sealed class PurchaseLines
        {
            public IPurchaseRequest lastPurToUse;
            public List<IPurchaseRequest> purToSaveList;
            public int pudInsertKey;
            public int nextPudIdx;
        }

        /// <summary>
        /// .PurchaseRequestMatching's bqw: the first stored supply row of the same kind as the asked one (same profile, material, treatment,
        /// length, width, project and contract; .PurchaseRequestMatching names the predicate only, bly). With withOriginId it must be on a line
        /// of a pending request not yet imported (request and line come back with it); without, on no line.
        /// </summary>
        private (INeststk, IPurchaseRequest, IPurchaseRequestDetail) GetElementFromDbOrPurToSaveList(INeststkDto neststkToMatch, bool withOriginId, PurchaseLines purchase)
        {
            var sameKind = nstToSaveList.Where(nst => nst.Id != neststkToMatch.Id && nst.StockType == StockType.Approvisionnement
                && nst.ProfileId == neststkToMatch.ProfileId && nst.MaterialId == neststkToMatch.MaterialId && nst.TreatmentId == neststkToMatch.TreatmentId
                && nst.Length == neststkToMatch.Length && nst.Width == neststkToMatch.Width
                && nst.ProjectId == neststkToMatch.ProjectId && nst.ContractId == neststkToMatch.ContractId
                && (nst.OriginId.ToInt32(0) > 0) == withOriginId);
            if (withOriginId)
            {
                foreach (var neststk in sameKind)
                {
                    var (purchaseRequest, purchaseRequestDetail) = GetPurAndPudFromPurToSaveList(neststk.OriginId.ToInt32(0), purchase);
                    if (purchaseRequest != null && purchaseRequest.Status == PurchaseRequestStatusValue.Pending
                        && purchaseRequestDetail != null && purchaseRequestDetail.ImportStatus == ImportStatus.NotImported)
                    {
                        return (neststk, purchaseRequest, purchaseRequestDetail);
                    }
                }
                return (null, null, null);
            }
            return (sameKind.FirstOrDefault(), null, null);
        }

        /// <summary>.PurchaseRequestMatching's blz: the loaded request holding the line, and the line.</summary>
        private static (IPurchaseRequest, IPurchaseRequestDetail) GetPurAndPudFromPurToSaveList(int pudId, PurchaseLines purchase)
        {
            foreach (var pur in purchase.purToSaveList)
            {
                var pud = pur.Details?.FirstOrDefault(x => x.Id == pudId);
                if (pud != null)
                {
                    return (pur, pud);
                }
            }
            return (null, null);
        }

        /// <summary>
        /// .SaveNestingStockDto's GetCreatePurchaseRowByNst (CreatePudForNst in .UpdateNestingContractProject): a new line for the row, on the nesting's request for
        /// the row's project and contract, numbered after the request's last line.
        /// </summary>
        private PurchaseRequestDetail GetCreatePurchaseRowByNst(INeststkDto nstToProcess, PurchaseLines purchase)
        {
            purchase.lastPurToUse = GetLastPurchaseRequestToUse(nstToProcess.ProjectId, nstToProcess.ContractId, purchase);
            var prd = new PurchaseRequestDetail
            {
                InsertKey = purchase.pudInsertKey--,
                PurchaseRequestId = purchase.lastPurToUse.Id,
                PurchaseRequestNumber = purchase.lastPurToUse.Number,
                StockArticleId = nstToProcess.StockArticleId,
                PurchaseRequestDetailNumber = purchase.nextPudIdx++,
                Quantity = nstToProcess.Quantity ?? 0,
                Length = nstToProcess.Length ?? 0,
                Width = nstToProcess.Width ?? 0,
                ImportStatus = ImportStatus.NotImported,
                StockArticle = StockArticleMapper.ToPoco.StockArticleDto(nstToProcess.StockArticle),
                ProductionChange = PurchaseRequestDetailProductionChange.None
            };
            purchase.lastPurToUse.Details.Add(prd);
            return prd;
        }

        /// <summary>
        /// .PurchaseRequestMatching's bqv: the nesting's pending request for the project and contract, loaded or created (numbered after the
        /// nesting when the company has no number pattern); the next line number follows its last line.
        /// </summary>
        private IPurchaseRequest GetLastPurchaseRequestToUse(int? projectId, int? contractId, PurchaseLines purchase)
        {
            if (purchase.lastPurToUse != null && purchase.lastPurToUse.NestingId == nestingNestingStockDto.Id
                && purchase.lastPurToUse.ProjectId == projectId && purchase.lastPurToUse.ContractId == contractId)
            {
                return purchase.lastPurToUse;
            }

            var purchaseRequest = purchase.purToSaveList.FirstOrDefault(pur => pur.NestingId == nestingNestingStockDto.Id && pur.ProjectId == projectId
                && pur.ContractId == contractId && pur.Status == PurchaseRequestStatusValue.Pending);
            if (purchaseRequest == null)
            {
                var baseNumber = nestingNestingStockDto.Number.ToString();
                IPurchaseRequest newPurchaseRequest = new PurchaseRequest();
                if (!purchaseRequestService.Value.HasAutoNumberPattern(nestingNestingStockDto.CompanyId))
                {
                    var numberFree = false;
                    string number = null;
                    // The nesting number, then up to ten numbered variants; a pending request of the same key is reused.
                    for (var attempt = 0; attempt <= 10; attempt++)
                    {
                        number = attempt == 0 ? baseNumber : string.Format(ok.clk(1554), baseNumber, attempt);
                        var existingDtos = purchaseRequestService.Value.GetPurchaseRequestByNumbers(
                            new Dictionary<int, HashSet<string>> { { nestingNestingStockDto.CompanyId, new HashSet<string> { number } } },
                            PurchaseRequestExpandMode.Details, PurchaseRequestDetailExpandMode.None, ImportStatus.All, StockArticleExpandMode.None, ProductExpandMode.None);
                        IPurchaseRequest existing = PurchaseRequestMapper.ToPoco.PurchaseRequestDto(existingDtos?.FirstOrDefault());
                        if (existing == null)
                        {
                            numberFree = true;
                            newPurchaseRequest.Number = number;
                            break;
                        }
                        if (existing.NestingId == nestingNestingStockDto.Id && existing.ProjectId == projectId && existing.ContractId == contractId
                            && existing.Status == PurchaseRequestStatusValue.Pending)
                        {
                            purchaseRequest = existing;
                            break;
                        }
                    }
                    if (!numberFree && purchaseRequest == null)
                    {
                        throw new LogicException(ErrorCode.ItemAlreadyExists, number, number, null);
                    }
                }

                if (purchaseRequest == null)
                {
                    // (.PurchaseRequestMatching also sets the request's Comment1 to the automatic comment; this version's request has no comment.)
                    newPurchaseRequest.NestingId = nestingNestingStockDto.Id;
                    newPurchaseRequest.CreationDateTime = DateTime.Now.RemoveMs();
                    newPurchaseRequest.Status = PurchaseRequestStatusValue.Pending;
                    newPurchaseRequest.CompanyId = nestingNestingStockDto.CompanyId;
                    newPurchaseRequest.ContractId = contractId;
                    newPurchaseRequest.ProjectId = projectId;
                    newPurchaseRequest.Statuses.Add(new PurchaseRequestStatus { Status = PurchaseRequestStatusValue.Pending, StatusDateTime = DateTime.Now.RemoveMs() });
                    purchaseRequest = purchaseRequestService.Value.CreatePurchaseRequestPOCO(newPurchaseRequest, false);
                }
                purchase.purToSaveList.Add(purchaseRequest);
            }

            purchaseRequest.Details ??= new PurchaseRequestDetailList();
            // Lines numbered 1, 2 and 5 give 6; no line gives 1.
            purchase.nextPudIdx = purchaseRequest.Details.Count > 0 ? purchaseRequest.Details.Max(p => p.PurchaseRequestDetailNumber) + 1 : 1;
            return purchaseRequest;
        }

        /// <summary>
        /// .PurchaseRequestMatching's bqx: a line of a pending request is simply given the new quantity; a line of a request further on is
        /// marked Changed (its quantity before the first change kept) and its request queued for the production change
        /// flag. Either way the line goes to the nesting stock manager's lines to update.
        /// </summary>
        private void UpdatePurchaseRequestDetail(IPurchaseRequest pur, IPurchaseRequestDetail pud, double newQuantity)
        {
            if (pur.Status == PurchaseRequestStatusValue.Pending)
            {
                pud.Quantity = newQuantity;
                if (nestingStockManager.PurchaseRequestDetailToUpdateKeyList.ContainsKey(pud.Id))
                {
                    nestingStockManager.PurchaseRequestDetailToUpdateKeyList[pud.Id].Quantity = pud.Quantity;
                    return;
                }
                nestingStockManager.PurchaseRequestDetailToUpdateKeyList.Add(PurchaseRequestMapper.ToSave(pud));
                return;
            }

            if (pur.ProductionChange == PurchaseRequestProductionChange.None)
            {
                nestingStockManager.PurchaseRequestToSetProductionChangeList.Add(pur.Id);
            }

            // (.PurchaseRequestMatching refuses a line already Processed with a business error; this version's lines have no such state.)
            if (pud.ProductionChange == PurchaseRequestDetailProductionChange.None)
            {
                pud.ProductionChange = PurchaseRequestDetailProductionChange.Changed;
                pud.PreviousQuantity = pud.Quantity;
                pud.Quantity = newQuantity;
                if (nestingStockManager.PurchaseRequestDetailToUpdateKeyList.ContainsKey(pud.Id))
                {
                    var save = nestingStockManager.PurchaseRequestDetailToUpdateKeyList[pud.Id];
                    save.ProductionChange = pud.ProductionChange;
                    save.PreviousQuantity = pud.PreviousQuantity;
                    save.Quantity = pud.Quantity;
                    return;
                }
                nestingStockManager.PurchaseRequestDetailToUpdateKeyList.Add(PurchaseRequestMapper.ToSave(pud));
            }
        }

        /// <summary>
        /// The reserved rows the nesting no longer uses (quantity 0, or deleted while still on a booking) give their
        /// booking back (.FeedStockNestingReconciliation, first part).
        /// </summary>
        private void ProcessReleasedStock()
        {
            var nstIdUseList = nestingNestingStockDto.NestingStockDtoList.Where(nst => IsNestingReservedStock(nst.StockType) && !(nst.Quantity > 0)).Select(nst => nst.Id).ToList();
            // Deleted rows count only while they still point at a booking and were not taken from another nesting.
            nstIdUseList.AddRange(nestingNestingStockDto.DeletedNestingStockDtoList?.Where(nst => IsNestingReservedStock(nst.StockType) && nst.OriginId.ToInt32(0) > 0 && nst.OtherNestingId == null).Select(nst => nst.Id) ?? Enumerable.Empty<int>());

            foreach (var nstIdNotUsed in nstIdUseList)
            {
                var nstNotUsed = nstToSaveList.FirstOrDefault(n => n.Id == nstIdNotUsed);
                if (nstNotUsed == null)
                {
                    nstToDeleteList.Add(nstIdNotUsed);
                    nesToUpdateList.Add(nestingNestingStockDto.Id);
                }
                else if (nstNotUsed.LockFlag == NestingStockLock.UsedByNesting)
                {
                    RemoveNeststk(nstNotUsed);
                }
                else
                {
                    var booNotUsed = booToSaveList.FirstOrDefault(b => b.Id == nstNotUsed.OriginId.ToInt32(0));
                    if (booNotUsed != null && booNotUsed.NestingId != null)
                    {
                        updateNST = true;
                        if (booNotUsed.Origin == BookingOrigins.Nesting)
                        {
                            RemoveBooking(booNotUsed);
                            // A booking the nesting made is matched to free stock through its tracking id.
                            var nstUsed = nstToSaveList.FirstOrDefault(n => n.OriginId == booNotUsed.Tracking.Id.ToString());
                            if (nstUsed != null)
                            {
                                nstUsed.Quantity = nstUsed.Quantity + nstNotUsed.Quantity;
                                RemoveNeststk(nstNotUsed);
                            }
                            else
                            {
                                // The row itself goes back to plain stock or offcut, no longer reserved.
                                nstNotUsed.ContractId = null;
                                nstNotUsed.ProjectId = null;
                                nstNotUsed.StockType = nstNotUsed.StockType == StockType.Stock_chute_plan ? StockType.Chute_stock : StockType.Stock;
                                nstNotUsed.OriginId = booNotUsed.Tracking.Id.ToString();
                            }
                        }
                        else
                        {
                            updateBOO = true;
                            // A free booking (no nesting) with the same tracking takes the released quantity.
                            var booExistingAvailable = booToSaveList.FirstOrDefault(b => b != booNotUsed && b.Tracking.Id == booNotUsed.Tracking.Id && b.NestingId == null);
                            var nstExistingUsed = nstToSaveList.FirstOrDefault(n => booExistingAvailable != null && n.OriginId == booExistingAvailable.Id.ToString());
                            if (booExistingAvailable != null && nstExistingUsed != null)
                            {
                                booExistingAvailable.Quantity = booExistingAvailable.Quantity + nstNotUsed.Quantity.ToDouble(0);
                                TransferBookingQuantity(booNotUsed, booExistingAvailable, nstNotUsed.Quantity.ToDouble(0));
                                nstExistingUsed.Quantity = nstExistingUsed.Quantity + nstNotUsed.Quantity;
                                RemoveNeststk(nstNotUsed);
                                RemoveBooking(booNotUsed);
                                continue;
                            }
                            if (booExistingAvailable != null)
                            {
                                booExistingAvailable.Quantity = booExistingAvailable.Quantity + nstNotUsed.Quantity.ToDouble(0);
                                TransferBookingQuantity(booNotUsed, booExistingAvailable, nstNotUsed.Quantity.ToDouble(0));
                                nstNotUsed.OriginId = booExistingAvailable.Id.ToString();
                                nstNotUsed.Quantity = booExistingAvailable.Quantity.ToInt32(0);
                                RemoveBooking(booNotUsed);
                            }
                            else
                            {
                                // Nothing takes it: the booking stays, detached from the nesting (free stock again).
                                booNotUsed.NestingId = null;
                                if (stockAutomaticComment == StockAutomaticCommentType.Drawing)
                                {
                                    booNotUsed.Comment1 = null;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The reserved rows the nesting uses: rows taken from another nesting, free bookings now used, and reserved
        /// bookings partly or wholly given back (.FeedStockNestingReconciliation, second part).
        /// </summary>
        private void ProcessUsedAndBookedExisting()
        {
            var nstDtoUsedList = nestingNestingStockDto.NestingStockDtoList.Where(nst => IsNestingReservedStock(nst.StockType) && nst.Quantity > 0).ToList();

            foreach (var nstToProcess in nstDtoUsedList)
            {
                // Every used row is expected to have its stored row; a missing one fails at the LockFlag access.
                var nstToSave = nstToSaveList.FirstOrDefault(n => n.Id == nstToProcess.Id && n.StockType == nstToProcess.StockType);
                // Rows locked from another nesting only take the new quantity.
                if (nstToSave.LockFlag == NestingStockLock.UsedByNesting)
                {
                    updateNST = true;
                    nstToSave.Quantity = nstToProcess.Quantity;
                    continue;
                }

                // The stock was taken from another nesting: that nesting's row is locked and saved with this one.
                var nstOtherNew = nstOtherNestingList?.Where(n => n.OriginId.ToInt32(0) == nstToProcess.OriginId && n.NestingId == nstToProcess.OtherNestingId).FirstOrDefault();
                if (nstOtherNew != null)
                {
                    var booExisting = booToSaveList.FirstOrDefault(b => b.Id == nstToSave.OriginId.ToInt32(0));
                    updateNST = true;
                    updateBOO = true;
                    nstOtherNew.LockFlag = NestingStockLock.UsedByNesting;
                    // Only part of the other nesting's quantity is used: the booking shrinks to the used amount.
                    if (nstOtherNew.Quantity > nstToProcess.Quantity)
                    {
                        nstToSave.Quantity = nstToProcess.Quantity;
                        booExisting.Quantity = nstToProcess.Quantity.ToDouble(0);
                        if (stockAutomaticComment == StockAutomaticCommentType.Drawing)
                        {
                            booExisting.Comment1 = GetAutomaticComment();
                        }
                    }
                    booExisting.NestingId = nestingNestingStockDto.Id;
                    booExisting.ContractId = nstToProcess.ContractId;
                    booExisting.ProjectId = nstToProcess.ProjectId;
                    nstToSaveList.Add(nstOtherNew);
                    continue;
                }

                // (.FeedStockNestingReconciliation's next branch, stock of another contract or project, reads the row's OtherContractId/OtherProjectId,
                // which this version's NeststkDto does not carry.)
                var booToSave = booToSaveList.FirstOrDefault(b => b.Id == nstToSave.OriginId.ToInt32(0));
                // The tracking id is written back onto the row so later steps can use it.
                nstToProcess.TrackingId = booToSave.Tracking.Id;
                if (booToSave.NestingId == null)
                {
                    updateBOO = true;
                    var booExistingUsed = booToSaveList.FirstOrDefault(b => b != booToSave && b.NestingId == nestingNestingStockDto.Id && b.Tracking.Id == booToSave.Tracking.Id);
                    var nstExistingUsed = nstToSaveList.FirstOrDefault(n => booExistingUsed != null && n.OriginId == booExistingUsed.Id.ToString());
                    // The whole free booking is used: merged into this nesting's booking of the same tracking, or
                    // reserved as it is.
                    if (nstToSave.Quantity == nstToProcess.Quantity)
                    {
                        if (booExistingUsed != null && nstExistingUsed != null)
                        {
                            updateNST = true;
                            booExistingUsed.Quantity = booExistingUsed.Quantity + nstToProcess.Quantity.ToDouble(0);
                            nstExistingUsed.Quantity = nstExistingUsed.Quantity + nstToProcess.Quantity;
                            // The bars follow the merged row before the emptied row and its booking are removed.
                            MoveNestBars(nstToSave.Id, nstExistingUsed);
                            RemoveBooking(booToSave);
                            RemoveNeststk(nstToSave);
                            continue;
                        }
                        booToSave.NestingId = nestingNestingStockDto.Id;
                        if (stockAutomaticComment == StockAutomaticCommentType.Drawing)
                        {
                            booToSave.Comment1 = GetAutomaticComment();
                        }
                    }
                    else if (nstToProcess.Quantity > 0 && nstToSave.Quantity > nstToProcess.Quantity)
                    {
                        updateNST = true;
                        if (booExistingUsed != null && nstExistingUsed != null)
                        {
                            booExistingUsed.Quantity = booExistingUsed.Quantity + nstToProcess.Quantity.ToDouble(0);
                            nstExistingUsed.Quantity = nstExistingUsed.Quantity + nstToProcess.Quantity;
                            MoveNestBars(nstToSave.Id, nstExistingUsed);
                        }
                        else
                        {
                            var booUsed = (IBooking)booToSave.Clone();
                            booUsed.InsertKey = booInsertKey--;
                            booUsed.Id = 0;
                            booUsed.NestingId = nestingNestingStockDto.Id;
                            if (stockAutomaticComment == StockAutomaticCommentType.Drawing)
                            {
                                booUsed.Comment1 = GetAutomaticComment();
                            }
                            booUsed.Quantity = nstToProcess.Quantity.ToDouble(0);
                            // The used share starts without an option quantity; TransferBookingQuantity moves that share
                            // from the source booking.
                            booUsed.OptionOriginalQuantity = 0d;
                            booToSaveList.Add(booUsed);
                            TransferBookingQuantity(booToSave, booUsed, nstToProcess.Quantity.ToDouble(0));

                            var nstUsed = (INeststk)nstToSave.Clone();
                            nstUsed.InsertKey = nstInsertKey--;
                            nstUsed.Id = 0;
                            nstUsed.Quantity = booUsed.Quantity.ToInt32(0);
                            nstUsed.OriginId = booUsed.InsertKey?.ToString();
                            nstUsed.StockType = nstToSave.StockType;
                            nstUsed.ProjectId = booUsed.ProjectId;
                            nstUsed.ContractId = booUsed.ContractId;
                            nstToSaveList.Add(nstUsed);
                            MoveNestBars(nstToSave.Id, nstUsed);
                        }
                        // The rest stays on the free booking and its row: 10 free with 4 used leave 6.
                        booToSave.Quantity = booToSave.Quantity - nstToProcess.Quantity.ToDouble(0);
                        nstToSave.Quantity = nstToSave.Quantity - nstToProcess.Quantity;
                    }
                }
                else if (nstToSave.LockFlag != NestingStockLock.UsedByNesting)
                {
                    if (nstToProcess.Quantity > 0 && nstToSave.Quantity > nstToProcess.Quantity)
                    {
                        updateNST = true;
                        updateBOO = true;
                        // The reserved amount no longer needed: 10 reserved and 7 used release 3, the row keeps 7.
                        var qtyAvailable = nstToSave.Quantity.ToDouble(0) - nstToProcess.Quantity.ToDouble(0);
                        if (booToSave.Origin == BookingOrigins.Nesting)
                        {
                            var nstAvailable = nstToSaveList.FirstOrDefault(n => n.OriginId == booToSave.Tracking.Id.ToString());
                            if (nstAvailable != null)
                            {
                                nstAvailable.Quantity = nstAvailable.Quantity + qtyAvailable.ToInt32(0);
                            }
                            else
                            {
                                var nstNew = (INeststk)nstToSave.Clone();
                                nstNew.InsertKey = nstInsertKey--;
                                nstNew.Id = 0;
                                nstNew.Quantity = qtyAvailable.ToInt32(0);
                                nstNew.OriginId = booToSave.Tracking.Id.ToString();
                                // The released part goes back to plain stock or offcut, without contract or project.
                                nstNew.StockType = nstToSave.StockType == StockType.Stock_chute_plan ? StockType.Chute_stock : StockType.Stock;
                                nstNew.ContractId = null;
                                nstNew.ProjectId = null;
                                nstToSaveList.Add(nstNew);
                            }
                        }
                        else
                        {
                            var booExistingAvailable = booToSaveList.FirstOrDefault(b => b != booToSave && b.Tracking.Id == booToSave.Tracking.Id && b.NestingId == null);
                            var nstExistingAvailable = nstToSaveList.FirstOrDefault(n => booExistingAvailable != null && n.OriginId == booExistingAvailable.Id.ToString());
                            if (booExistingAvailable != null && nstExistingAvailable != null)
                            {
                                booExistingAvailable.Quantity = booExistingAvailable.Quantity + qtyAvailable;
                                TransferBookingQuantity(booToSave, booExistingAvailable, qtyAvailable);
                                nstExistingAvailable.Quantity = nstExistingAvailable.Quantity + qtyAvailable.ToInt32(0);
                            }
                            else if (booExistingAvailable != null)
                            {
                                booExistingAvailable.Quantity = booExistingAvailable.Quantity + qtyAvailable;
                                TransferBookingQuantity(booToSave, booExistingAvailable, qtyAvailable);
                                var nstAvailable = (INeststk)nstToSave.Clone();
                                nstAvailable.InsertKey = nstInsertKey--;
                                nstAvailable.Id = 0;
                                nstAvailable.Quantity = booExistingAvailable.Quantity.ToInt32(0);
                                nstAvailable.OriginId = booExistingAvailable.Id.ToString();
                                nstAvailable.ProjectId = booExistingAvailable.ProjectId;
                                nstAvailable.ContractId = booExistingAvailable.ContractId;
                                // The new row is typed as reserved offcut or reserved stock, following the source row's type.
                                nstAvailable.StockType = nstToSave.StockType == StockType.Stock_chute_plan ? StockType.Stock_chute_plan : StockType.Stock_reserve_Plan;
                                nstToSaveList.Add(nstAvailable);
                            }
                            else
                            {
                                var booAvailable = (IBooking)booToSave.Clone();
                                booAvailable.InsertKey = booInsertKey--;
                                booAvailable.Id = 0;
                                booAvailable.NestingId = null;
                                if (stockAutomaticComment == StockAutomaticCommentType.Drawing)
                                {
                                    booAvailable.Comment1 = null;
                                }
                                booAvailable.Quantity = qtyAvailable;
                                booAvailable.OptionOriginalQuantity = 0d;
                                booToSaveList.Add(booAvailable);
                                TransferBookingQuantity(booToSave, booAvailable, qtyAvailable);
                                var nstAvailable = (INeststk)nstToSave.Clone();
                                nstAvailable.InsertKey = nstInsertKey--;
                                nstAvailable.Id = 0;
                                nstAvailable.Quantity = qtyAvailable.ToInt32(0);
                                nstAvailable.OriginId = booAvailable.InsertKey.ToString();
                                nstAvailable.ProjectId = booAvailable.ProjectId;
                                nstAvailable.ContractId = booAvailable.ContractId;
                                nstToSaveList.Add(nstAvailable);
                            }
                        }
                        booToSave.Quantity = booToSave.Quantity - qtyAvailable;
                        nstToSave.Quantity = nstToSave.Quantity - qtyAvailable.ToInt32(0);
                    }
                }
            }
        }

        /// <summary>
        /// Every booking of this nesting takes the nesting's provisional date (.FeedStockNestingReconciliation, its last loop).
        /// </summary>
        private void ProcessBookings()
        {
            foreach (var boo in booToSaveList)
            {
                // NestingId > 0 skips null and unsaved ids.
                if (boo.NestingId > 0 && boo.NestingId == nestingNestingStockDto.Id && boo.BookingDateTime != nestingNestingStockDto.ProvisionalDate)
                {
                    updateBOO = true;
                    boo.BookingDateTime = nestingNestingStockDto.ProvisionalDate;
                }
            }
        }

        /// <summary>
        /// The bars still on a row that the save deletes. The steps move a deleted row's bars onto the row that takes
        /// its quantity (MoveNestBars) before removing it; no piece shows what becomes of bars left on a deleted row.
        /// </summary>
        private void ProcessBarsToDeleteBars()
        {
            if (barToSaveList.Any(bar => bar.NestDorrevikId is int nstId && nstToDeleteList.Contains(nstId)))
            {
                throw new NotSupportedException("NestingStockService.ProcessBarsToDeleteBars: no piece shows what becomes of the bars of a deleted row");
            }
        }

        /// <summary>
        /// The bars moved onto rows from another nesting's bars (.PringData's UpdateStockById with fromOtherNestings) are
        /// marked for their save; this nesting's own moved bars are marked as they move (MoveNestBars).
        /// </summary>
        private void ProcessExistingBars()
        {
            if (barOtherNestingList != null && barOtherNestingList.Any(bar => bar.NestDorrevikId < 0))
            {
                updateBAR = true;
            }
        }

        /// <summary>
        /// Writes what the steps gathered, in .PringData's order (PringData): order lines, bookings, rows, bars, then the
        /// nesting stock manager's changes, deletions, nestings to update and locks. Each save gives the ids that the
        /// next links to: a row whose OriginId holds a new booking's or order line's insert key takes its id, a bar
        /// whose NestDorrevikId holds a new row's insert key takes the row's id (.BookingToSaveMatcher's OrderDetailLinkMatcher,
        /// BookingLinkMatcher and BarStockMatcher: this version links by InsertKey).
        /// </summary>
        private void ProcessDataBaseChanges()
        {
            if (updateODP)
            {
                var odpSaved = orderService.Value.SaveOrderDetailProjectListPOCO(odpToSaveList.ToList<IOrderDetailProject>());
                if (odpSaved != null)
                {
                    foreach (var nstToLink in nstToSaveList.Where(nst => nst.StockType == StockType.Commande_affaire && nst.OriginId.ToInt32(0) < 0))
                    {
                        var odp = odpSaved.FirstOrDefault(obj => obj.InsertKey == nstToLink.OriginId.ToInt32(0));
                        if (odp != null)
                        {
                            nstToLink.OriginId = odp.Id.ToString();
                        }
                    }
                }
            }

            if (updateBOO)
            {
                // The created bookings come back as the same objects, with their ids set.
                bookingService.Value.SaveBookingsPOCO(booToSaveList, false);
                foreach (var nstToLink in nstToSaveList.Where(nst => IsNestingReservedStock(nst.StockType) && nst.OriginId.ToInt32(0) < 0))
                {
                    var boo = booToSaveList.FirstOrDefault(obj => obj.InsertKey == nstToLink.OriginId.ToInt32(0));
                    if (boo != null)
                    {
                        nstToLink.OriginId = boo.Id.ToString();
                    }
                }
            }

            if (updateNST)
            {
                // Bars refer to their row by id, so the rows are saved before the bars.
                var nstListSaved = SaveNestingStockListPOCO(nstToSaveList);
                if (nstListSaved != null)
                {
                    foreach (var barToLink in barToSaveList.Concat(barOtherNestingList ?? Enumerable.Empty<INestBar>()).Where(bar => bar.NestDorrevikId < 0))
                    {
                        var nstToLink = nstListSaved.FirstOrDefault(nst => nst.InsertKey == barToLink.NestDorrevikId);
                        if (nstToLink != null)
                        {
                            barToLink.NestDorrevikId = nstToLink.Id;
                        }
                    }
                }
            }

            if (updateBAR)
            {
                nestingService.Value.UpdateNestingBarsPOCO(barToSaveList);
                if (barOtherNestingList != null && barOtherNestingList.Any())
                {
                    nestingService.Value.UpdateNestingBarsPOCO(barOtherNestingList);
                }
            }

            if (nestingStockManager != null)
                ManageNestingStock(nestingStockManager);

            // Deletions run only after the new bookings and rows are saved and linked.
            if (booToDeleteList != null && booToDeleteList.Any())
                bookingService.Value.DeleteBookings(booToDeleteList.ToHashSet(), false);

            if (nstToDeleteList != null && nstToDeleteList.Any())
                DeleteNestingStockByIds(nstToDeleteList);

            if (nesToUpdateList != null && nesToUpdateList.Any())
                SetNestingsStockChangeTypeFromNeststk(nesToUpdateList);

            if (lockToAddList != null && lockToAddList.Any())
            {
                foreach (var (tableName, nsthId) in lockToAddList)
                {
                    // The other version added each lock with the program code 170; this version's locks take the
                    // program as text.
                    lockService.Value.AddLock("170", tableName, nsthId, nestingNestingStockDto.MachineIdForLock);
                }
            }
        }

        #endregion

        #region The steps' helpers (.11, .12)

        /// <summary>
        /// Points the bars of row nstCurrentId at nstNew (its id, or its insert key while it is new), so they are saved
        /// with it (.PringData's UpdateStockById, MoveNestBars in .FeedStockNestingReconciliation; barQty 0 moves every bar). .PringData picked the bars by
        /// nstNew.Id and left nstCurrentId unread; here the bars of the current row are the ones moved.
        /// </summary>
        private void MoveNestBars(int nstCurrentId, INeststk nstNew, int barQty = 0, bool fromOtherNestings = false)
        {
            var barQtyUpdate = 0;
            foreach (var eNestBar in (fromOtherNestings ? barOtherNestingList : barToSaveList).Where(bar => bar.NestDorrevikId == nstCurrentId))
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

        /// <summary>
        /// Moves the option share of quantity from one booking to another, so the two together still hold the
        /// source's original option quantity (.FeedStockNestingReconciliation: "The used share starts without an option quantity.
        /// TransferBookingQuantity then moves that share from the source booking").
        /// </summary>
        private static void TransferBookingQuantity(IBooking source, IBooking target, double quantity)
        {
            var optionMoved = Math.Min(source.OptionOriginalQuantity.GetValueOrDefault(), quantity);
            if (optionMoved > 0d)
            {
                source.OptionOriginalQuantity -= optionMoved;
                target.OptionOriginalQuantity = target.OptionOriginalQuantity.GetValueOrDefault() + optionMoved;
            }
        }

        /// <summary>.NestingStockSaveContext's RemoveNeststk: a stored row is queued for deletion (its nesting to update), a new one only dropped.</summary>
        private void RemoveNeststk(INeststk nstToDelete)
        {
            if (nstToDelete.Id > 0)
            {
                nstToDeleteList.Add(nstToDelete.Id);
                nesToUpdateList.Add(nstToDelete.NestingId);
            }
            nstToSaveList.RemoveAll(nst => nst == nstToDelete);
        }

        /// <summary>.NestingStockSaveContext's RemoveBooking: a stored booking is queued for deletion; the save list is pruned either way.</summary>
        private void RemoveBooking(IBooking booToDelete)
        {
            if (booToDelete.Id > 0)
                booToDeleteList.Add(booToDelete.Id);
            booToSaveList.RemoveAll(boo => boo == booToDelete);
        }

        /// <summary>
        /// .NestingStockSaveContext's GetAutomaticComment: with the drawing-name setting, the names of the nesting's drawings (joined by a
        /// hidden-string separator); otherwise null.
        /// </summary>
        private string GetAutomaticComment()
        {
            if (stockAutomaticComment == StockAutomaticCommentType.Drawing)
            {
                var drawingNames = projectManagerService.Value.GetDrawingNameByNesId(new HashSet<int> { nestingNestingStockDto.Id });
                if (drawingNames != null && drawingNames.Any())
                    return string.Join(ok.clk(8978), drawingNames.First().Value);
            }
            return null;
        }

        #endregion
    }
}
