/*
 * Fills related data into price enquiry detail and price response DTOs in place, choosing what to
 * load from flag enums. For details, one pass collects distinct positive ids, then each requested
 * flag triggers at most one batch lookup through another service or a sibling method on this
 * class. A second pass matches the loaded items back onto each detail by id. Responses get their
 * valuation unit from the list of active units. Both methods return nothing and do no work when
 * the mode is None or the list is null or empty.
 */
using ValvoNia.Base.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using ZalneBex.Base;
using ZalneBex.Stock;
using ZalneBex.Enums;
using ZalneBex.Enums.Stock;
using ValvoNia.Base.Enums;
using Jalvavel.Logic.Repositories.Stock;
using System.Runtime.CompilerServices;

namespace Jalvavel.Logic.Services.Stock
{
    partial class PriceEnquiryService : ServiceBase, IPriceEnquiryService
    {
        /// <summary>
        /// The number of lookups depends only on which flags are set, not on how many details are
        /// passed. Each match is a linear search of the loaded list, so the cost of the second pass
        /// grows with details times loaded items.
        /// </summary>
        private void ExpandPriceEnquiryDetails(
                                                List<IPriceEnquiryDetailDto> priceEnquiryDetailToExpandList,
                                                PriceEnquiryDetailExpandMode priceEnquiryDetailExpandMode,
                                                PriceResponseExpandMode priceResponseExpandMode
                                                )
        {
            if (priceEnquiryDetailExpandMode != PriceEnquiryDetailExpandMode.None)
            {
                if (priceEnquiryDetailToExpandList != null)
                {
                    if (priceEnquiryDetailToExpandList.Any())
                    {
                        // The mode is a combinable flag set, so any mix of these six expansions
                        // can be requested in a single call.
                        bool expandStockArticle = priceEnquiryDetailExpandMode.HasFlag(PriceEnquiryDetailExpandMode.StockArticle);
                        bool expandPurchaseRequestDetail = priceEnquiryDetailExpandMode.HasFlag(PriceEnquiryDetailExpandMode.PurchaseRequestDetail);
                        bool expandIsPudLinkedNst = priceEnquiryDetailExpandMode.HasFlag(PriceEnquiryDetailExpandMode.IsPudLinkedNst);
                        bool expandResponses = priceEnquiryDetailExpandMode.HasFlag(PriceEnquiryDetailExpandMode.Responses);
                        bool expandHasResponses = priceEnquiryDetailExpandMode.HasFlag(PriceEnquiryDetailExpandMode.HasResponses);
                        bool expandPriceEnquiry = priceEnquiryDetailExpandMode.HasFlag(PriceEnquiryDetailExpandMode.PriceEnquiry);


                        // Sets remove duplicates, so three details sharing StockArticleId 7 send 7
                        // to the article lookup only once. Ids of zero or less and null purchase
                        // request detail ids are never collected.
                        HashSet<int> detailIdsHashset = new HashSet<int>();
                        HashSet<int> articleIdsHashset = new HashSet<int>();
                        HashSet<int> pudIdsHashset = new HashSet<int>();
                        HashSet<int> priceEnquiryIdsHashset = new HashSet<int>();

                        foreach (IPriceEnquiryDetailDto iDet in priceEnquiryDetailToExpandList)
                        {
                            if (iDet.Id > 0) { detailIdsHashset.Add(iDet.Id); }
                            if (iDet.StockArticleId > 0) { articleIdsHashset.Add(iDet.StockArticleId); }
                            if (iDet.PurchaseRequestDetailId != null && iDet.PurchaseRequestDetailId > 0) { pudIdsHashset.Add(iDet.PurchaseRequestDetailId.Value); }
                            if (iDet.PriceEnquiryId > 0) { priceEnquiryIdsHashset.Add(iDet.PriceEnquiryId); }
                        }

                        List<IStockArticleDto> articleList = null;

                        if (expandStockArticle)
                        {
                            articleList = stockManagementService.Value.GetStockArticlesByIds(articleIdsHashset, StockArticleExpandMode.None, ZalneBex.Enums.Base.ProductExpandMode.None);
                        }

                        List<PurchaseRequestDetailDto> pudList = null;
                        if (expandPurchaseRequestDetail)
                        {
                            pudList = purchaseRequestService.Value.GetPurchaseRequestDetails(pudIdsHashset.ToArray(), PurchaseRequestDetailExpandMode.None, StockArticleExpandMode.None, ZalneBex.Enums.Base.ProductExpandMode.None);
                        }

                        List<Objects.Nesting.INeststk> nstList = null;
                        if (expandIsPudLinkedNst)
                        {
                            // This lookup reuses the purchase request detail id set, so it runs
                            // even when PurchaseRequestDetail itself is not being expanded.
                            nstList = nestingStockService.Value.GetNeststkByCleImpIdsPOCO(StockType.Assembly, pudIdsHashset, false);
                        }

                        List<IPriceResponseDto> priceResponseList = null;
                        if (expandResponses)
                        {
                            priceResponseList = GetResponseByPriceEnquiryDetailIds(detailIdsHashset, priceResponseExpandMode);
                        }
                        
                        // Starts as an empty set rather than null, so it stays empty when
                        // HasResponses is not requested or when Responses is also requested.
                        HashSet<int> detailIdsWithResponsesHashset = new HashSet<int>();
                        if (expandHasResponses)
                        {
                            // When Responses are loaded as well, HasResponses is derived from them
                            // in the loop below, so a second query is skipped.
                            if (!expandResponses)
                            {
                                detailIdsWithResponsesHashset = GetHasResponsesByPriceEnquiryDetailIds(detailIdsHashset);
                            }
                        }

                        List<IPriceEnquiryDto> priceEnquiryList = null;
                        if (expandPriceEnquiry)
                        {
                            priceEnquiryList = GetPriceEnquiriesByIds(priceEnquiryIdsHashset, PriceEnquiryExpandMode.None, PriceEnquiryDetailExpandMode.None, PriceResponseExpandMode.None);
                        }


                        // These checks guard the assignment loop: if a lookup returns nothing, the
                        // matching properties on every detail are left as they were rather than
                        // set to null.
                        bool hasExpandedArticleList = articleList != null && articleList.Any();
                        bool hasExpandedPurchaseRequestDetailList = pudList != null && pudList.Any();
                        bool hasExpandedNeststkList = nstList != null && nstList.Any();
                        bool hasExpandedResponseList = priceResponseList != null && priceResponseList.Any();
                        bool hasExpandedDetIdsWithRespList = detailIdsWithResponsesHashset != null && detailIdsWithResponsesHashset.Any();
                        bool hasExpandedPriceEnquiryList = priceEnquiryList != null && priceEnquiryList.Any();

                        foreach (IPriceEnquiryDetailDto priceEnquiryDetailToExpand in priceEnquiryDetailToExpandList)
                        {
                            if (expandStockArticle && hasExpandedArticleList)
                            {
                                if (priceEnquiryDetailToExpand.StockArticleId > 0)
                                {
                                    // The result is null when no article has this id, and also
                                    // when the found item is not a StockArticleDto, because of the
                                    // as cast.
                                    priceEnquiryDetailToExpand.StockArticle = articleList.FirstOrDefault(x => x.Id == priceEnquiryDetailToExpand.StockArticleId) as StockArticleDto;
                                }
                            }

                            if (expandPurchaseRequestDetail && hasExpandedPurchaseRequestDetailList)
                            {
                                if (priceEnquiryDetailToExpand.PurchaseRequestDetailId != null && priceEnquiryDetailToExpand.PurchaseRequestDetailId > 0)
                                {
                                    // A detail whose purchase request detail was not returned gets
                                    // null here, overwriting any earlier value.
                                    priceEnquiryDetailToExpand.PurchaseRequestDetail = pudList.FirstOrDefault(x => x.Id == priceEnquiryDetailToExpand.PurchaseRequestDetailId);
                                }
                            }

                            if (expandIsPudLinkedNst && hasExpandedNeststkList)
                            {
                                if (priceEnquiryDetailToExpand.PurchaseRequestDetailId != null && priceEnquiryDetailToExpand.PurchaseRequestDetailId > 0)
                                {
                                    // The nesting record's OriginId is converted with ToInt32(0)
                                    // before being compared with the detail's purchase request
                                    // detail id. The flag is true when at least one record matches
                                    // and false otherwise.
                                    priceEnquiryDetailToExpand.IsPudLinkedNst = nstList.FirstOrDefault(x => x.OriginId.ToInt32(0) == priceEnquiryDetailToExpand.PurchaseRequestDetailId) != null;
                                }
                            }

                            if (expandResponses && hasExpandedResponseList)
                            {
                                // A detail with no matching responses gets an empty list rather
                                // than null. Entries that are not PriceResponseDto become null
                                // elements because of the as cast.
                                priceEnquiryDetailToExpand.Responses = priceResponseList.Where(x => x.PriceEnquiryDetailId == priceEnquiryDetailToExpand.Id).Select(prr => prr as PriceResponseDto).ToList();

                                // Responses has just been built with ToList, so HasResponses is
                                // true exactly when at least one response matched this detail.
                                if (expandHasResponses) { priceEnquiryDetailToExpand.HasResponses = priceEnquiryDetailToExpand.Responses?.Any() ?? false; }
                            }

                            // If no detail in the batch has responses, the set is empty and
                            // HasResponses is left unchanged on every detail rather than set to
                            // false.
                            if (expandHasResponses && !expandResponses && hasExpandedDetIdsWithRespList)
                            {
                                priceEnquiryDetailToExpand.HasResponses = detailIdsWithResponsesHashset != null && detailIdsWithResponsesHashset.Contains(priceEnquiryDetailToExpand.Id);
                            }

                            if(expandPriceEnquiry && hasExpandedPriceEnquiryList)
                            {
                                if (priceEnquiryDetailToExpand.PriceEnquiryId > 0)
                                {
                                    // Yields null when the enquiry was not returned or is not a
                                    // PriceEnquiryDto. The lookup itself used None for all nested
                                    // modes, so the attached enquiry carries no further
                                    // expansions.
                                    priceEnquiryDetailToExpand.PriceEnquiry = priceEnquiryList.FirstOrDefault(x => x.Id == priceEnquiryDetailToExpand.PriceEnquiryId) as PriceEnquiryDto;
                                }
                            }

                        }

                    }
                }
            }
        }

