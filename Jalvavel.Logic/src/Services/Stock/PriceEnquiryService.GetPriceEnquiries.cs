using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Logic.Repositories.Stock;
using Jalvavel.Logic.Services.Base;
using ZalneBex;
using ZalneBex.Base;
using ZalneBex.Enums;
using ZalneBex.Enums.Stock;
using ZalneBex.Exceptions;
using ZalneBex.Stock;
using System;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Mappers.Stock;
using ValvoNia.Base;
using System.Runtime.CompilerServices;
using System.IO;
using Newtonsoft.Json;
using ValvoNia.Base.Exceptions;
using System.Diagnostics.CodeAnalysis;

namespace Jalvavel.Logic.Services.Stock
{
    /// <inheritdoc cref="IPriceEnquiryService"/>
    internal partial class PriceEnquiryService : ServiceBase, IPriceEnquiryService
    {
#if PRICEENQUIRY_REPEATED_MEMBERS // repeats the members of the same name in PriceEnquiryService.cs; one copy is built
        private IPriceEnquiryRepository priceEnquiryRepository;
        private Lazy<IBaseInfoService> baseInfoService;
#endif

        #region Public Methods

        /// <inheritdoc cref="IPriceEnquiryService.GetPriceEnquiries"/>
        public List<IPriceEnquiryDto> GetPriceEnquiries(int companyId = -1, int contractId = -1, int projectId = -1,
            PriceEnquiryStatusFilter priceEnquiryStatusFilter = PriceEnquiryStatusFilter.CurrencyPriceEnquiry,
            PriceEnquiryProductionChangeFilter priceEnquiryProductionChangeFilter = PriceEnquiryProductionChangeFilter.None,
            PriceEnquiryExpandMode priceEnquiryExpandMode = PriceEnquiryExpandMode.None,
            PriceEnquiryDetailExpandMode priceEnquiryDetailExpandMode = PriceEnquiryDetailExpandMode.None,
            PriceResponseExpandMode priceResponseExpandMode = PriceResponseExpandMode.None)
        {
            // Get price enquiry from repository
            var priceEnquiryList = priceEnquiryRepository.GetPriceEnquiries(companyId, contractId, projectId, priceEnquiryStatusFilter, priceEnquiryProductionChangeFilter, priceEnquiryExpandMode).ToDto();

            // Child data (details, responses, suppliers) is filled in after mapping, driven by the
            // three expand modes. The repository itself receives only the enquiry expand mode.
            ExpandPriceEnquiries(priceEnquiryList, priceEnquiryExpandMode, priceEnquiryDetailExpandMode, priceResponseExpandMode);

            return priceEnquiryList;
        }

        /// <inheritdoc cref="IPriceEnquiryService.SavePriceEnquiriesWithSuppliers"/>
        public List<IPriceEnquiryDto> SavePriceEnquiriesWithSuppliers(List<IPriceEnquirySaveDto> priceEnquiryToSaveList, bool isImportProcess, bool saveSuppliers = false)
        {
            var penList = new List<IPriceEnquiryDto>();

            // A null or empty save list creates no manager and makes no repository call, and the
            // result is an empty list.
            if (priceEnquiryToSaveList != null && priceEnquiryToSaveList.Any())
            {
                IPriceEnquiryManager priceEnquiryManager = new Logic.Objects.Stock.PriceEnquiryManager();
                // All enquiries are prepared into one manager before anything is written, so the
                // batch is managed in a single ManagePriceEnquiries call.
                PreparePriceEnquiry(priceEnquiryManager, priceEnquiryToSaveList, isImportProcess, saveSuppliers);
                var penIdsList = ManagePriceEnquiries(priceEnquiryManager);
                // The saved enquiries are read back by the ids the manager returns. Suppliers are
                // expanded only when they were saved.
                penList = GetPriceEnquiriesByIds(penIdsList, saveSuppliers ? PriceEnquiryExpandMode.Suppliers : PriceEnquiryExpandMode.None, PriceEnquiryDetailExpandMode.None, PriceResponseExpandMode.None);
            }

            return penList;
        }

