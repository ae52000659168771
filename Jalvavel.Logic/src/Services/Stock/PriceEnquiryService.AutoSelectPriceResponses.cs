/*
 * Automatically selects winning price responses on price enquiry lines and saves them, and
 * provides lookups over supplier-prospect sync data. AutoSelectPriceResponses loads the requested
 * enquiries with their lines, articles, responses and valuation units. On each published line that
 * has responses, it marks the single cheapest response as selected. In the supplier-common mode it
 * then replaces those picks with every response from one supplier, chosen across all lines. All
 * changed responses are saved in one call at the end, and the private helpers walk
 * existingPriceEnquiryList to find items by id or to fill the delete list.
 */
namespace Jalvavel.Logic.Services.Stock;

using System.Collections.Generic;
using System.Transactions;
using Jalvavel.Logic.Objects.Exceptions;
using ZalneBex.Stock;
using ZalneBex.Enums.Stock;
using ZalneBex;
using ZalneBex.Enums;
using Jalvavel.Logic.Repositories.Stock;
using System.Linq;

/// <summary>
/// Implements business logic for PriceEnquiry.
/// </summary>
internal partial class PriceEnquiryService : ServiceBase, IPriceEnquiryService {

    /// <summary>
    /// Only ForAll and the supplier-common mode process every published line with responses; any
    /// other mode processes only the lines whose ids are in PriceEnquiryDetailIdList.
    /// </summary>
    public void AutoSelectPriceResponses(IPriceResponseAutoSelectionDto priceResponseAutoSelection) {
        if (priceResponseAutoSelection is null) {
            throw new LogicException(ErrorCode.InvalidData, null, "priceResponseAutoSelection");
        }

        var selectForAll = priceResponseAutoSelection.AutoSelectMode == PriceResponsesAutoSelectMode.ForAll;
        var selectLowestPrice = priceResponseAutoSelection.AutoSelectMode == PriceResponsesAutoSelectMode.SelectLowestPrice;
        var selectHighestOccurrenceOfSupplierCommonOnAll = priceResponseAutoSelection.AutoSelectMode == PriceResponsesAutoSelectMode.SelectHighestOccurrenceOfSupplierCommonOnAll;

        if (priceResponseAutoSelection.PriceEnquiryIdList is null || !priceResponseAutoSelection.PriceEnquiryIdList.Any()) {
            throw new LogicException(ErrorCode.InvalidData, null, "RequiredPriceEnquiryIdList");
        }

        // The line-id list is required in every mode except supplier-common, including ForAll,
        // even though ForAll does not filter by it.
        if (!selectHighestOccurrenceOfSupplierCommonOnAll
            && (priceResponseAutoSelection.PriceEnquiryDetailIdList is null || !priceResponseAutoSelection.PriceEnquiryDetailIdList.Any())) {
            throw new LogicException(ErrorCode.InvalidData, null, "RequiredPriceEnquiryDetailIdList");
        }

        // Loading uses a deduplicated set, but the loop walks the original list, so a repeated
        // enquiry id is processed again and its responses are added to the save list twice.
        var priceEnquiryList
            = GetPriceEnquiriesByIds(priceResponseAutoSelection.PriceEnquiryIdList.ToHashSet()
                , PriceEnquiryExpandMode.Details
                , PriceEnquiryDetailExpandMode.StockArticle
                | PriceEnquiryDetailExpandMode.Responses
                , PriceResponseExpandMode.ValuationUnit);

        var updatedPriceEnquiryResponsesList = new List<IPriceResponseDto>();

        foreach (var priceEnquiryId in priceResponseAutoSelection.PriceEnquiryIdList) {

            // A null load result is reported as NotFound, the same as an id that was not loaded.
            var priceEnquiry = priceEnquiryList?.FirstOrDefault(p => p.Id == priceEnquiryId);

            if (priceEnquiry is null) {
                throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.NotFound, string.Format("ErrorPriceEnquiryMessage", priceEnquiryId));
            }

            IPriceEnquiryDto pricEnquiry = priceEnquiry;

            if (pricEnquiry.Status == PriceEnquiryStatusValue.Closed) {
                throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.PriceEnquiryStatusPriceEnquiryClosed, string.Format("ErrorPriceEnquiryMessage", priceEnquiryId));
            }

