/*
 * Validates incoming price enquiry detail lines and turns them into the manager's create, update
 * and delete collections plus shared service fields that later preparation steps read. Lines are
 * grouped by enquiry id, and the stored enquiries for those ids are loaded once and checked to
 * exist and not be deleted. Request line ids from new lines and from stored details with a
 * production change feed a single purchase request lookup, while the other lines go to the stock
 * article check. After each enquiry's details are created, updated or deleted, the stock articles
 * whose ids are in UsedStockArticleIdList are loaded and four preparation steps run in order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Services.Base;
using ZalneBex.Enums;
using ZalneBex.Enums.Base;
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;

namespace Jalvavel.Logic.Services.Stock
{
    internal partial class PriceEnquiryService : ServiceBase, IPriceEnquiryService
    {
        /// <summary>
        /// With deleteNotInList false, the positive ids in priceEnquiryIdList become groups even
        /// without lines, so they are loaded and validated. With it true, only ids carried by the
        /// lines are handled, and stored details missing from the lines are deleted.
        /// </summary>
        private void PreparePriceEnquiryDetail(IPriceEnquiryManager priceEnquiryManager, HashSet<int> priceEnquiryIdList, List<IPriceEnquiryDetailSaveDto> priceEnquiryDetailToPrepareList, bool deleteNotInList, int? employeeId = null) 
        {
            if (priceEnquiryManager is null) 
            {
                throw new ArgumentNullException(nameof(priceEnquiryManager));
            }

            if (priceEnquiryDetailToPrepareList is null) 
            {
                throw new ArgumentNullException(nameof(priceEnquiryDetailToPrepareList));
            }

            // Holds the lines handed to the stock article check: every stored line, and each new
            // line not taken from a purchase request line.
            var stockArticleList = new List<IPriceEnquiryDetailSaveDto>();
            // Groups lines by enquiry id; the keys decide which stored enquiries are loaded and
            // processed.
            var enquiryDictionary = new Dictionary<int, List<IPriceEnquiryDetailSaveDto>>();

            if (!deleteNotInList) 
            {
                if (priceEnquiryIdList is not null && priceEnquiryIdList.Any()) 
                {
                    foreach (var id in priceEnquiryIdList) 
                    {
                        // Non-positive ids in the list are skipped. The source is a HashSet, so
                        // Add cannot fail on a duplicate key here.
                        if (id > 0) 
                        {
                            enquiryDictionary.Add(id, new List<IPriceEnquiryDetailSaveDto>());
                        }
                    }
                }
            }

            // Keys of enquiries queued for creation in the same save; a line with a non-positive
            // enquiry id is valid only if its id is one of these.
            var newPriceEnquiryIds = priceEnquiryManager?.PriceEnquiryToCreateKeyList?.GetKeys();
            var purchaseRequestDetailToUpdate = new HashSet<int>();

            foreach (var pend in priceEnquiryDetailToPrepareList) 
            {
                // For example, a line with PriceEnquiryId -1 passes only when -1 is a key of
                // PriceEnquiryToCreateKeyList; otherwise a business error is thrown.
                if (pend.PriceEnquiryId <= 0)
                {
                    if (newPriceEnquiryIds is null || !newPriceEnquiryIds.Contains(pend.PriceEnquiryId)) 
                    {
                        throw GetBusinessErrorLogicException(
                            BusinessErrorMessageEnum.EntityIdValueNotExist, 
                            String.Format(LogicTexts.IdOfPriceEnquiryNotValid, pend.PriceEnquiryId));
                    }
                }

                if (pend.Id <= 0)
                {
                    // A new line copied from a request line has its request detail id collected
                    // for the purchase request lookup instead of going to the stock article check.
                    // The cast succeeds because the value is above zero.
                    if (pend.PurchaseRequestDetailId > 0)
                    {
                        purchaseRequestDetailToUpdate.Add((int)pend.PurchaseRequestDetailId);
                    }
                    else
                    {
                        stockArticleList.Add(pend);
                    }
                }
                else 
                {
                    stockArticleList.Add(pend);
                }

                // The key selector is PriceEnquiryId, so lines for enquiries still to be created
                // are grouped under their non-positive ids as well.
                Helper.AddToDictionary(pend, enquiryDictionary, d => d.PriceEnquiryId, d => d);
            }

            // These instance fields are shared with the follow-up steps and are reset on every
            // call. If no group exists they stay null, false or empty, and nothing further runs.
            this.priceEnquiryManager = priceEnquiryManager;
            hasEmptyWeights = false;
            stockArticleDictionary = null;
            detailEmptyWeightList = new List<IPriceEnquiryDetailSave>();
            purchaseRequestList = null;
            existingPriceEnquiryList = null;
            
            if (enquiryDictionary.Any())
            {
                // Details are loaded with their purchase request detail ids so that links to
                // request lines can be checked below.
                existingPriceEnquiryList = GetPriceEnquiriesByIds(
                    enquiryDictionary.Keys.ToHashSet(),
                    PriceEnquiryExpandMode.detail,
                    PriceEnquiryDetailExpandMode.withPurchaseRequestDetailsId,
                    PriceResponseExpandMode.none);

                if (existingPriceEnquiryList?.Any() == true) 
                {
                    foreach (var priceEnquiry in existingPriceEnquiryList) 
                    {
                        if (priceEnquiry.Details?.Any() == true) 
                        {
                            foreach (var detail in priceEnquiry.Details) 
                            {
                                if (detail.PurchaseRequestDetailId > 0) 
                                {
                                    // A stored detail linked to a request line with any production
                                    // change other than NotApplicable also needs its purchase
                                    // request loaded.
                                    if (detail.ProductionChange != PriceEnquiryDetailProductionChange.NotApplicable) 
                                    {
                                        purchaseRequestDetailToUpdate.Add((int)detail.PurchaseRequestDetailId);
                                    }
                                }
                            }
                        }
                    }
                }

                if (stockArticleList.Any())
                {
                    // The check result is kept on the manager, and it runs only when there are
                    // lines to check.
                    priceEnquiryManager.StockArticleToCreateKeyList =
                        stockManagementService.Value.CheckStockArticlesToCreatePOCO(
                            stockArticleList.Cast<IStockArticleToCreateDto>());
                }

                if (purchaseRequestDetailToUpdate.Any()) 
                {
                    purchaseRequestList = purchaseRequestService.Value.GetPurchaseRequestsByDetailIds(
                        purchaseRequestDetailToUpdate,
                        PurchaseRequestExpandMode.detail,
                        PurchaseRequestDetailExpandMode.withEmployeeResponsible);
                }

                // Starts empty for this call; it is read below to load the stock articles used by
                // the created and updated details.
                priceEnquiryManager.UsedStockArticleIdList = new HashSet<int>();

                // An existing update key list is kept, whereas the detail and purchase request
                // collections below are replaced on every call.
                if (priceEnquiryManager.PriceEnquiryToUpdateKeyList is null)
                {
                    priceEnquiryManager.PriceEnquiryToUpdateKeyList = new PriceEnquirySaveKeyList();
                }

                priceEnquiryManager.PriceEnquiryDetailToCreateList = new List<IPriceEnquiryDetailSave>();
                priceEnquiryManager.PriceEnquiryDetailToUpdateKeyList = new PriceEnquiryDetailSaveKeyList();
                priceEnquiryManager.PriceEnquiryDetailToDeleteList = new HashSet<int>();
                priceEnquiryManager.PurchaseRequestDetailIdToDelete = new HashSet<int>();
                priceEnquiryManager.PurchaseRequestStatusToCreateList = new List<IPurchaseRequestStatusSave>();
                priceEnquiryManager.PurchaseRequestDetailToUpdateList = new List<IPurchaseRequestDetailSave>();
                priceEnquiryManager.PurchaseRequestToUpdateList = new List<IPurchaseRequestSave>();
                
                foreach (var priceEnquiryId in enquiryDictionary)
                {
                    var priceEnquiryIdInLoop = priceEnquiryId.Key;
                    var detailList = priceEnquiryId.Value;
                    // Null for a group whose id is not stored, such as an enquiry that is still to
                    // be created.
                    var existingEnquiry = existingPriceEnquiryList?.FirstOrDefault(e => e.Id == priceEnquiryIdInLoop);

                    // Positive ids must match a stored, non-deleted enquiry; non-positive ids were
                    // already checked against the create list.
                    if (priceEnquiryIdInLoop > 0) 
                    {
                        if (existingEnquiry is null)
                        {
                            throw GetBusinessErrorLogicException(
                                BusinessErrorMessageEnum.EntityIdNotExist,
                                string.Format(LogicTexts.EntityIdNotExist,
                                    priceEnquiryIdInLoop));
                        }

                        if (existingEnquiry.Status == PriceEnquiryStatusValue.Deleted)
                        {
                            throw GetBusinessErrorLogicException(
                                BusinessErrorMessageEnum.EntityIdIsFromDeletedRowAndNotValid,
                                string.Format(LogicTexts.EntityIdNotExist, priceEnquiryIdInLoop));
                        }
                    }

                    var hasDetailListWithItems = detailList?.Any() == true;
                    var existingEnquiryHasDetails = existingEnquiry?.Details?.Any() == true;

                    // In replace mode every stored detail missing from the incoming lines is
                    // deleted and its request line values are reset. The deleted details are
                    // then removed from the stored list, so the branch below updates the rest.
                    if (deleteNotInList && existingEnquiryHasDetails)
                    {
                        foreach (var exisitingDetail in existingEnquiry.Details)
                        {
                            // A stored detail survives only when an incoming line carries its Id.
                            if (hasDetailListWithItems && detailList.FirstOrDefault(d => d.Id == exisitingDetail.Id) is not null)
                            {
                                continue;
                            }

                            ResetPurchaseRequestDetailValues(exisitingDetail);
                            priceEnquiryManager.PriceEnquiryDetailToDeleteList.Add(exisitingDetail.Id);
                        }
                        
                        // Removal happens after the loop because changing the list while
                        // enumerating it would throw.
                        existingEnquiry.Details.RemoveAll(d => priceEnquiryManager.PriceEnquiryDetailToDeleteList.Contains(d.Id));
                        existingEnquiryHasDetails = existingEnquiry.Details.Any();
                    }

                    // Lines with a positive Id update stored details and the others are created.
                    // When the enquiry has no stored details, for example a new enquiry or one
                    // whose details were all deleted, every line goes through creation.
                    if (hasDetailListWithItems && existingEnquiryHasDetails) 
                    {
                        foreach (var detail in detailList) 
                        {
                            if (detail.Id > 0)
                            {
                                UpdateDetailPriceEnquiry(detail, existingEnquiry);
                            }
                            else 
                            {
                                CreateDetailPriceEnquiry(detail, existingEnquiry);
                            }
                        }
                    }
                    else if (hasDetailListWithItems)
                    {
                        foreach (var detail in detailList)
                        {
                            CreateDetailPriceEnquiry(detail, existingEnquiry);
                        }
                    }
                }

                // All collected stock article ids are loaded in one call, after every enquiry
                // group has been processed.
                stockArticleDictionary = stockManagementService.Value.GetStockArticlesByIdsAsDictionary(
                        priceEnquiryManager.UsedStockArticleIdList,
                        StockArticleExpandMode.none,
                        ProductExpandMode.none);
                
                // These steps run in this order over the fields and manager collections filled
                // above.
                PrepareWeightsInPriceEnquiryDetail();
                PrepareStockArticlesInPriceEnquiryDetail();
                PreparePurchaseRequestsInPriceEnquiryDetail();
                CalculateParamsForSaveRules();
            }
        }
    }
}
