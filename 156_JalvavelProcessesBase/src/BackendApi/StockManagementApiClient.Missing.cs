namespace Jalvavel.Processes.Base.BackendApi
{
    // The NSwag-generated request bodies of this client that did not come with the commit: written on the back-end's
    // stock management routes (177's StockManagementController, under api/sp/backend/stock). The supplier import's
    // route reads its upload from the raw request, and nothing shows how the file and data parts are named: it throws.
    public partial class StockManagementApiClient
    {
        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Nesting.PlateOffcutDto>> GetAvailablePlateOffcutsAsync(System.DateTimeOffset dateTime, int profileId, int materialId, int storageId, int locationId, double length, double width, int? treatmentId, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<System.Collections.Generic.IEnumerable<ZalneBex.Nesting.PlateOffcutDto>>(_httpClient, "GET", Query("api/sp/backend/stock/stockarticle/plateoffcuts", Value("dateTime", dateTime), Value("profileId", profileId), Value("materialId", materialId), Value("storageId", storageId), Value("locationId", locationId), Value("length", length), Value("width", width), Value("treatmentId", treatmentId)), null, cancellationToken);
        }

        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Feedback.FeedbackBarStockDto>> GetFeedbackBarStocksAsync(int? companyId, ZalneBex.Enums.Feedback.FeedbackBarStockStatusFilter? feedbackBarStockStatusFilter, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<System.Collections.Generic.IEnumerable<ZalneBex.Feedback.FeedbackBarStockDto>>(_httpClient, "GET", Query("api/sp/backend/stock/feedbackbarstocks", Value("companyId", companyId), Value("feedbackBarStockStatusFilter", feedbackBarStockStatusFilter)), null, cancellationToken);
        }

        public virtual System.Threading.Tasks.Task<ZalneBex.Stock.StockArticleDto> GetStockArticleValuationUnitAsync(int? stockArticleId, int? profileId, int? materialId, int? treatmentId, int? paintingId, int? productId, int? catalogPartId, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<ZalneBex.Stock.StockArticleDto>(_httpClient, "GET", Query("api/sp/backend/stock/stockarticle/unit", Value("stockArticleId", stockArticleId), Value("profileId", profileId), Value("materialId", materialId), Value("treatmentId", treatmentId), Value("paintingId", paintingId), Value("productId", productId), Value("catalogPartId", catalogPartId)), null, cancellationToken);
        }

        public virtual System.Threading.Tasks.Task<ZalneBex.Enums.Stock.StockArticleUsedTypes> GetStockArticleIsUsedAsync(int stockArticleId, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<ZalneBex.Enums.Stock.StockArticleUsedTypes>(_httpClient, "GET", Query("api/sp/backend/stock/stockarticle/isused", Value("stockArticleId", stockArticleId)), null, cancellationToken);
        }

        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.StockToTermDto>> GetStockToTermAsync(int? langNumber, ZalneBex.Stock.StockToTermRequestDto stockToTermRequest, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<System.Collections.Generic.IEnumerable<ZalneBex.Stock.StockToTermDto>>(_httpClient, "PATCH", Query("api/sp/backend/stock/stocktoterm", Value("langNumber", langNumber)), stockToTermRequest, cancellationToken);
        }

        public virtual System.Threading.Tasks.Task<ZalneBex.Stock.StockToTermDetailsResultDto> GetStockToTermDetailsAsync(int? langNumber, ZalneBex.Stock.StockToTermDetailsRequestDto stockToTermDetailsRequest, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<ZalneBex.Stock.StockToTermDetailsResultDto>(_httpClient, "PATCH", Query("api/sp/backend/stock/stocktoterm/details", Value("langNumber", langNumber)), stockToTermDetailsRequest, cancellationToken);
        }

        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.StockLevelDto>> GetTrackingListForStockArticleAsync(ZalneBex.Stock.TrackingListFilterDto trackingListFilterDto, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<System.Collections.Generic.IEnumerable<ZalneBex.Stock.StockLevelDto>>(_httpClient, "PATCH", "api/sp/backend/stock/stockarticle/trackings", trackingListFilterDto, cancellationToken);
        }

        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.SupplierImportResultDto>> ImportSuppliersAsync(object dataDto, FileParameter fileToUpload, System.Threading.CancellationToken cancellationToken)
        {
            throw new System.NotSupportedException("StockManagementApiClient.ImportSuppliersAsync: its body did not come with the commit");
        }
    }
}
