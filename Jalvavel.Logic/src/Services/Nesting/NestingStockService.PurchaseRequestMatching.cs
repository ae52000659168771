/*
 * Finds or creates the purchase request that a nesting's stock lines are attached to, matches
 * nesting stock records against pending purchase request details, and applies quantity changes to
 * those details. bqv first reuses a cached or already pending request, then looks one up by
 * number, and creates a new one only as a last resort, setting the next detail index on the state
 * passed by reference. bqw pairs a stock record with its request and detail. bqx records quantity
 * changes in the manager's update collections so they can be saved later, and treats requests
 * still being created differently from ones already past that status.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Logic.Mappers.Stock;
using Jalvavel.Logic.Objects.Exceptions;
using Jalvavel.Logic.Objects.Nesting;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Services.Base;
using ZalneBex.Enums;
using ZalneBex.Enums.Base;
using ZalneBex.Enums.Stock;
using ZalneBex.Nesting;
using ZalneBex.Stock;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Logic.Services.Nesting
{
    internal partial class NestingStockService : ServiceBase, INestingStockService
    {
        private sealed partial class ik
        {
            /// <summary>
            /// Returns the request for this nesting, project and contract, or null when no request
            /// could be produced. Every path that returns a request also resets nextPudIdx from
            /// that request's details.
            /// </summary>
            internal IPurchaseRequest bqv(int? projectId, int? contractId, ref il a)
            {
                var locals = new ka
                {
                    buo = this,
                    projectId = projectId,
                    contractId = contractId
                };

                // The cached request is returned only when nesting, project and contract all
                // match. It returns early, so nextPudIdx is not recomputed for it.
                if (a.lastPurToUse != null
                    && a.lastPurToUse.NestingId == nestingNestingStockDto.Id
                    && a.lastPurToUse.ProjectId == locals.projectId
                    && a.lastPurToUse.ContractId == locals.contractId)
                {
                    return a.lastPurToUse;
                }

                // Pending unsaved requests are searched next. The null-conditional leaves
                // purchaseRequest null when there is no pending list.
                IPurchaseRequest purchaseRequest = a.purToSaveList?.FirstOrDefault(locals.bup);

                if (purchaseRequest == null)
                {
                    string baseNumber = nestingNestingStockDto.Number.ToString();
                    IPurchaseRequest newPurchaseRequest = new PurchaseRequest();

                    // Without an automatic number pattern, a free number is found by probing. With
                    // a pattern, Number is left unassigned here.
                    if (!bqq.purchaseRequestService.Value.HasAutoNumberPattern(nestingNestingStockDto.CompanyId))
                    {
                        bool numberFree = false;
                        string number = null;
                        // Tries up to 11 numbers. Attempt 0 uses the nesting number as is, and
                        // attempts 1 to 10 format the base number with the attempt counter.
                        for (int attempt = 0; attempt <= 10; attempt++)
                        {
                            number = attempt == 0 ? baseNumber : string.Format(ok.clk(1554), baseNumber, attempt);
                            List<IPurchaseRequestDto> existingDtos = bqq.purchaseRequestService.Value.GetPurchaseRequestByNumbers(
                                new Dictionary<int, HashSet<string>> { { nestingNestingStockDto.CompanyId, new HashSet<string> { number } } },
                                PurchaseRequestExpandMode.Details,
                                PurchaseRequestDetailExpandMode.Basic,
                                ImportStatus.All,
                                StockArticleExpandMode.None,
                                ProductExpandMode.None);
                            // The lookup is for a single number in a single company, so only the
                            // first result is mapped.
                            IPurchaseRequest existing = PurchaseRequestMapper.ToPoco.PurchaseRequestDto(existingDtos?.FirstOrDefault());
                            if (existing == null)
                            {
                                numberFree = true;
                                newPurchaseRequest.Number = number;
                                break;
                            }

                            // A number already taken by a request of this same nesting, project
                            // and contract that is still in Creating status is reused instead of
                            // skipping to the next number.
                            if (existing.NestingId == nestingNestingStockDto.Id
                                && existing.ProjectId == locals.projectId
                                && existing.ContractId == locals.contractId
                                && existing.Status == PurchaseRequestStatusValue.Creating)
                            {
                                purchaseRequest = existing;
                                break;
                            }
                        }

                        // All 11 numbers were taken by unrelated requests, so the last number
                        // tried is reported as already existing.
                        if (!numberFree && purchaseRequest == null)
                        {
                            throw new LogicException(ErrorCode.AlreadyExists, number, number, null);
                        }
                    }

                    // Reached with null only when no existing request was reused. A free number
                    // has already been set on newPurchaseRequest, or none is needed.
                    if (purchaseRequest == null)
                    {
                        newPurchaseRequest.NestingId = nestingNestingStockDto.Id;
                        // Milliseconds are stripped from the creation time and the status time, so
                        // the stored timestamps have whole-second precision.
                        newPurchaseRequest.CreationDateTime = DateTime.Now.RemoveMs();
                        newPurchaseRequest.Status = PurchaseRequestStatusValue.Creating;
                        newPurchaseRequest.Comment1 = brl();
                        var status = new PurchaseRequestStatus
                        {
                            Status = PurchaseRequestStatusValue.Creating,
                            StatusDateTime = DateTime.Now.RemoveMs()
                        };
                        newPurchaseRequest.CompanyId = nestingNestingStockDto.CompanyId;
                        newPurchaseRequest.ContractId = locals.contractId;
                        newPurchaseRequest.ProjectId = locals.projectId;
                        newPurchaseRequest.Statuses.Add(status);
                        purchaseRequest = bqq.purchaseRequestService.Value.CreatePurchaseRequestPOCO(newPurchaseRequest, false);
                        // The created request joins the pending list, so a later call for the same
                        // project and contract can find it at the search above.
                        a.purToSaveList.Add(purchaseRequest);
                    }
                }

                // After the creation branch, null is possible only if CreatePurchaseRequestPOCO
                // returned null. The condition is logged and the caller gets null.
                if (purchaseRequest == null)
                {
                    Log.WriteLog(LogEventType.Warning, $"Nesting {nestingNestingStockDto.Number} has no work to have a purchaserequest.", "", "");
                    return null;
                }

                // The next detail index follows the highest existing one. For example, detail
                // indexes 1, 2 and 5 give 6, and no details give 1.
                a.nextPudIdx = purchaseRequest.Details != null && purchaseRequest.Details.Count > 0
                    ? purchaseRequest.Details.Max(p => p.Idx) + 1
                    : 1;
                return purchaseRequest;
            }

            /// <summary>
            /// With withOriginId, each matching pending stock record is resolved through its
            /// OriginId to a request and detail. The first record whose request is still in
            /// Creating status and whose detail has ImportStatus None is returned with both.
            /// Without it, only the first matching record is returned, with null request and
            /// detail.
            /// </summary>
            internal (INeststk, IPurchaseRequest, IPurchaseRequestDetail) bqw(INeststkDto neststkToMatch, bool withOriginId, ref il a)
            {
                if (withOriginId)
                {
                    foreach (INeststk neststk in nstToSaveList.Where(NestingStockService.bly(neststkToMatch, withOriginId)))
                    {
                        (IPurchaseRequest, IPurchaseRequestDetail) found = NestingStockService.blz(neststk.OriginId.ToInt32(0), ref a);
                        IPurchaseRequest purchaseRequest = found.Item1;
                        IPurchaseRequestDetail purchaseRequestDetail = found.Item2;
                        if (purchaseRequest != null
                            && purchaseRequest.Status == PurchaseRequestStatusValue.Creating
                            && purchaseRequestDetail != null
                            && purchaseRequestDetail.ImportStatus == ImportStatus.None)
                        {
                            return (neststk, purchaseRequest, purchaseRequestDetail);
                        }
                    }

                    // No candidate qualified, so all three parts are null.
                    return ((INeststk)null, (IPurchaseRequest)null, (IPurchaseRequestDetail)null);
                }

                return (nstToSaveList.FirstOrDefault(NestingStockService.bly(neststkToMatch, withOriginId)), (IPurchaseRequest)null, (IPurchaseRequestDetail)null);
            }

            /// <summary>
            /// While the request is still in Creating status, the quantity is overwritten directly.
            /// Otherwise the change goes through the production change fields.
            /// </summary>
            internal void bqx(IPurchaseRequest pur, IPurchaseRequestDetail pud, double newQuantity)
            {
                if (pur.Status == PurchaseRequestStatusValue.Creating)
                {
                    pud.Quantity = newQuantity;
                    // Each detail Id keeps only one update entry. An already queued entry is
                    // patched in place rather than queued twice.
                    if (nestingStockManager.PurchaseRequestDetailToUpdateKeyList.ContainsKey(pud.Id))
                    {
                        nestingStockManager.PurchaseRequestDetailToUpdateKeyList[pud.Id].Quantity = pud.Quantity;
                        return;
                    }

                    IPurchaseRequestDetailSave detailToSave = PurchaseRequestMapper.ToSave(pud);
                    nestingStockManager.PurchaseRequestDetailToUpdateKeyList.Add(detailToSave);
                    return;
                }

                // A request whose production change is None is queued for marking. This method
                // does not change pur.ProductionChange itself.
                if (pur.ProductionChange == PurchaseRequestProductionChange.None)
                {
                    nestingStockManager.PurchaseRequestToSetProductionChangeList.Add(pur.Id);
                }

                // On the first change, the old quantity is copied to PreviousQuantity before
                // Quantity is overwritten. Reversing these two lines would lose the original
                // value.
                if (pud.ProductionChange == PurchaseRequestDetailProductionChange.None)
                {
                    pud.ProductionChange = PurchaseRequestDetailProductionChange.Changed;
                    pud.PreviousQuantity = pud.Quantity;
                    pud.Quantity = newQuantity;
                    if (nestingStockManager.PurchaseRequestDetailToUpdateKeyList.ContainsKey(pud.Id))
                    {
                        nestingStockManager.PurchaseRequestDetailToUpdateKeyList[pud.Id].ProductionChange = pud.ProductionChange;
                        nestingStockManager.PurchaseRequestDetailToUpdateKeyList[pud.Id].PreviousQuantity = pud.PreviousQuantity;
                        nestingStockManager.PurchaseRequestDetailToUpdateKeyList[pud.Id].Quantity = pud.Quantity;
                        return;
                    }

                    IPurchaseRequestDetailSave detailToSave = PurchaseRequestMapper.ToSave(pud);
                    nestingStockManager.PurchaseRequestDetailToUpdateKeyList.Add(detailToSave);
                    return;
                }

                // A detail already in production cannot be changed, so the call fails. A detail
                // already marked Changed falls through, and this call leaves its quantity as it
                // was.
                if (pud.ProductionChange == PurchaseRequestDetailProductionChange.Processed)
                {
                    throw bqq.GetBusinessErrorLogicException(BusinessErrorMessageEnum.PurchaseRequestDetailInProduction, string.Format(ok.clk(1290), Environment.NewLine, pud.Id));
                }
            }
        }
    }
}
