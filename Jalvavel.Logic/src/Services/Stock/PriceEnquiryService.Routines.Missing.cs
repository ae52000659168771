using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Jalvavel.Logic.Mappers.Stock;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Services.Stock.IO;
using ValvoNia.Base.Enums;
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;

namespace Jalvavel.Logic.Services.Stock
{
    /// <summary>
    /// What the pieces of this version call and no piece holds, written from their callers and from the sibling pieces
    /// that hold the same work under other names (.SetProductionChangeForArticleWeight's lowered export and import steps, .PreparePriceEnquiryDetailToSave's detail steps); what nothing
    /// shows throws.
    /// </summary>
    internal partial class PriceEnquiryService
    {
        #region The detail save's shared state (.4 and .13: the decompiled closure's locals, read as fields)

        // The manager of the save in progress: .PreparePriceEnquiryDetail sets it with the other fields below, and
        // .PreparePriceEnquiryDetailToSave's steps read it.
        private IPriceEnquiryManager priceEnquiryManager;
        private bool hasEmptyWeights;
        private Dictionary<int, IStockArticleDto> stockArticleDictionary;
        private List<IPriceEnquiryDetailSave> detailEmptyWeightList;
        private List<IPurchaseRequestDto> purchaseRequestList;
        private List<IPriceEnquiryDto> existingPriceEnquiryList;

        #endregion

        #region Texts and names

        /// <summary>The texts of the enquiry checks (.PreparePriceEnquiry); the resource did not come with the commit: each its own name in words (chosen).</summary>
        private static class Localization
        {
            internal static string priceEnquiryCompany => "Price enquiry company";
            internal static string priceEnquiryInvalidCompanyId => "The price enquiry's company {0} is not valid";
        }

        /// <summary>The texts of the detail checks (.PreparePriceEnquiryDetail); the resource did not come with the commit: each its own name in words (chosen).</summary>
        private static class LogicTexts
        {
            internal static string EntityIdNotExist => "Price enquiry {0} does not exist";
            internal static string IdOfPriceEnquiryNotValid => "The price enquiry id {0} is not valid";
        }

        /// <summary>The texts of the detail steps (.PreparePriceEnquiryDetailToSave); the resource did not come with the commit: each its own name in words (chosen).</summary>
        private static class TextLocal
        {
            internal static string PriceEnquiryDetail => "Price enquiry detail";
            internal static string PriceEnquiryDetailNotFound => "Detail {0} of price enquiry {1} not found";
            internal static string PriceEnquiryDetailQuantityProductionModificationUnauthorized => "The quantity of the detail of purchase request detail {0} cannot be changed: it matches neither its earlier nor its current quantity";
            internal static string PriceEnquiryForbiddenDetailChangesOnInvalid => "Detail {0} (index {1}) is invalid: only its index can be changed";
            internal static string PriceEnquiryHandlingErrorDetailWithEmptyWeightAndStockArticleId => "Detail {0} has neither a weight nor a stock article";
            internal static string PriceEnquiryHandlingErrorQuantityNullOrNegativeOrWordIdNull => "The quantity of detail {0} is zero or negative";
            internal static string PriceEnquiryRelatedPurchaseRequestNotFound => "Purchase request detail {0} of the price enquiry not found";
        }

        /// <summary>
        /// The configuration names .PreparePriceEnquiry loads before reading a company's numbering: LoadParameters matches them against the
        /// configuration's property names. The company configuration has no price response numbering, so that name loads
        /// nothing.
        /// </summary>
        private static class ConfigurationConstants
        {
            internal const string PriceEnquiryAutoNumber = nameof(Objects.Base.ICompanyConfiguration.PriceEnquiryAutoNumber);
            internal const string PriceResponseAutoNumber = "PriceResponseAutoNumber";
        }

        /// <summary>The mark that another version's stock rows carried at the head of their origin (.CreateOrdersFromPriceResponses); its value did not come: reading it throws.</summary>
        private static class CommonTools
        {
            internal static char CommonStartChar => throw new NotSupportedException("CommonTools.CommonStartChar: its value did not come with the commit");
        }