        /// <inheritdoc cref="IPriceEnquiryService.GetPriceEnquiryAutoNumber(int, DateTime)"/>
        public string GetPriceEnquiryAutoNumber(int cpyId, DateTime priceEnquiryDate)
        {
            return priceEnquiryRepository.GetPriceEnquiryAutoNumber(cpyId, priceEnquiryDate);
        }


        /// <inheritdoc cref="IPriceEnquiryService.DeletePriceEnquiryByIds"/>
        public int DeletePriceEnquiryByIds(HashSet<int> penIds)
        {
            IPriceEnquiryManager priceEnquiryManager = new Objects.Stock.PriceEnquiryManager();
            priceEnquiryManager.PriceEnquiryToDeleteList = penIds;
            ManagePriceEnquiries(priceEnquiryManager);
            // Returns the size of the requested id set after managing. Duplicates were already
            // removed by the HashSet.
            return priceEnquiryManager.PriceEnquiryToDeleteList.Count;
        }


        /// <inheritdoc cref="IPriceEnquiryService.GetPriceEnquiriesByIds"/>
        public List<IPriceEnquiryDto> GetPriceEnquiriesByIds(HashSet<int> penIds, PriceEnquiryExpandMode priceEnquiryExpandMode, PriceEnquiryDetailExpandMode priceEnquiryDetailExpandMode, PriceResponseExpandMode priceResponseExpandMode)
        {
            var penList = priceEnquiryRepository.GetPriceEnquiriesByIds(penIds, priceEnquiryExpandMode).ToDto();

            ExpandPriceEnquiries(penList, priceEnquiryExpandMode, priceEnquiryDetailExpandMode, priceResponseExpandMode);

            return penList;
        }


        /// <inheritdoc cref="IPriceEnquiryService.GetPriceEnquiryByPriceEnquiryDetailIds(HashSet{int}, PriceEnquiryExpandMode, PriceEnquiryDetailExpandMode, PriceResponseExpandMode)"/>
        public List<IPriceEnquiryDto> GetPriceEnquiryByPriceEnquiryDetailIds(HashSet<int> pendIds, PriceEnquiryExpandMode priceEnquiryExpandMode, PriceEnquiryDetailExpandMode priceEnquiryDetailExpandMode, PriceResponseExpandMode priceResponseExpandMode)
        {
            var penList = priceEnquiryRepository.GetPriceEnquiryByPriceEnquiryDetailIds(pendIds, priceEnquiryExpandMode).ToDto();

            ExpandPriceEnquiries(penList, priceEnquiryExpandMode, priceEnquiryDetailExpandMode, priceResponseExpandMode);

            return penList;
        }


        /// <inheritdoc cref="IPriceEnquiryService.GetPriceEnquiryByPurchaseRequestDetailIds(HashSet{int}, PriceEnquiryExpandMode, PriceEnquiryDetailExpandMode, PriceResponseExpandMode)"/>
        public List<IPriceEnquiryDto> GetPriceEnquiryByPurchaseRequestDetailIds(HashSet<int> pudIds, PriceEnquiryExpandMode priceEnquiryExpandMode, PriceEnquiryDetailExpandMode priceEnquiryDetailExpandMode, PriceResponseExpandMode priceResponseExpandMode)
        {
            var penList = priceEnquiryRepository.GetPriceEnquiryByPurchaseRequestDetailIds(pudIds, priceEnquiryExpandMode).ToDto();

            ExpandPriceEnquiries(penList, priceEnquiryExpandMode, priceEnquiryDetailExpandMode, priceResponseExpandMode);

            return penList;
        }


        /// <inheritdoc cref="IPriceEnquiryService.GetPriceEnquiryByNumber(int, string, PriceEnquiryExpandMode, PriceEnquiryDetailExpandMode, PriceResponseExpandMode)"/>
        public IPriceEnquiryDto GetPriceEnquiryByNumber(int cpyId, string number, PriceEnquiryExpandMode priceEnquiryExpandMode, PriceEnquiryDetailExpandMode priceEnquiryDetailExpandMode, PriceResponseExpandMode priceResponseExpandMode)
        {
            var pen = priceEnquiryRepository.GetPriceEnquiryByNumber(cpyId, number, priceEnquiryExpandMode).ToDto();
            // A missing number yields null without expansion, so callers must check for null.
            if (pen != null)
                ExpandPriceEnquiries(new List<IPriceEnquiryDto>() { pen }, priceEnquiryExpandMode, priceEnquiryDetailExpandMode, priceResponseExpandMode);
            return pen;
        }


