namespace Jalvavel.Processes.Base.BackendApi
{
    using System = global::System;

    public partial class StockManagementApiClient : BackendApiClientBase
    {

        public virtual System.Collections.Generic.IEnumerable<ZalneBex.Stock.StockLevelDto> GetTrackingListForStockArticle(ZalneBex.Stock.TrackingListFilterDto trackingListFilterDto)
        {
            return System.Threading.Tasks.Task.Run(async () => await GetTrackingListForStockArticleAsync(trackingListFilterDto)).GetAwaiter().GetResult();
        }

        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Nesting.PlateOffcutDto>> GetAvailablePlateOffcutsAsync(System.DateTimeOffset dateTime, int profileId, int materialId, int storageId, int locationId, double length, double width, int? treatmentId)
        {
            return GetAvailablePlateOffcutsAsync(dateTime, profileId, materialId, storageId, locationId, length, width, treatmentId, System.Threading.CancellationToken.None);
        }

        public virtual System.Collections.Generic.IEnumerable<ZalneBex.Nesting.PlateOffcutDto> GetAvailablePlateOffcuts(System.DateTimeOffset dateTime, int profileId, int materialId, int storageId, int locationId, double length, double width, int? treatmentId)
        {
            return System.Threading.Tasks.Task.Run(async () => await GetAvailablePlateOffcutsAsync(dateTime, profileId, materialId, storageId, locationId, length, width, treatmentId)).GetAwaiter().GetResult();
        }


        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Feedback.FeedbackBarStockDto>> GetFeedbackBarStocksAsync(int? companyId, ZalneBex.Enums.Feedback.FeedbackBarStockStatusFilter? feedbackBarStockStatusFilter)
        {
            return GetFeedbackBarStocksAsync(companyId, feedbackBarStockStatusFilter, System.Threading.CancellationToken.None);
        }

        public virtual System.Collections.Generic.IEnumerable<ZalneBex.Feedback.FeedbackBarStockDto> GetFeedbackBarStocks(int? companyId, ZalneBex.Enums.Feedback.FeedbackBarStockStatusFilter? feedbackBarStockStatusFilter)
        {
            return System.Threading.Tasks.Task.Run(async () => await GetFeedbackBarStocksAsync(companyId, feedbackBarStockStatusFilter)).GetAwaiter().GetResult();
        }

        public virtual System.Threading.Tasks.Task<ZalneBex.Stock.StockArticleDto> GetStockArticleValuationUnitAsync(int? stockArticleId, int? profileId, int? materialId, int? treatmentId, int? paintingId, int? productId, int? catalogPartId)
        {
            return GetStockArticleValuationUnitAsync(stockArticleId, profileId, materialId, treatmentId, paintingId, productId, catalogPartId, System.Threading.CancellationToken.None);
        }

        public virtual ZalneBex.Stock.StockArticleDto GetStockArticleValuationUnit(int? stockArticleId, int? profileId, int? materialId, int? treatmentId, int? paintingId, int? productId, int? catalogPartId)
        {
            return System.Threading.Tasks.Task.Run(async () => await GetStockArticleValuationUnitAsync(stockArticleId, profileId, materialId, treatmentId, paintingId, productId, catalogPartId)).GetAwaiter().GetResult();
        }

        public virtual System.Threading.Tasks.Task<ZalneBex.Enums.Stock.StockArticleUsedTypes> GetStockArticleIsUsedAsync(int stockArticleId)
        {
            return GetStockArticleIsUsedAsync(stockArticleId, System.Threading.CancellationToken.None);
        }

        public virtual ZalneBex.Enums.Stock.StockArticleUsedTypes GetStockArticleIsUsed(int stockArticleId)
        {
            return System.Threading.Tasks.Task.Run(async () => await GetStockArticleIsUsedAsync(stockArticleId)).GetAwaiter().GetResult();
        }

        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.StockToTermDto>> GetStockToTermAsync(int? langNumber, ZalneBex.Stock.StockToTermRequestDto stockToTermRequest)
        {
            return GetStockToTermAsync(langNumber, stockToTermRequest, System.Threading.CancellationToken.None);
        }

        public virtual System.Collections.Generic.IEnumerable<ZalneBex.Stock.StockToTermDto> GetStockToTerm(int? langNumber, ZalneBex.Stock.StockToTermRequestDto stockToTermRequest)
        {
            return System.Threading.Tasks.Task.Run(async () => await GetStockToTermAsync(langNumber, stockToTermRequest)).GetAwaiter().GetResult();
        }

        public virtual System.Threading.Tasks.Task<ZalneBex.Stock.StockToTermDetailsResultDto> GetStockToTermDetailsAsync(int? langNumber, ZalneBex.Stock.StockToTermDetailsRequestDto stockToTermDetailsRequest)
        {
            return GetStockToTermDetailsAsync(langNumber, stockToTermDetailsRequest, System.Threading.CancellationToken.None);
        }

        public virtual ZalneBex.Stock.StockToTermDetailsResultDto GetStockToTermDetails(int? langNumber, ZalneBex.Stock.StockToTermDetailsRequestDto stockToTermDetailsRequest)
        {
            return System.Threading.Tasks.Task.Run(async () => await GetStockToTermDetailsAsync(langNumber, stockToTermDetailsRequest)).GetAwaiter().GetResult();
        }

        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.SupplierImportResultDto>> ImportSuppliersAsync(object dataDto, FileParameter fileToUpload)
        {
            return ImportSuppliersAsync(dataDto, fileToUpload, System.Threading.CancellationToken.None);
        }

        public virtual System.Collections.Generic.IEnumerable<ZalneBex.Stock.SupplierImportResultDto> ImportSuppliers(object dataDto, FileParameter fileToUpload)
        {
            return System.Threading.Tasks.Task.Run(async () => await ImportSuppliersAsync(dataDto, fileToUpload)).GetAwaiter().GetResult();
        }
    }
}