        /// <summary>The automatic numbering state that .PreparePriceEnquiry hands from one enquiry to the next (another version's type; nothing shows its members).</summary>
        private sealed class PriceEnquiryStamp
        {
        }

        #endregion

        #region Enquiry preparation (.3)

        /// <summary>Fills an enquiry's data area (numbering included); nothing in the tree shows how.</summary>
        private void FillDataArea(IPriceEnquiryManager manager, IPriceEnquirySaveDto priceEnquiryToPrepare, IPriceEnquiryDto existingPriceEnquiry, bool isImportProcess, ref PriceEnquiryStamp priceEnquiryMultiAutoNumberStamp) =>
            throw new NotSupportedException("PriceEnquiryService.FillDataArea: its body did not come with the commit");

        /// <summary>Sorts an enquiry's suppliers into the manager's invited and deleted ones; nothing in the tree shows how.</summary>
        private void PrepareSuppliers(IPriceEnquiryManager manager, IPriceEnquirySaveDto priceEnquiryToPrepare, int priceEnquiryId) =>
            throw new NotSupportedException("PriceEnquiryService.PrepareSuppliers: its body did not come with the commit");

        #endregion

        #region Detail preparation (.4)

        /// <summary>An incoming line with a positive id updates its stored line: .PreparePriceEnquiryDetailToSave.</summary>
        private void UpdateDetailPriceEnquiry(IPriceEnquiryDetailSaveDto detail, IPriceEnquiryDto existingEnquiry) =>
            PreparePriceEnquiryDetailToSave(detail, existingEnquiry);

        /// <summary>
        /// An incoming line without a stored line is created: mapped as the update step (.PreparePriceEnquiryDetailToSave) maps it, its empty weight noted
        /// for the weight step, added to the lines to create, and its article to the articles used.
        /// </summary>
        private void CreateDetailPriceEnquiry(IPriceEnquiryDetailSaveDto detail, IPriceEnquiryDto existingEnquiry)
        {
            var detailToSave = detail.ToSavePoco();
            PreparePriceEnquiryDetailKeyToSave(detailToSave);
            priceEnquiryManager.PriceEnquiryDetailToCreateList.Add(detailToSave);
            if (detailToSave.StockArticleId > 0)
            {
                priceEnquiryManager.UsedStockArticleIdList.Add(detailToSave.StockArticleId);
            }
        }

        /// <summary>Resets the request line values of a stored line being deleted; nothing in the tree shows which.</summary>
        private void ResetPurchaseRequestDetailValues(IPriceEnquiryDetailDto existingDetail) =>
            throw new NotSupportedException("PriceEnquiryService.ResetPurchaseRequestDetailValues: its body did not come with the commit");

        /// <summary>
        /// The weights: empty ones are computed from the articles (.PreparePriceEnquiryDetailToSave's ApplyEmptyWeights), then every line is checked
        /// (.PreparePriceEnquiryDetailToSave's PrepareEmptyWeights: quantity, dimensions against the article, weight), which refuses a weight still empty.
        /// </summary>
        private void PrepareWeightsInPriceEnquiryDetail()
        {
            ApplyEmptyWeights();
            PrepareEmptyWeights();
        }

        /// <summary>The stock article step of the detail save; nothing in the tree shows it.</summary>
        private void PrepareStockArticlesInPriceEnquiryDetail() =>
            throw new NotSupportedException("PriceEnquiryService.PrepareStockArticlesInPriceEnquiryDetail: its body did not come with the commit");

        /// <summary>The purchase requests of the lines: .PreparePriceEnquiryDetailToSave's ApplyPurchaseRequestChanges.</summary>
        private void PreparePurchaseRequestsInPriceEnquiryDetail() => ApplyPurchaseRequestChanges();

        /// <summary>The last step of the detail save; nothing in the tree shows it.</summary>
        private void CalculateParamsForSaveRules() =>
            throw new NotSupportedException("PriceEnquiryService.CalculateParamsForSaveRules: its body did not come with the commit");

        #endregion