        /// <inheritdoc cref="IPriceEnquiryService.GetPriceEnquiryLinks(HashSet{int})"/>
        public List<IPriceEnquiryDto> GetPriceEnquiryLinks(HashSet<int> penIds)
        {
            return priceEnquiryRepository.GetPriceEnquiryLinks(penIds).ToDto();
        }

        /// <inheritdoc cref="IPriceEnquiryService.ExportPriceEnquiry(int, int)"/>
        public (MemoryStream excelStream, string fileName) ExportPriceEnquiry(int penId, int langNumber)
        {
            bool useDefaultUnitParameter = true;
            int penId_ = penId;
            Unite unitParameter = Unite.kg;
            Unite? stockDefaultUnitParameter = Unite.kg;
            // The unit values start as kg and may be replaced by loaded export parameters before
            // printing.
            LoadExportUnitParameters(useDefaultUnitParameter, ref unitParameter, ref stockDefaultUnitParameter);
            int langNumber_ = langNumber;

            // The id and language are copied into locals because the print call takes them by ref,
            // which keeps the arguments themselves unchanged.
            return ExportPriceEnquiryToPdf(out _, PrintEvaluation, true, true, ref penId_, ref unitParameter, ref stockDefaultUnitParameter, useDefaultUnitParameter, ref langNumber_);
        }

        #endregion

        #region Private Methods

