/*
 * Declares the price enquiry service contract: querying enquiries by filters, ids, detail ids,
 * purchase request detail ids or number, saving and duplicating enquiries with their details and
 * suppliers, status updates, export, production-change handling, and managing supplier price
 * responses, including import, automatic selection and creating orders from them. Query members
 * take expand modes for enquiries, details and responses, and several members have both DTO and
 * POCO forms.
 */
using ValvoNia.Base.Enums;
using Jalvavel.Logic.Objects.Stock;
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;
using System;
using System.Collections.Generic;
using System.IO;

namespace Jalvavel.Logic.Services.Stock
{
    public interface IPriceEnquiryService
    {
        /// <summary>
        /// Every parameter has a default: the ids default to -1 and the filters and expand modes to
        /// All and None, so the method can be called with no arguments.
        /// </summary>
        List<IPriceEnquiryDto> GetPriceEnquiries(int companyId = -1, int contractId = -1, int projectId = -1,
          PriceEnquiryStatusFilter priceEnquiryStatusFilter = PriceEnquiryStatusFilter.All,
          PriceEnquiryProductionChangeFilter priceEnquiryProductionChangeFilter = PriceEnquiryProductionChangeFilter.All,
          PriceEnquiryExpandMode priceEnquiryExpandMode = PriceEnquiryExpandMode.None,
          PriceEnquiryDetailExpandMode priceEnquiryDetailExpandMode = PriceEnquiryDetailExpandMode.None,
          PriceResponseExpandMode priceResponseExpandMode = PriceResponseExpandMode.None
          );

        /// <summary>
        /// saveSuppliers defaults to false, matching SavePriceEnquiryAndDetails.
        /// </summary>
        List<IPriceEnquiryDto> SavePriceEnquiriesWithSuppliers(List<IPriceEnquirySaveDto> priceEnquiryToSaveList, bool isImportProcess, bool saveSuppliers = false);

        string GetPriceEnquiryAutoNumber(int cpyId, DateTime priceEnquiryDate);

        int DeletePriceEnquiryByIds(HashSet<int> penIds);

        List<IPriceEnquiryDto> GetPriceEnquiriesByIds(HashSet<int> penIds, PriceEnquiryExpandMode priceEnquiryExpandMode, PriceEnquiryDetailExpandMode priceEnquiryDetailExpandMode, PriceResponseExpandMode priceResponseExpandMode);

        /// <summary>
        /// Looks enquiries up through their detail ids, while the next member looks them up through
        /// purchase request detail ids; both take the same three expand modes.
        /// </summary>
        List<IPriceEnquiryDto> GetPriceEnquiryByPriceEnquiryDetailIds(HashSet<int> pendIds, PriceEnquiryExpandMode priceEnquiryExpandMode, PriceEnquiryDetailExpandMode priceEnquiryDetailExpandMode, PriceResponseExpandMode priceResponseExpandMode
            );
        List<IPriceEnquiryDto> GetPriceEnquiryByPurchaseRequestDetailIds(HashSet<int> pudIds, PriceEnquiryExpandMode priceEnquiryExpandMode, PriceEnquiryDetailExpandMode priceEnquiryDetailExpandMode, PriceResponseExpandMode priceResponseExpandMode
            );

        /// <summary>
        /// Unlike the id-based lookups, this one needs the company id with the number and returns a
        /// single DTO.
        /// </summary>
        IPriceEnquiryDto GetPriceEnquiryByNumber(int cpyId, string number,
            PriceEnquiryExpandMode priceEnquiryExpandMode,
            PriceEnquiryDetailExpandMode priceEnquiryDetailExpandMode,
            PriceResponseExpandMode priceResponseExpandMode);

        List<IPriceEnquiryDto> GetPriceEnquiryLinks(HashSet<int> penIds);

        (MemoryStream excelStream, string fileName) ExportPriceEnquiry(int penId, int langNumber);

        /// <summary>
        /// Takes a manager object and returns a set of ints instead of DTOs.
        /// </summary>
        HashSet<int> ManagePriceEnquiries(IPriceEnquiryManager priceEnquiryManager);

        List<IPriceEnquiryDto> UpdatePriceEnquiryStatus(HashSet<int> priceEnquiryIds, PriceEnquiryStatusValue priceEnquiryStatus);

        /// <summary>
        /// The duplicate receives a new number and a set of supplier ids.
        /// </summary>
        IPriceEnquiryDto DuplicatePriceEnquiry(int id, string newNumber, HashSet<int> supplierIds);

