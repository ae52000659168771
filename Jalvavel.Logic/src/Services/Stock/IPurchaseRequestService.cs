/*
 * Declares the service contract for purchase requests and their detail lines: listing, single and
 * batch lookup, create, update and save, delete, status and numbering, plus production-change
 * handling. Most reads come in two forms. One returns DTO interfaces shaped by a chain of expand
 * modes (request, detail, stock article, product) and a detail import status. The other, a "POCO"
 * variant, returns plain object interfaces and takes fewer options. Request ids (purIds) and
 * detail ids (pudIds) are mostly passed as hash sets, so a batch call cannot carry the same id
 * twice.
 */
using Jalvavel.Logic.Objects.Stock;
using ZalneBex.Enums.Base;
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;
using System;
using System.Collections.Generic;

namespace Jalvavel.Logic.Services.Stock
{
    public interface IPurchaseRequestService
    {
        /// <summary>
        /// Takes four int keys and two request-level filters. The five trailing arguments choose
        /// how deep the result is loaded: request, detail, stock article, and product. The import
        /// status applies to the detail lines.
        /// </summary>
        List<IPurchaseRequestDto> GetPurchaseRequests(int cpyId, int cntId, int comId, int nesId,
            PurchaseRequestStatusFilter purStatusFilter,
            PurchaseRequestProductionChangeFilter purProductionChangeFilter,
            PurchaseRequestExpandMode purchaseRequestExpandMode,
            PurchaseRequestDetailExpandMode purchaseRequestDetailExpandMode,
            ImportStatus purchaseRequestDetailImportStatus,
            StockArticleExpandMode stockArticleExpandMode,
            ProductExpandMode productExpandMode);

        /// <summary>
        /// Takes the same five expand and status arguments as the list form, so one request and a
        /// list can be loaded to the same depth.
        /// </summary>
        IPurchaseRequestDto GetPurchaseRequest(int purId,
            PurchaseRequestExpandMode purchaseRequestExpandMode,
            PurchaseRequestDetailExpandMode purchaseRequestDetailExpandMode,
            ImportStatus purchaseRequestDetailImportStatus,
            StockArticleExpandMode stockArticleExpandMode,
            ProductExpandMode productExpandMode);

        /// <summary>
        /// The dictionary maps an int key to a set of request number strings, so one call can ask
        /// for several numbers under several keys. The set drops repeated numbers within a key.
        /// </summary>
        List<IPurchaseRequestDto> GetPurchaseRequestByNumbers(
            Dictionary<int, HashSet<string>> purchaseRequestNumbers,
            PurchaseRequestExpandMode purchaseRequestExpandMode,
            PurchaseRequestDetailExpandMode purchaseRequestDetailExpandMode,
            ImportStatus purchaseRequestDetailImportStatus,
            StockArticleExpandMode stockArticleExpandMode,
            ProductExpandMode productExpandMode);

        /// <summary>
        /// This POCO form takes only the request-level expand mode, with no detail, stock article
        /// or product depth and no import status.
        /// </summary>
        List<IPurchaseRequest> GetPurchaseRequestByNumbersPOCO(
            Dictionary<int, HashSet<string>> purchaseRequestNumbers,
            PurchaseRequestExpandMode purchaseRequestExpandMode);

        /// <summary>
        /// The DTO and POCO create calls both carry isImportProcess, as do the update and save
        /// calls below.
        /// </summary>
        IPurchaseRequestDto CreatePurchaseRequest(IPurchaseRequestDto purchaseRequestDto, bool isImportProcess);

        IPurchaseRequest CreatePurchaseRequestPOCO(IPurchaseRequest purchaseRequest, bool isImportProcess);

        IPurchaseRequestDto UpdatePurchaseRequest(IPurchaseRequestDto purchaseRequest, bool isImportProcess);

        /// <summary>
        /// Unlike CreatePurchaseRequest and UpdatePurchaseRequest, this takes the concrete
        /// PurchaseRequestDto class rather than the interface.
        /// </summary>
        IPurchaseRequestDto SavePurchaseRequest(PurchaseRequestDto purchaseRequest, bool isImportProcess);

        /// <summary>
        /// Returns an int, whereas the detail-based and empty-request deletes further down return
        /// nothing.
        /// </summary>
        int DeletePurchaseRequestByIds(HashSet<int> purchaseRequestIds);

        PurchaseRequestDetailDtoList SavePurchaseRequestDetails(int purId, PurchaseRequestDetailDtoList purchaseRequestDetailDtoList);

        /// <summary>
        /// Compared with SavePurchaseRequestDetails, this POCO form adds three switches:
        /// manageNesting, managePurchaseRequest and deleteNotInList.
        /// </summary>
        Objects.Stock.PurchaseRequestDetailList SavePurchaseRequestDetailsPOCO(int purId,
            Objects.Stock.PurchaseRequestDetailList purchaseRequestDetailList,
            bool manageNesting, bool managePurchaseRequest, bool deleteNotInList);

        /// <summary>
        /// Takes detail ids but returns an int array; ProcessPurchaseRequestDetails below uses the
        /// same shape.
        /// </summary>
        int[] ClosePurchaseRequestByDetailsId(HashSet<int> pudIds);

        /// <summary>
        /// Detail ids arrive as an array, so duplicates are not excluded here, unlike the HashSet
        /// parameters. The employee id may be null.
        /// </summary>
        int[] ProcessPurchaseRequestDetails(int[] pudIds, int? empId);