        [SuppressMessage("Style", "IDE0054:'Simplify the code by using compound assignment.' False alert", Justification = "False alert for lambda expression")]
        private (List<IPriceResponseDto> priceResponseToInsertList, List<IPriceResponseDto> priceResponseToUpdateList, HashSet<int> responseIdToDeleteList) 
            PreparePriceResponse(List<IPriceResponseDto> responseToPrepareList, bool isCreateAllowed, bool isUpdateAllowed, bool deleteNotInList)
        {
            // Prepare response to compute weight
            var responseToComputeWeightList = new List<(IPriceResponseDto responseToPrepare, IPriceEnquiryDetailDto detailExisting)>();
            // Prepare response to insert list
            var priceResponseToInsertList = new List<IPriceResponseDto>();
            // Prepare response to update list
            var priceResponseToUpdateList = new List<IPriceResponseDto>();
            // Prepare id of response to delete
            var responseIdToDeleteList = new HashSet<int>();
            // Prepare response id to update
            var responseIdToUpdateList = new HashSet<int>();
            // Prepare all price enquiry that must be managed
            List<IPriceEnquiryDto> existingPriceEnquiryList = null;

            // If all prepared states are ok
            if (responseToPrepareList != null && responseToPrepareList.Any())
            {
                // Get all price response id to manage
                HashSet<int> priceResponseIdList = new HashSet<int>();
                // Get unit id list
                HashSet<int> unitIdList = new HashSet<int>();

                foreach (var responseToPrepare in responseToPrepareList)
                {
                    priceResponseIdList.Add(responseToPrepare.PriceEnquiryDetailId);
                    if (responseToPrepare.ValuationUnitId > 0) unitIdList.Add(responseToPrepare.ValuationUnitId);
                }

                // Get price enquiry and details and price enquiry suppliers and price response from existing responseToPrepare
                existingPriceEnquiryList = GetPriceEnquiryByPriceEnquiryDetailIds(priceResponseIdList, PriceEnquiryExpandMode.Details | PriceEnquiryExpandMode.Suppliers, PriceEnquiryDetailExpandMode.Responses | PriceEnquiryDetailExpandMode.StockArticle, PriceResponseExpandMode.None);
                
                // Get unit list from existingpric enquiries list
                Dictionary<int, IUnitDto> unitList = null;
                if (unitIdList.Any())
                    unitList = baseInfoService.Value.GetUnitByIds(unitIdList);


                // The second pass validates each response against the enquiries loaded above and
                // sorts it into insert, update or delete. Any failed check throws, so nothing is
                // returned for a batch that holds a single invalid response.
                foreach (var responseToPrepare in responseToPrepareList)
                {
                    #region Search price response

                    // Search existing price response
                    IPriceEnquiryDto existingPriceEnquiry = null;
                    IPriceEnquiryDetailDto existingPriceEnquiryDetail = null;
                    IPriceResponseDto existingResponse = null;
                    // Search existing price enquiry detail with price response id 
                    (existingPriceEnquiry, existingPriceEnquiryDetail, existingResponse) = GetPendAndResponseByResponseId(responseToPrepare.Id, existingPriceEnquiryList);

                    // If update response, id must be not <= 0
                    if (responseToPrepare.Id > 0)
                    {
                        // Check if id is valid
                        CheckIdForCreateOrUpdate(responseToPrepare.Id, isCreateAllowed, isUpdateAllowed, null);

                        // Check if corresponding response exist
                        if (existingResponse == null)
                            throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.Store, Environment.NewLine + "Detail introuvable Id:" + responseToPrepare.Id + " IdDetail: " + responseToPrepare.PriceEnquiryDetailId);

                        // Check if responseToPrepare detail id and existing response detail id are the same 
                        if (responseToPrepare.PriceEnquiryDetailId != existingResponse.PriceEnquiryDetailId)
                            throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.ImportExportError, Environment.NewLine + "Impossible de modifier le détail auquel appartient la réponse fournisseur " + responseToPrepare.Id);

                        // Check DP Status blocked
                        if (existingPriceEnquiry.Status == PriceEnquiryStatusValue.Book)
                            throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.Locked, Environment.NewLine + "Impossible de modifier la réponse fournisseur " + responseToPrepare.Id + " car la DP associée est validé");

                        // Check Detail Status blocked
                        if (existingPriceEnquiryDetail.Status == PriceEnquiryDetailStatus.Order)
                        {
                            // Once the detail is ordered, a response may still be resubmitted
                            // unchanged, but any difference in quantity, dimensions, weight,
                            // comment, unit, price, amount or selection is rejected. Other fields
                            // are not compared here and may still change.
                            if (responseToPrepare.Quantity != existingResponse.Quantity
                                || responseToPrepare.Length != existingResponse.Length
                                || responseToPrepare.Width != existingResponse.Width
                                || responseToPrepare.Weight != existingResponse.Weight
                                || responseToPrepare.Comment != existingResponse.Comment
                                || responseToPrepare.ValuationUnitId != existingResponse.ValuationUnitId
                                || responseToPrepare.Price != existingResponse.Price
                                || responseToPrepare.Amount != existingResponse.Amount
                                || responseToPrepare.IsSelected != existingResponse.IsSelected)
                                throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.Locked, Environment.NewLine + "Impossible de modifier la réponse fournisseur " + responseToPrepare.Id + " car le détail associé a été commandé");
                        }

