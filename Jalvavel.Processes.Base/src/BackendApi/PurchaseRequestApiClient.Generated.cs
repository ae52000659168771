/*
 * Convenience overloads for the purchase request calls of a backend API client. Each one forwards
 * its arguments unchanged to a same-named method that also takes a CancellationToken, always
 * passing CancellationToken.None. A call made through these overloads therefore cannot be
 * cancelled by its caller, and code that needs cancellation must call the token-taking method
 * directly.
 */
namespace Jalvavel.Processes.Base.BackendApi {
    using System = global::System;

    public partial class PurchaseRequestApiClient : BackendApiClientBase
    {
        /// <returns>Success</returns>
        public async System.Threading.Tasks.Task<ZalneBex.Stock.PurchaseRequestDto> GetPurchaseRequestAsync(int purchaseRequestId, System.Nullable<ZalneBex.Enums.Stock.PurchaseRequestExpandMode> purchaseRequestExpandMode, System.Nullable<ZalneBex.Enums.Stock.PurchaseRequestDetailExpandMode> purchaseRequestDetailExpandMode, System.Nullable<ZalneBex.Enums.Stock.ImportStatus> detailImportStatus, System.Nullable<ZalneBex.Enums.Stock.StockArticleExpandMode> stockArticleExpandMode, System.Nullable<ZalneBex.Enums.Base.ProductExpandMode> productExpandMode)
        {
            // The id and the five nullable expand and status values are passed on in the same
            // order, and null stays null. Because the call is awaited, any exception it throws
            // surfaces when the caller awaits this task.
            return await GetPurchaseRequestAsync(purchaseRequestId, purchaseRequestExpandMode, purchaseRequestDetailExpandMode, detailImportStatus, stockArticleExpandMode, productExpandMode, System.Threading.CancellationToken.None);
        }

        /// <returns>Success</returns>
        public async System.Threading.Tasks.Task<ZalneBex.Stock.PurchaseRequestDto> GetPurchaseRequestByNumberAsync(int companyId, string number, System.Nullable<ZalneBex.Enums.Stock.PurchaseRequestExpandMode> purchaseRequestExpandMode, System.Nullable<ZalneBex.Enums.Stock.PurchaseRequestDetailExpandMode> purchaseRequestDetailExpandMode, System.Nullable<ZalneBex.Enums.Stock.ImportStatus> detailImportStatus, System.Nullable<ZalneBex.Enums.Stock.StockArticleExpandMode> stockArticleExpandMode, System.Nullable<ZalneBex.Enums.Base.ProductExpandMode> productExpandMode)
        {
            // This lookup uses a company id and a number instead of an id, and the number string
            // is forwarded exactly as given.
            return await GetPurchaseRequestByNumberAsync(companyId, number, purchaseRequestExpandMode, purchaseRequestDetailExpandMode, detailImportStatus, stockArticleExpandMode, productExpandMode, System.Threading.CancellationToken.None);
        }

        /// <returns>Success</returns>
        public async System.Threading.Tasks.Task<ZalneBex.Stock.PurchaseRequestDto> CreatePurchaseRequestAsync(ZalneBex.Stock.PurchaseRequestDto purchaseRequestDto)
        {
            // The DTO is handed on unchanged, and whatever the token-taking overload returns is
            // returned here.
            return await CreatePurchaseRequestAsync(purchaseRequestDto, System.Threading.CancellationToken.None);
        }

        /// <returns>Success</returns>
        public async System.Threading.Tasks.Task<ZalneBex.Stock.OrderDto> UpdatePurchaseRequestAsync(ZalneBex.Stock.PurchaseRequestDto purchaseRequest)
        {
            // The same forwarding pattern applies, with the awaited result returned directly to
            // the caller.
            return await UpdatePurchaseRequestAsync(purchaseRequest, System.Threading.CancellationToken.None);
        }
    }
}