        /// <summary>
        /// Produces a number string from a company id and a date; HasAutoNumberPattern below takes
        /// the same company id.
        /// </summary>
        string GetPurchaseRequestAutoNumber(int companyId, DateTime purchaseRequestDate);

        List<IPurchaseRequestDto> GetPurchaseRequestsByDetailIds(HashSet<int> pudIds, PurchaseRequestExpandMode purchaseRequestExpandMode, PurchaseRequestDetailExpandMode purchaseRequestDetailExpandMode);

        List<IPurchaseRequest> GetPurchaseRequestsByDetailIdsPOCO(HashSet<int> pudIds);

        /// <summary>
        /// purIds defaults to null, so the call can be made with no argument.
        /// </summary>
        void DeleteEmptyPurchaseRequests(HashSet<int> purIds = null);

        /// <summary>
        /// The width is nullable while the length is required.
        /// </summary>
        PurchaseRequestDetailDtoList GetPurchaseRequestDetailListForStockArticle(int cpyId, int staId, double length, double? width);

        /// <summary>
        /// companyId defaults to -1, as it also does for the production-change indicator.
        /// </summary>
        ISimpleIndicatorDto GetPurchaseRequestIndicator(int companyId = -1);

        PurchaseRequestDetailDtoList GetPurchaseRequestDetails(int[] purchaseRequestDetailIds, PurchaseRequestDetailExpandMode purchaseRequestDetailExpandMode, StockArticleExpandMode stockArticleExpandMode,
            ProductExpandMode productExpandMode);

        Objects.Stock.PurchaseRequestDetailList GetPurchaseRequestDetailsPOCO(int[] purchaseRequestDetailIds);

        bool HasAutoNumberPattern(int companyId);

        List<IPurchaseRequestsByStockArticleDto> GetPurchaseRequestsByStockArticle(
            int companyId, int stockArticleId, double length, double width, int? functionalFamilyId,
            PurchaseRequestByStockArticleExpandMode expandMode);

        void DeleteByPurchaseRequestDetailIds(HashSet<int> pudIds);

        void ReleasePurchaseRequests(int nesId);

        void RenumberPurchaseRequestDetails(int purId);

        List<IPurchaseRequestDetailDto> GetPurchaseRequestDetailByPurchaseRequestIds(HashSet<int> purIds,
            PurchaseRequestDetailExpandMode purchaseRequestDetailExpandMode,
            ImportStatus detailImportStatus,
            StockArticleExpandMode stockArticleExpandMode,
            ProductExpandMode productExpandMode);

        List<IPurchaseRequestDetail> GetPurchaseRequestDetailByPurchaseRequestIdsPOCO(HashSet<int> purIds,
            ImportStatus detailImportStatus);

        List<IPurchaseRequestStatusDto> GetStatusHistoryByPurchaseRequestId(HashSet<int> purIds);

        List<IPurchaseRequestDto> GetPurchaseRequestHasImportedDetailsByIds(HashSet<int> purIds);

        /// <summary>
        /// Applies one status value, date and optional employee to a whole set of request ids, and
        /// returns a list of request DTOs.
        /// </summary>
        List<IPurchaseRequestDto> UpdatePurchaseRequestStatus(HashSet<int> purchaseRequestIds, PurchaseRequestStatusValue purchaseRequestStatus, DateTime datetime, int? employeeId);

        List<IPurchaseRequestDto> GetPurchaseRequestByIds(HashSet<int> purIds,
            PurchaseRequestExpandMode purchaseRequestExpandMode,
            PurchaseRequestDetailExpandMode purchaseRequestDetailExpandMode,
            ImportStatus purchaseRequestDetailImportStatus,
            StockArticleExpandMode stockArticleExpandMode,
            ProductExpandMode productExpandMode);

        IPurchaseRequestDto SavePurchaseRequestAndDetails(IPurchaseRequestAndDetailsSaveDto saveDto, bool isImportProcess);

        IPurchaseRequestDto DuplicatePurchaseRequest(int id, string newNumber, int? employeeId);

        /// <summary>
        /// Takes a single manager object instead of separate lists.
        /// </summary>
        void ManagePurchaseRequest(IPurchaseRequestManager purchaseRequestManager);

        (IPurchaseRequestSave purDtoToUpdate, IPurchaseRequestStatusSave purDtoStatusToCreate) PreparePurchaseRequestAfterSaveDetails(
            IPurchaseRequestDto existingPurchaseRequestDto, bool useInnerDetails,
            Objects.Stock.PurchaseRequestDetailList existingDetailList);

        /// <summary>
        /// Same signature shape as GetPurchaseRequestIndicator, with companyId defaulting to -1.
        /// </summary>
        ISimpleIndicatorDto GetPurchaseRequestsChangedByProductionIndicator(int companyId = -1);

        (IPurchaseRequestToProcessProductionChangeDto purchaseRequestToProcessProductionChange, IPurchaseRequestDto existingPur) GetPurchaseRequestDetailToProcessProductionChange(int? purId, int? pudId);

        /// <summary>
        /// Takes the same nullable purId and pudId pair as
        /// GetPurchaseRequestDetailToProcessProductionChange, which returns a tuple holding a
        /// production-change DTO and the existing request.
        /// </summary>
        void ProcessProductionChangeForPurchaseRequest(int? purId, int? pudId, List<IProcessProductionChangeDto> pudToProcessList);
    }
}