                        // Quantity = 0 => Delete price response
                        if (responseToPrepare.Quantity == 0)
                        {
                            responseIdToDeleteList.Add(responseToPrepare.Id);
                        }
                        else if (responseToPrepare.Quantity > 0)
                        {
                            responseIdToUpdateList.Add(responseToPrepare.Id);
                            priceResponseToUpdateList.Add(responseToPrepare);
                        }
                        else throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.ImportExportError, "Impossible de supprimer la réponse fournisseur " + responseToPrepare.Id + Environment.NewLine + " La quantité à une valeur incohérente :" + responseToPrepare.Quantity);
                    }
                    // Else Create new price response - check corresponding price enquiry detail id
                    else
                    {
                        // Check if creation is allowed
                        CheckIdForCreateOrUpdate(responseToPrepare.Id, isCreateAllowed, isUpdateAllowed, null);

                        // Get existing price enquiry already managed
                        (existingPriceEnquiry, existingPriceEnquiryDetail) = GetPenAndPenDByPenDId(responseToPrepare.PriceEnquiryDetailId, existingPriceEnquiryList);

                        if (existingPriceEnquiryDetail == null)
                            throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.Store, "Impossible de créer la réponse fournisseur : Détail introuvable DetailId: " + responseToPrepare.PriceEnquiryDetailId);

                        // Check DP Status blocked
                        if (existingPriceEnquiry.Status == PriceEnquiryStatusValue.Book)
                            throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.Locked, "Impossible de créer la réponse fournisseur" + Environment.NewLine + " dans la DP détail " + responseToPrepare.PriceEnquiryDetailId + ", la DP associée est validé");

                        // Check Detail Status blocked
                        if (existingPriceEnquiryDetail.Status == PriceEnquiryDetailStatus.Order)
                            throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.Locked, "Impossible de créer la réponse fournisseur " + Environment.NewLine + " dans la DP détail " + responseToPrepare.PriceEnquiryDetailId + ", la ligne associée a été commandée");

                        // Quantity must be > 0 to create price response
                        if (responseToPrepare.Quantity > 0)
                        {
                            priceResponseToInsertList.Add(responseToPrepare);
                        }
                        else throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.ImportExportError, "Impossible de supprimer la réponse fournisseur " + responseToPrepare.Id + Environment.NewLine + " La quantité à une valeur incohérente :" + responseToPrepare.Quantity);
                    }
                    #endregion

                    // Check stock article independance for plateOffcut
                    var existingStockArticleDtoDic = new Dictionary<int, IStockArticleDto>
                    {
                        { existingPriceEnquiryDetail.StockArticleId, existingPriceEnquiryDetail.StockArticle }
                    };
                    (double formatMinLength, double formatMinWidth, _) = CheckStockArticleDimensionsPlateOffcutCoherence(existingStockArticleDtoDic, null, existingPriceEnquiryDetail.StockArticleId, true, responseToPrepare.Length, responseToPrepare.Width, true, null, null, null);

                    // Apply the length checked against the format
                    responseToPrepare.Length = formatMinLength;

                    // Apply the width checked against the format
                    responseToPrepare.Width = formatMinWidth;

                    // Is weight is null and the response to prepare is not for delete
                    if (responseToPrepare.Weight.GetValueOrDefault() == 0 && responseToPrepare.Quantity > 0)
                        // Add response for weight computing
                        responseToComputeWeightList.Add((responseToPrepare, existingPriceEnquiryDetail));

                    #region Check supplier and unit from price response
                    // Get existing supplier ids from eistingPriceEnquiry
                    var existingSupplier = existingPriceEnquiry.Suppliers?.FirstOrDefault(x => x.SupplierId == responseToPrepare.SupplierId);

                    // Check if supplier exist in the existing PriceEnquiry
                    if (existingSupplier == null)
                        throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.ImportExportError, ("Le fournisseur " + responseToPrepare.SupplierId + " n'éxiste pas dans la demande de prix " + existingPriceEnquiry.Id));

                    // Find unit from valuation group
                    // Don't validate quantity 0 because for QuantityPackage the quantity can be 0, we compute only Unit and Price

                    if (responseToPrepare.Quantity > 0 && SpConfiguration.Value.GetCompanyConfiguration(existingPriceEnquiry.CompanyId).ValuationEnabled)
                    {
                        if (unitList != null && unitList.TryGetValue(responseToPrepare.ValuationUnitId, out var unit))
                            responseToPrepare.ValuationUnit = unit as UnitDto;
                        else throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.Store, ("L'unité " + responseToPrepare.ValuationUnitId + " de la réponse fournisseur est introuvable"));
                    }
                    else
                    {
                        responseToPrepare.ValuationUnitId = 0;
                        responseToPrepare.ValuationUnit = null;
                        responseToPrepare.Price = 0;
                        responseToPrepare.Amount = 0;
                    }
                    #endregion
                }

                // Runs only after every response has passed validation. The insert list is passed
                // by ref, so the method may replace it.
                ComputeResponseWeight(responseToComputeWeightList, ref priceResponseToInsertList);

                // With deleteNotInList, existing responses absent from the submitted list are also
                // marked for deletion by adding them to the same set.
                if (deleteNotInList)
                    DeleteResponseNotInList(ref responseIdToDeleteList);
            }

            // These three collections are always returned, and they are empty when the input is
            // null or empty. No data is written here; only the sorted lists go back to the caller.
            return (priceResponseToInsertList, priceResponseToUpdateList, responseIdToDeleteList);
        }
        #endregion
    }
}
