namespace Jalvavel.Processes.Base.BackendApi
{
    // The NSwag-generated request bodies of this client did not come with the commit: the overloads its
    // other pieces call throw.
    public partial class StockManagementApiClient
    {
        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Nesting.PlateOffcutDto>> GetAvailablePlateOffcutsAsync(System.DateTimeOffset dateTime, int profileId, int materialId, int storageId, int locationId, double length, double width, int? treatmentId, System.Threading.CancellationToken cancellationToken)
        {
            throw new System.NotSupportedException("StockManagementApiClient.GetAvailablePlateOffcutsAsync: its body did not come with the commit");
        }

        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Feedback.FeedbackBarStockDto>> GetFeedbackBarStocksAsync(int? companyId, ZalneBex.Enums.Feedback.FeedbackBarStockStatusFilter? feedbackBarStockStatusFilter, System.Threading.CancellationToken cancellationToken)
        {
            throw new System.NotSupportedException("StockManagementApiClient.GetFeedbackBarStocksAsync: its body did not come with the commit");
        }

        public virtual System.Threading.Tasks.Task<ZalneBex.Stock.StockArticleDto> GetStockArticleValuationUnitAsync(int? stockArticleId, int? profileId, int? materialId, int? treatmentId, int? paintingId, int? productId, int? catalogPartId, System.Threading.CancellationToken cancellationToken)
        {
            throw new System.NotSupportedException("StockManagementApiClient.GetStockArticleValuationUnitAsync: its body did not come with the commit");
        }

        public virtual System.Threading.Tasks.Task<ZalneBex.Enums.Stock.StockArticleUsedTypes> GetStockArticleIsUsedAsync(int stockArticleId, System.Threading.CancellationToken cancellationToken)
        {
            throw new System.NotSupportedException("StockManagementApiClient.GetStockArticleIsUsedAsync: its body did not come with the commit");
        }

        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.StockToTermDto>> GetStockToTermAsync(int? langNumber, ZalneBex.Stock.StockToTermRequestDto stockToTermRequest, System.Threading.CancellationToken cancellationToken)
        {
            throw new System.NotSupportedException("StockManagementApiClient.GetStockToTermAsync: its body did not come with the commit");
        }

        public virtual System.Threading.Tasks.Task<ZalneBex.Stock.StockToTermDetailsResultDto> GetStockToTermDetailsAsync(int? langNumber, ZalneBex.Stock.StockToTermDetailsRequestDto stockToTermDetailsRequest, System.Threading.CancellationToken cancellationToken)
        {
            throw new System.NotSupportedException("StockManagementApiClient.GetStockToTermDetailsAsync: its body did not come with the commit");
        }

        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.StockLevelDto>> GetTrackingListForStockArticleAsync(ZalneBex.Stock.TrackingListFilterDto trackingListFilterDto, System.Threading.CancellationToken cancellationToken)
        {
            throw new System.NotSupportedException("StockManagementApiClient.GetTrackingListForStockArticleAsync: its body did not come with the commit");
        }

        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.SupplierImportResultDto>> ImportSuppliersAsync(object dataDto, FileParameter fileToUpload, System.Threading.CancellationToken cancellationToken)
        {
            throw new System.NotSupportedException("StockManagementApiClient.ImportSuppliersAsync: its body did not come with the commit");
        }
    }
}