        /// <summary>
        /// Follows the same pattern as the detail expansion: at most one unit lookup for the whole
        /// list, then a per-response match by ValuationUnitId.
        /// </summary>
        private void ExpandPriceResponses(List<IPriceResponseDto> priceResponseToExpandList, PriceResponseExpandMode priceResponseExpandMode)
        {
            if (priceResponseExpandMode != PriceResponseExpandMode.None)
            {
                if (priceResponseToExpandList != null)
                {
                    if (priceResponseToExpandList.Any())
                    {
                        bool expandValuationUnit = priceResponseExpandMode.HasFlag(PriceResponseExpandMode.ValuationUnit);

                        List<IUnitDto> activeUnitsList = null;
                        if (expandValuationUnit)
                        {
                            // All active units are fetched rather than only the ids used, so a
                            // response whose unit is not active finds no match below.
                            activeUnitsList = baseInfoService.Value.GetActiveUnits();
                        }

                        // An empty unit list leaves every response's ValuationUnit untouched.
                        bool hasExpandedUnitList = activeUnitsList != null && activeUnitsList.Any();

                        foreach (IPriceResponseDto priceResponseToExpand in priceResponseToExpandList)
                        {
                            if (expandValuationUnit && hasExpandedUnitList)
                            {
                                if (priceResponseToExpand.ValuationUnitId > 0)
                                {
                                    // A positive ValuationUnitId with no active unit, or one whose
                                    // unit is not a UnitDto, sets ValuationUnit to null.
                                    priceResponseToExpand.ValuationUnit = activeUnitsList.FirstOrDefault(x => x.Id == priceResponseToExpand.ValuationUnitId) as UnitDto;
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
