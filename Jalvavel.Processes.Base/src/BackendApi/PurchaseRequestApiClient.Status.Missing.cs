namespace Jalvavel.Processes.Base.BackendApi
{
    // The token-taking requests that the overloads of piece .ReadPurchaseRequestWithPurIdAndPudIdForProductionChangeAsync call and whose generated bodies did not come with the
    // commit, on 177's PurchaseRequestController routes (under api/sp/backend/stock): the status change (its ids in the
    // body) and the requests by ids (PATCH, the ids in the body). 177 holds no route that marks new requested items as
    // imported: that request throws.
    public partial class PurchaseRequestApiClient
    {
        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.PurchaseRequestDto>> UpdatePurchaseRequestStatusAsync(ZalneBex.Enums.Stock.PurchaseRequestStatusValue purchaseRequestStatusValue, System.DateTime? datetime, int? employeeId, System.Collections.Generic.IEnumerable<int> purchaseRequestIds, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<System.Collections.Generic.IEnumerable<ZalneBex.Stock.PurchaseRequestDto>>(_httpClient, "POST", Query("api/sp/backend/stock/purchaserequest/updatestatus", Value("purchaseRequestStatusValue", purchaseRequestStatusValue), Value("datetime", datetime), Value("employeeId", employeeId)), purchaseRequestIds, cancellationToken);
        }

        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.PurchaseRequestDto>> GetPurchaseRequestByIdsAsync(ZalneBex.Enums.Stock.PurchaseRequestExpandMode? purchaseRequestExpandMode, ZalneBex.Enums.Stock.PurchaseRequestDetailExpandMode? purchaseRequestDetailExpandMode, ZalneBex.Enums.Stock.ImportStatus? detailImportStatus, ZalneBex.Enums.Stock.StockArticleExpandMode? stockArticleExpandMode, ZalneBex.Enums.Base.ProductExpandMode? productExpandMode, System.Collections.Generic.IEnumerable<int> purchaseRequestIds, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<System.Collections.Generic.IEnumerable<ZalneBex.Stock.PurchaseRequestDto>>(_httpClient, "PATCH", Query("api/sp/backend/stock/purchaserequest/ids", Value("purchaseRequestExpandMode", purchaseRequestExpandMode), Value("purchaseRequestDetailExpandMode", purchaseRequestDetailExpandMode), Value("detailImportStatus", detailImportStatus), Value("stockArticleExpandMode", stockArticleExpandMode), Value("productExpandMode", productExpandMode)), purchaseRequestIds, cancellationToken);
        }

        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.PurchaseRequestDto>> UpdateNewPurchaseRequestedItemsAsImportedAsync(System.Collections.Generic.IEnumerable<int> purchaseRequestIds, System.Threading.CancellationToken cancellationToken)
        {
            throw new System.NotSupportedException("The back-end holds no route that marks new purchase-requested items as imported.");
        }
    }
}
