/*
 * Declares the purchase request data contract. Requests can be created, updated and deleted, and
 * status history can be written. Details can be saved, renumbered, processed, closed, deleted and
 * released. Lookups go by company, contract, project, status, number, ids or stock article, and
 * there are indicator queries. Reads that return requests take a PurchaseRequestExpandMode where
 * the amount of attached data is selectable. Ids mostly travel as HashSet<int>, though
 * ProcessPurchaseRequestDetails and GetPurchaseRequestDetails use int arrays.
 */
using Jalvavel.Logic.Objects.Stock;
using ZalneBex.Enums.Stock;
using System.Collections.Generic;

namespace Jalvavel.Logic.Objects.Providers.Stock
{
    public interface IPurchaseRequestProvider
    {
        IPurchaseRequest CreatePurchaseRequest(IPurchaseRequest purchaseRequest);
        int DeletePurchaseRequest(int purId);
        List<IPurchaseRequest> GetByCompanyId(int cpyId, PurchaseRequestStatusFilter purStatusFilter);
        List<IPurchaseRequest> GetByContractId(int cntId, PurchaseRequestStatusFilter purStatusFilter);
        List<IPurchaseRequest> GetByProjectId(int comId, PurchaseRequestStatusFilter purStatusFilter);
        List<IPurchaseRequest> GetByStatus(PurchaseRequestStatusValue status);
        IPurchaseRequest GetPurchaseRequest(int purId, PurchaseRequestExpandMode expandMode);
        List<IPurchaseRequest> GetPurchaseRequests(int cpyId, int cntId, int comId, int nesId, PurchaseRequestStatusFilter purStatusFilter, PurchaseRequestProductionChangeFilter purProductionChangeFilter, PurchaseRequestExpandMode expandMode);

        List<IPurchaseRequest> GetPurchaseRequestByNumbers(Dictionary<int, HashSet<string>> purchaseRequestNumbers, PurchaseRequestExpandMode expandMode);

        List<IPurchaseRequest> GetPurchaseRequestsByDetailIds(HashSet<int> pudIds);

        IPurchaseRequest UpdatePurchaseRequest(IPurchaseRequest purchaseRequest);
        void CreatePurchaseRequestStatuses(int purchaseRequestId, IPurchaseRequestStatusList purchaseRequestStatuses);
        /// <summary>
        /// deleteNotInList has no default, so every caller has to choose its value.
        /// </summary>
        PurchaseRequestDetailList SavePurchaseRequestDetails(int purId, PurchaseRequestDetailList purchaseRequestDetails, bool deleteNotInList);
        string GetPurchaseRequestAutoNumber(int cpyId, System.DateTime purchaseRequestDate);

        PurchaseRequestDetailList GetPurchaseRequestDetails(int[] purchaseRequestDetailIds);

        PurchaseRequestDetailList GetPurchaseRequestDetailListForStockArticle(int cpyId, int staId, double length, double? width);

        /// <summary>
        /// Both the input and the result are int arrays. empId is nullable, so null may be passed
        /// when there is no employee id.
        /// </summary>
        int[] ProcessPurchaseRequestDetails(int[] pudIds, int? empId);
        int[] ClosePurchaseRequestByDetailsId(HashSet<int> pudIds);

        void DeleteByPurchaseRequestDetailIds(HashSet<int> pudIds);
        /// <summary>
        /// purIds defaults to null, so the method can be called with no argument; what a null set
        /// selects is left to the implementation.
        /// </summary>
        void DeleteEmptyPurchaseRequests(HashSet<int> purIds = null);
        void ReleasePurchaseRequests(int nesId);
        void RenumberPurchaseRequestDetails(int purId);
        ISimpleIndicator GetPurchaseRequestIndicator(int companyId = -1);

        /// <summary>
        /// Unlike GetPurchaseRequestDetailListForStockArticle, width here is a non-nullable double.
        /// functionalFamilyId is nullable.
        /// </summary>
        List<IPurchaseRequestsByStockArticle> GetPurchaseRequestsByStockArticle(int companyId, int stockArticleId, double length, double width, int? functionalFamilyId, PurchaseRequestByStockArticleExpandMode expandMode);

        /// <summary>
        /// The ImportStatus argument lets results be narrowed by detail import state as well as by
        /// request id.
        /// </summary>
        List<IPurchaseRequestDetail> GetPurchaseRequestDetailByPurchaseRequestIds(HashSet<int> purIds, ImportStatus detailImportStatus);
        List<IPurchaseRequestStatus> GetStatusHistoryByPurchaseRequestIds(HashSet<int> purIds);
        List<IPurchaseRequest> GetPurchaseRequestHasImportedDetailsByIds(HashSet<int> purIds);
        List<IPurchaseRequest> GetPurchaseRequestByIds(HashSet<int> purIds);

        void ManagePurchaseRequest(IPurchaseRequestManager purchaseRequestManager);

        ISimpleIndicator GetPurchaseRequestsChangedByProductionIndicator(int companyId = -1);
    }
}
