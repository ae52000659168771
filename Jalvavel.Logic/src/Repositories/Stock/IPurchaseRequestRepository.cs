/*
 * Declares data access for purchase requests, their details and status history. Requests can be
 * read by filters, by id, by numbers grouped under int keys, by detail ids or by stock article.
 * They are written singly or through an IPurchaseRequestManager, and auto numbered from a cpyId
 * and date. Detail lists are saved, processed, closed, deleted, released by nesId and renumbered
 * per request. Indicators are returned per company, with companyId defaulting to -1.
 */
using System;
using System.Collections.Generic;
using Jalvavel.Logic.Objects.Stock;
using ZalneBex.Enums.Stock;

namespace Jalvavel.Logic.Repositories.Stock
{
    internal interface IPurchaseRequestRepository : IDisposable
    {
        List<IPurchaseRequest> GetPurchaseRequests(int cpyId, int cntId, int comId, int nesId, PurchaseRequestStatusFilter purStatusFilter, PurchaseRequestProductionChangeFilter purProductionChangeFilter, PurchaseRequestExpandMode expandMode);
        IPurchaseRequest GetPurchaseRequest(int purId, PurchaseRequestExpandMode expandMode);
        List<IPurchaseRequest> GetPurchaseRequestByNumbers(Dictionary<int, HashSet<string>> purchaseRequestNumbers, PurchaseRequestExpandMode expandMode);
        IPurchaseRequest CreatePurchaseRequest(IPurchaseRequest purchaseRequest);
        IPurchaseRequest UpdatePurchaseRequest(IPurchaseRequest purchaseRequest);
        int DeletePurchaseRequest(int purId);
        string GetPurchaseRequestAutoNumber(int cpyId, DateTime purchaseRequestDate);
        List<IPurchaseRequest> GetPurchaseRequestsByDetailIds(HashSet<int> pudIds);
        /// <summary>
        /// purIds defaults to null, so the method can be called with no argument.
        /// </summary>
        void DeleteEmptyPurchaseRequests(HashSet<int> purIds = null);
        ISimpleIndicator GetPurchaseRequestIndicator(int companyId = -1);
        /// <summary>
        /// functionalFamilyId is nullable, while length and width are plain doubles.
        /// </summary>
        List<IPurchaseRequestsByStockArticle> GetPurchaseRequestsByStockArticle(int companyId, int stockArticleId, double length, double width, int? functionalFamilyId, PurchaseRequestByStockArticleExpandMode expandMode);
        List<IPurchaseRequest> GetPurchaseRequestHasImportedDetailsByIds(HashSet<int> purIds);
        List<IPurchaseRequest> GetPurchaseRequestByIds(HashSet<int> purIds);
        void ManagePurchaseRequest(IPurchaseRequestManager purchaseRequestManager);
        ISimpleIndicator GetPurchaseRequestsChangedByProductionIndicator(int companyId = -1);
        PurchaseRequestDetailList GetPurchaseRequestDetails(int[] purchaseRequestDetailIds);
        PurchaseRequestDetailList GetPurchaseRequestDetailListForStockArticle(int cpyId, int staId, double length, double? width);
        PurchaseRequestDetailList SavePurchaseRequestDetails(int purId, PurchaseRequestDetailList purchaseRequestDetails, bool deleteNotInList);
        /// <summary>
        /// This takes an int array of detail ids and a nullable empId and returns an int array.
        /// ClosePurchaseRequestByDetailsId also returns an int array, from a set of detail ids.
        /// </summary>
        int[] ProcessPurchaseRequestDetails(int[] pudIds, int? empId);
        int[] ClosePurchaseRequestByDetailsId(HashSet<int> pudIds);
        void DeleteByPurchaseRequestDetailIds(HashSet<int> pudIds);
        void ReleasePurchaseRequests(int nesId);
        void RenumberPurchaseRequestDetails(int purId);
        /// <summary>
        /// Details are filtered by an ImportStatus value as well as by the request ids.
        /// </summary>
        List<IPurchaseRequestDetail> GetPurchaseRequestDetailByPurchaseRequestIds(HashSet<int> purIds, ImportStatus detailImportStatus);
        List<IPurchaseRequestStatus> GetStatusHistoryByPurchaseRequestIds(HashSet<int> purIds);
    }
}