            if (pricEnquiry.Details is null || !pricEnquiry.Details.Any()) {
                throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.NoPriceEnquiryDetail, string.Format("ErrorPriceEnquiryMessage", priceEnquiryId));
            }

            // These two counters feed the supplier-common pass: per supplier, how many processed
            // lines it answered, and how many lines were processed in total.
            var responseCountBySupplier = new Dictionary<int, int>();
            var pricEnquiryDetailProcessedCount = 0;
            foreach (var priceEnquiryDetail in pricEnquiry.Details) {

                // In the other modes a skipped line keeps its current selection and is not saved.
                if (priceEnquiryDetail.Status != PriceEnquiryDetailStatus.Published
                    || !(priceEnquiryDetail.Responses?.Any() ?? false)) {
                    continue;
                }

                if (!selectForAll
                    && !selectHighestOccurrenceOfSupplierCommonOnAll
                    && !priceResponseAutoSelection.PriceEnquiryDetailIdList.Contains(priceEnquiryDetail.Id)) {
                    continue;
                }

                pricEnquiryDetailProcessedCount += 1;
                var lowestCost = (double?)null;
                var lowestAmount = (double?)null;
                var lowestPriceResponseId = (int?)null;
                var lineSupplierIds = new HashSet<int>();
                foreach (var priceResponse in priceEnquiryDetail.Responses) {

                    // This counts distinct lines per supplier. Further responses from the same
                    // supplier on one line are not counted again.
                    if (lineSupplierIds.Add(priceResponse.SupplierId)) {
                        // The HashSet guard makes a supplier with three responses on one line
                        // count once for that line.
                        responseCountBySupplier[priceResponse.SupplierId] = responseCountBySupplier.TryGetValue(priceResponse.SupplierId, out var supplierLineCount) ? supplierLineCount + 1 : 1;
                    }

                    var price = priceResponse.Price;
                    // When the response unit differs from the article's, the price is recomputed
                    // in the article's unit. Response length and width fall back to the line's
                    // values when they are not positive. ValuationUnit was requested by the load's
                    // expand mode.
                    if (priceResponse.ValuationUnitId != priceEnquiryDetail.StockArticle.ValuationUnitId) {
                        price = HelperStock.GetStockArticlePrice(priceResponse.Quantity, priceResponse.ValuationUnit!.Category, priceResponse.ValuationUnit.Coefficient, priceResponse.Amount, (priceResponse.Length > 0) ? priceResponse.Length : priceEnquiryDetail.Length, (priceResponse.Width > 0) ? priceResponse.Width : priceEnquiryDetail.Width, priceResponse.Weight);
                    }

                    // Responses with a zero or negative converted price can never be selected.
                    if (price > 0) {

                        // A lower price wins, and an equal price with a lower amount wins. An
                        // exact tie on both clears the pick. For example, prices 12, 10, 10 with
                        // amounts 3, 5, 5 select the second response and then clear it, so no
                        // response is selected, although a later cheaper response would still win.
                        if (lowestCost is null ||
                            (price < lowestCost || (price == lowestCost && priceResponse.Amount < lowestAmount))) {
                            lowestCost = price;
                            lowestAmount = priceResponse.Amount;
                            lowestPriceResponseId = priceResponse.Id;
                        }
                        else if (price == lowestCost && priceResponse.Amount == lowestAmount) {
                            lowestPriceResponseId = null;
                        }
                    }
                }

                // Every response on the line is rewritten, so an earlier selection is cleared;
                // when no winner exists, none stays selected.
                priceEnquiryDetail.Responses.ForEach(pr => {
                    pr.IsSelected = pr.Id == lowestPriceResponseId;
                });

                // In supplier-common mode nothing is added here, because the second pass rewrites
                // and adds every line.
                if (!selectHighestOccurrenceOfSupplierCommonOnAll) {
                    updatedPriceEnquiryResponsesList.AddRange(priceEnquiryDetail.Responses);
                }
            }

            if (selectHighestOccurrenceOfSupplierCommonOnAll) {

                var supplierList = new Dictionary<int, int>();

                foreach (var priceEnquiryDetail in pricEnquiry.Details) {

                    // Takes the supplier of the first selected response on each line. Lines
                    // skipped by the first pass still contribute any selection they already had.
                    var priceExquirySupplierId = priceEnquiryDetail.Responses?
                        .Where(prr => prr.IsSelected
                            && prr.SupplierId > 0)
                        .Select(prr => prr.SupplierId)
                        .FirstOrDefault() ?? 0;

                    // Counts a line only when its selected supplier answered every processed line.
                    // For example, with 3 processed lines, supplier 7, who answered all 3 and won
                    // 2, scores 2. Supplier 9, who won 1 but answered only 2, is ignored.
                    if (priceExquirySupplierId > 0
                        && responseCountBySupplier.TryGetValue(priceExquirySupplierId, out var priceExquirySupplierCount)
                        && priceExquirySupplierCount == pricEnquiryDetailProcessedCount) {

                        if (supplierList.ContainsKey(priceExquirySupplierId)) {
                            supplierList[priceExquirySupplierId] += 1;
                        }
                        else {
                            supplierList.Add(priceExquirySupplierId, 1);
                        }
                    }
                }

                int? bestSupplierId = null;
                if (supplierList.Any()) {
                    // Every entry starts at 1, so nbMax is at least 1 here. Among equal counts,
                    // the first entry found with the maximum wins.
                    var nbMax = supplierList.Max(key => key.Value);
                    if (nbMax > 0) {
                        bestSupplierId = supplierList.FirstOrDefault(key => key.Value == nbMax).Key;
                    }
                }

                // Every line with responses, including unpublished ones, gets all of
                // bestSupplierId's responses selected and all others cleared. With no best
                // supplier, every response is cleared because no SupplierId equals null.
                foreach (var priceEnquiryDetail in pricEnquiry.Details) {
                    if (priceEnquiryDetail.Responses is null) {
                        continue;
                    }
                    priceEnquiryDetail.Responses.ForEach(prr => {
                            prr.IsSelected = prr.SupplierId == bestSupplierId;
                    });
                    updatedPriceEnquiryResponsesList.AddRange(priceEnquiryDetail.Responses);
                }
            }
        }

        // A validation exception for any enquiry stops the call before this single save, so no
        // enquiry is saved.
        SavePriceResponsesForEnquiry(updatedPriceEnquiryResponsesList, false);
    }


    /// <summary>
    /// Passes the ids straight to the repository; which lines count as having responses is decided
    /// there.
    /// </summary>
    public HashSet<int> GetHasResponsesByPriceEnquiryDetailIds(HashSet<int> pendIds) {

        return priceEnquiryRepository.GetHasResponsesByPriceEnquiryDetailIds(pendIds);
    }

    /// <summary>
    /// Returns the first enquiry, line and response, in list order, that holds a response with this
    /// id, or three nulls when nothing matches or the list is null or empty.
    /// </summary>
    private (IPriceEnquiryDto?, IPriceEnquiryDetailDto?, IPriceResponseDto?) GetPriceResponseAndProspectWithReponseNumber(int priceResponseId, ref SyncSupplierProspectData syncSupplierProspectData) {

        if (syncSupplierProspectData.existingPriceEnquiryList?.Any() ?? false) {

            foreach (var priceEnquiry in syncSupplierProspectData.existingPriceEnquiryList) {

                if (priceEnquiry.Details?.Any() ?? false) {

                    foreach (var priceEnquiryDetail in priceEnquiry.Details) {

                        if (priceEnquiryDetail.Responses?.Any() ?? false) {
                            var priceResponse = priceEnquiryDetail.Responses.FirstOrDefault(prr => prr.Id == priceResponseId);
                            if (priceResponse is not null) {
                                return (priceEnquiry, priceEnquiryDetail, priceResponse);
                            }
                        }
                    }
                }
            }
        }
        return (null, null, null);
    }
    /// <summary>
    /// Returns the first enquiry and line whose line id matches, or two nulls when nothing matches.
    /// </summary>
    private (IPriceEnquiryDto?, IPriceEnquiryDetailDto?) GetPriceEnquiryAndProspectWithReponseNumber(int priceEnquiryDetailId, ref SyncSupplierProspectData syncSupplierProspectData) {

        if (syncSupplierProspectData.existingPriceEnquiryList?.Any() ?? false) {

            foreach (var priceEnquiry in syncSupplierProspectData.existingPriceEnquiryList) {

                if (priceEnquiry.Details?.Any() ?? false) {
                    var priceEnquiryDetail = priceEnquiry.Details.FirstOrDefault(prr => prr.Id == priceEnquiryDetailId);
                    if (priceEnquiryDetail is not null) {
                        return (priceEnquiry, priceEnquiryDetail);
                    }
                }
            }
        }
        return (null, null);
    }

    /// <summary>
    /// Every response on a published line whose id is not in responseIdToUpdateList is appended to
    /// responseIdToDeleteList, so the update list must be complete before this runs. Responses on
    /// unpublished lines are never marked.
    /// </summary>
    private void GetIdsOfPriceResponseToAddModifyDeleteAndUpdatePriceResponseNumber(ref SyncSupplierProspectData syncSupplierProspectData) {

        if (syncSupplierProspectData.existingPriceEnquiryList?.Any() ?? false) {

            foreach (var priceEnquiry in syncSupplierProspectData.existingPriceEnquiryList) {

                if (priceEnquiry.Details?.Any() ?? false) {

                    foreach (var priceEnquiryDetail in priceEnquiry.Details) {

                        if ((priceEnquiryDetail.Status == PriceEnquiryDetailStatus.Published) && (priceEnquiryDetail.Responses?.Any() ?? false)) {
                            foreach(var priceResponse in priceEnquiryDetail.Responses) {
                                if (!syncSupplierProspectData.responseIdToUpdateList.Contains(priceResponse.Id)) {                                    
                                    syncSupplierProspectData.responseIdToDeleteList.Add(priceResponse.Id);                                    
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