        #region Export (.5 over .11's steps)

        /// <summary>The export units, loaded as .SetProductionChangeForArticleWeight's PreparePriceEnquiry loads them from the general configuration.</summary>
        private void LoadExportUnitParameters(bool useDefaultUnitParameter, ref Unite unitParameter, ref Unite? stockDefaultUnitParameter)
        {
            SpConfiguration.Value.GeneralConfiguration.LoadParameters(new string[] { "DefaultStockUnit", "Unit", "UseDefaultUnit" });
            stockDefaultUnitParameter = SpConfiguration.Value.GeneralConfiguration.DefaultStockUnit;
            unitParameter = SpConfiguration.Value.GeneralConfiguration.Unit;
        }

        /// <summary>
        /// Another version's evaluation print that .GetPriceEnquiries hands to the export; nothing in the tree shows it, and the export
        /// below does not call it.
        /// </summary>
        private void PrintEvaluation() =>
            throw new NotSupportedException("PriceEnquiryService.PrintEvaluation: its body did not come with the commit");

        /// <summary>
        /// The enquiry's export file and name: .SetProductionChangeForArticleWeight's steps (PreparePriceEnquiry reads the enquiry, its company's address,
        /// its lines and the units; ExportPriceEnquiry writes the file in the given language). The print options of the
        /// other version (its out value, evaluation print and two flags) are not read; the out value is null.
        /// </summary>
        private (MemoryStream excelStream, string fileName) ExportPriceEnquiryToPdf(out object printed, Action printEvaluation, bool option1, bool option2,
            ref int penId, ref Unite unitParameter, ref Unite? stockDefaultUnitParameter, bool useDefaultUnitParameter, ref int langNumber)
        {
            printed = null;
            var context = new bo { penId = penId, langNumber = langNumber };
            PreparePriceEnquiry(ref context);
            return ExportPriceEnquiry(ref context);
        }

        #endregion

        #region Responses (.5, .8)

        /// <summary>The enquiry, line and response of a response id among the given enquiries; nulls when none holds it.</summary>
        private static (IPriceEnquiryDto, IPriceEnquiryDetailDto, IPriceResponseDto) GetPendAndResponseByResponseId(int responseId, List<IPriceEnquiryDto> priceEnquiryList)
        {
            foreach (var priceEnquiry in priceEnquiryList ?? new List<IPriceEnquiryDto>())
            {
                foreach (var detail in priceEnquiry.Details ?? new List<PriceEnquiryDetailDto>())
                {
                    var response = detail.Responses?.FirstOrDefault(r => r.Id == responseId);
                    if (response != null)
                    {
                        return (priceEnquiry, detail, response);
                    }
                }
            }
            return (null, null, null);
        }

        /// <summary>The enquiry and line of a line id among the given enquiries; nulls when none holds it.</summary>
        private static (IPriceEnquiryDto, IPriceEnquiryDetailDto) GetPenAndPenDByPenDId(int priceEnquiryDetailId, List<IPriceEnquiryDto> priceEnquiryList)
        {
            foreach (var priceEnquiry in priceEnquiryList ?? new List<IPriceEnquiryDto>())
            {
                var detail = priceEnquiry.Details?.FirstOrDefault(d => d.Id == priceEnquiryDetailId);
                if (detail != null)
                {
                    return (priceEnquiry, detail);
                }
            }
            return (null, null);
        }

        /// <summary>The weights of the responses that have none: .SetProductionChangeForArticleWeight (the insert list is not changed).</summary>
        private void ComputeResponseWeight(List<(IPriceResponseDto responseToPrepare, IPriceEnquiryDetailDto detailExisting)> responseToComputeWeightList, ref List<IPriceResponseDto> priceResponseToInsertList)
        {
            var context = new bk { responseToComputeWeightList = responseToComputeWeightList.Select(x => (x.responseToPrepare, x.detailExisting)).ToList() };
            SetProductionChangeForArticleWeight(ref context);
        }