        ISimpleIndicatorDto GetPriceEnquiriesChangedByProductionIndicator(int companyId = -1);

        IPriceEnquiryDto SavePriceEnquiryAndDetails(IPriceEnquiryAndDetailsSaveDto saveDto, bool isImportProcess, bool saveSuppliers = false);

        List<IPriceEnquiryDetailDto> GetPriceEnquiryDetailsByPriceEnquiryIds(HashSet<int> penIds,
            PriceEnquiryDetailExpandMode priceEnquiryDetailExpandMode,
            PriceResponseExpandMode priceResponseExpandMode);

        /// <summary>
        /// deleteNotInList and priceEnquiryToEmptyIdList are passed together with the detail save
        /// DTOs.
        /// </summary>
        List<IPriceEnquiryDetailDto> SavePriceEnquiryDetails(List<IPriceEnquiryDetailSaveDto> details, bool deleteNotInList, HashSet<int> priceEnquiryToEmptyIdList);

        int ClearImportedPriceEnquiryDetails(HashSet<int> pendIds);

        List<IPriceEnquiryDetailDto> GetPriceEnquiryDetailByIds(HashSet<int> pendIds);

        IImportPriceEnquiryDetailsResponse ImportPriceEnquiryDetailsFromPurchaseRequestDetails(int penId, int? empId, HashSet<int> pudIds);

        /// <summary>
        /// The result is a dictionary keyed by int with one detail DTO per key.
        /// </summary>
        Dictionary<int, IPriceEnquiryDetailDto> GetPriceEnquiryDetailByPurchaseRequestIdsAsDictionary(HashSet<int> pudIds, PriceEnquiryDetailExpandMode priceEnquiryDetailExpandMode);

        (IPriceEnquiryToProcessProductionChangeDto price, IPriceEnquiryDto priceEnquiry) GetPriceEnquiryDetailToProcessProductionChange(int? penId, int? pendId);

        /// <summary>
        /// Takes the same nullable enquiry and detail id pair as
        /// GetPriceEnquiryDetailToProcessProductionChange, plus the list of changes to apply.
        /// </summary>
        void ProcessProductionChangeForPriceEnquiry(int? penId, int? pendId, List<IProcessProductionChangeDto> pendToProcessList);

        List<IPriceEnquirySupplierDto> GetAllSuppliersForPriceEnquiry(int cpyId, int penId);

        List<IPriceEnquirySupplierDto> GetSuppliersForPriceEnquiries(HashSet<int> priceEnquiryIds, bool withSupplierName);

        List<IPriceResponseDto> GetResponseByPriceEnquiryDetailIds(HashSet<int> pendIds, PriceResponseExpandMode priceResponseExpandMode);

        /// <summary>
        /// POCO counterpart of GetResponseByPriceEnquiryDetailIds, without the expand mode.
        /// </summary>
        List<IPriceResponse> GetResponseByPriceEnquiryDetailIdsPOCO(HashSet<int> pendIds);
        List<IPriceResponseDto> CreatePriceResponses(List<IPriceResponseDto> priceResponseList);

        List<IPriceResponseDto> UpdatePriceResponses(List<IPriceResponseDto> priceResponseList);

        int DeletePriceResponseByIds(HashSet<int> pendIds);

        /// <summary>
        /// allowDelete is set per call, and the saved responses come back as a list of DTOs.
        /// </summary>
        List<IPriceResponseDto> SavePriceResponsesForEnquiry(List<IPriceResponseDto> responses, bool allowDelete);

        /// <summary>
        /// A response file is read from a name and a Stream for one enquiry and one supplier, and
        /// the call returns a list of import result DTOs.
        /// </summary>
        List<IPriceResponseImportResultDto> ImportPriceResponses(int priceEnquiryId, int supplierId, string fileName, Stream fileContent, int langNumber, Unite displayUnitSystem);

        /// <summary>
        /// Returns nothing; it works from a list of price enquiry supplier DTOs.
        /// </summary>
        void CreateOrdersFromPriceResponses(List<IPriceEnquirySupplierDto> priceEnquirySupplierList);

        void AutoSelectPriceResponses(IPriceResponseAutoSelectionDto priceResponseAutoSelection);

        /// <summary>
        /// Returns a set of ints rather than a dictionary or a list of DTOs.
        /// </summary>
        HashSet<int> GetHasResponsesByPriceEnquiryDetailIds(HashSet<int> pendIds);
    }
}
