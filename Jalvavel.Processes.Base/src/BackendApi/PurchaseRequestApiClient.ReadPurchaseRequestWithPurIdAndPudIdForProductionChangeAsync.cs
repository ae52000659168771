namespace Jalvavel.Processes.Base.BackendApi
{
    using System = global::System;

    public partial class PurchaseRequestApiClient : BackendApiClientBase
    {
        /// <summary>
        /// Get PurchaseRequestToProcessProductionChangeDto from PurchaseRequest with ID
        /// </summary>
        /// <param name="purId">Primary key</param>
        /// <param name="pudId">Primary key</param>
        /// <returns>Success. Value returned is complete API representation, that means that value is same like when value would be called via API directly.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        public System.Threading.Tasks.Task<ZalneBex.Stock.PurchaseRequestToProcessProductionChangeDto> ReadPurchaseRequestWithPurIdAndPudIdForProductionChangeAsync(int? purId, int? pudId)
        {
            return System.Threading.Tasks.Task.Run(async () => await GetPurchaseRequestDetailToProcessProductionChangeAsync(purId, pudId, System.Threading.CancellationToken.None));
        }
        /// <summary>
        /// Update new items in PurchaseRequest as Imported.
        /// </summary>
        /// <returns>Success</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        public System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.PurchaseRequestDto>> UpdateNewPurchaseRequestedItemsAsImportedAsync(System.Collections.Generic.IEnumerable<int> purchaseRequestIds)
        {
            return System.Threading.Tasks.Task.Run(async () => await UpdateNewPurchaseRequestedItemsAsImportedAsync(purchaseRequestIds, System.Threading.CancellationToken.None));
        }
        /// <summary>
        /// Update PurchaseRequest status.
        /// </summary>
        /// <returns>Success</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        public System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.PurchaseRequestDto>> UpdatePurchaseRequestStatusAsync(ZalneBex.Enums.Stock.PurchaseRequestStatusValue purchaseRequestStatusValue, System.DateTime? datetime, int? employeeId, System.Collections.Generic.IEnumerable<int> purchaseRequestIds)
        {
            return System.Threading.Tasks.Task.Run(async () => await UpdatePurchaseRequestStatusAsync(purchaseRequestStatusValue, datetime, employeeId, purchaseRequestIds, System.Threading.CancellationToken.None));
        }
        /// <param name="purchaseRequestExpandMode">Optional expand values for main part of documents of purchase request.</param>
        /// <param name="purchaseRequestDetailExpandMode">Optional expand values for details of documents of purchase request.</param>
        /// <param name="detailImportStatus">Filter condition for Detail's importStatus property (==)</param>
        /// <param name="stockArticleExpandMode">Additional optional expands from stock article table.</param>
        /// <param name="productExpandMode">Additional optional expands from product table. For array call only, expands is taken from each stock article entity.</param>
        /// <param name="purchaseRequestIds">Multiple ids, comma separated. Property name is provided by argument opFor.</param>
        /// <returns>Success</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        public System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.PurchaseRequestDto>> GetPurchaseRequestByIdsAsync(ZalneBex.Enums.Stock.PurchaseRequestExpandMode? purchaseRequestExpandMode, ZalneBex.Enums.Stock.PurchaseRequestDetailExpandMode? purchaseRequestDetailExpandMode, ZalneBex.Enums.Stock.ImportStatus? detailImportStatus, ZalneBex.Enums.Stock.StockArticleExpandMode? stockArticleExpandMode, ZalneBex.Enums.Base.ProductExpandMode? productExpandMode, System.Collections.Generic.IEnumerable<int> purchaseRequestIds)
        {
            return System.Threading.Tasks.Task.Run(async () => await GetPurchaseRequestByIdsAsync(purchaseRequestExpandMode, purchaseRequestDetailExpandMode, detailImportStatus, stockArticleExpandMode, productExpandMode, purchaseRequestIds, System.Threading.CancellationToken.None));
        }
    }
}