        /// <summary>Marks the stored responses missing from the submitted list for deletion; nothing in the tree shows how it reads them.</summary>
        private void DeleteResponseNotInList(ref HashSet<int> responseIdToDeleteList) =>
            throw new NotSupportedException("PriceEnquiryService.DeleteResponseNotInList: its body did not come with the commit");

        /// <summary>
        /// Reads a supplier's response file: the translated labels of the export (as .SetProductionChangeForArticleWeight's ExportPriceEnquiry reads them in
        /// the given language), then PriceEnquiryExportImport.Import on the file's extension, content and the enquiry number.
        /// The display unit is not read by the import.
        /// </summary>
        private PriceEnquiryExportImport.PriceResponseImportResult ImportPriceResponseFile(IPriceEnquiryDto priceEnquiry, PriceEnquirySupplierDto priceEnquirySupplier, string fileName, Stream fileContent, int langNumber, Unite displayUnitSystem)
        {
            HashSet<string> translationKeyList = new HashSet<string>(PriceEnquiryExportImport.Translations.GetTranslationKeyList());
            List<string> tradList = baseInfoService.Value.GetTradList(langNumber, translationKeyList);
            return PriceEnquiryExportImport.Import(tradList, Path.GetExtension(fileName), fileContent, priceEnquiry.Number);
        }

        /// <summary>Turns the imported rows into responses of the supplier; nothing in the tree shows the mapping.</summary>
        private void FillPriceResponsesToSave(PriceEnquiryExportImport.PriceResponseImportResult importResult, IPriceEnquiryDto priceEnquiry, PriceEnquirySupplierDto priceEnquirySupplier, List<IPriceResponseDto> responseToSaveList) =>
            throw new NotSupportedException("PriceEnquiryService.FillPriceResponsesToSave: its body did not come with the commit");

        #endregion

        #region Production changes (.7)

        /// <summary>The enquiry asked for by enquiry or line id: .SetProductionChangeForArticleWeight's PrepareImportPriceEnquiry.</summary>
        private IPriceEnquiryDto GetExistingPriceEnquiry(int? penId, int? pendId)
        {
            var context = new bp { penId = penId, pendId = pendId };
            PrepareImportPriceEnquiry(ref context);
            return context.existingPen;
        }

        /// <summary>The message, choices, nesting number and request quantities offered for a line: .SetProductionChangeForArticleWeight's CheckStockProductionChange.</summary>
        private static (StockProductionChangeMessage message, List<StockProductionChangeChoice> choices, int? nestingNumber, double pudPreviousQuantity, double pudQuantity) GetProductionChangeMessageAndChoices(IPriceEnquiryDetailDto pend)
        {
            var check = CheckStockProductionChange(pend);
            return (check.message, check.stockProductionChangeChoice, check.previousPurchaseRequestDetailPurchaseRequestNestingNumber,
                check.previousPurchaseRequestDetailPreviousQuantity.GetValueOrDefault(), check.previousPurchaseRequestDetailQuantity.GetValueOrDefault());
        }

        /// <summary>The Delete choice on a line; nothing in the tree shows it.</summary>
        private void ProcessDelete(IPriceEnquiryDto existingPen, IPriceEnquiryDetailDto existingPend, ref bool saveNeeded) =>
            throw new NotSupportedException("PriceEnquiryService.ProcessDelete: its body did not come with the commit");

        /// <summary>The ReCutOrderKeepPurchaseRequest choice on a line; nothing in the tree shows it.</summary>
        private void ProcessReOrderKeepPurchaseRequest(IPriceEnquiryDto existingPen, IPriceEnquiryDetailDto existingPend, ref bool saveNeeded) =>
            throw new NotSupportedException("PriceEnquiryService.ProcessReOrderKeepPurchaseRequest: its body did not come with the commit");

        /// <summary>The Reorder choice on a line; nothing in the tree shows it.</summary>
        private void ProcessReOrder(IPriceEnquiryDto existingPen, IPriceEnquiryDetailDto existingPend, ref bool saveNeeded) =>
            throw new NotSupportedException("PriceEnquiryService.ProcessReOrder: its body did not come with the commit");

        #endregion
    }
}
