namespace Jalvavel.Processes.Base.BackendApi
{
    using ZalneBex.Enums.Feedback;
    using ZalneBex.Enums.Stock;
    using ZalneBex.Feedback;
    using ZalneBex.Nesting;
    using ZalneBex.Site;
    using ZalneBex.Stock;
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;

    [GeneratedCode("NSwag", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public partial class StockManagementApiClient: BackendApiClientBase
    {
        public System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Nesting.PlateOffcutDto>> GetPlateOffcutsAsync(System.Nullable<int> stockArticleId, System.Nullable<int> profileId, System.Nullable<int> materialId, System.Nullable<int> storageId, System.Nullable<int> locationId, System.Nullable<double> length, System.Nullable<double> width, System.Nullable<int> treatmentId)
        {
            return GetAvailablePlateOffcutsAsync(DateTime.Now, profileId, materialId, storageId, locationId, length, width, treatmentId, CancellationToken.None);
        }

        /// <exception cref="ApiException">A server side error occurred.</exception>
        public System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.StockToTermDto>> GetStockDateAndTermDateAndUnitsAsync(System.Nullable<int> langNumber, ZalneBex.Stock.StockToTermRequestDto stockToTermRequest)
        {
            return GetStockDateAndTermDateAndUnitsAsync(langNumber, stockToTermRequest, CancellationToken.None);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Feedback.FeedbackBarStockDto>> GetFeedbackBarStocksAsync(System.Nullable<int> companyId, System.Nullable<ZalneBex.Enums.Feedback.FeedbackBarStockStatusFilter> feedbackBarStockStatusFilter)
        {
            return GetFeedbackBarStocksAsync(companyId, feedbackBarStockStatusFilter, CancellationToken.None);
        }

        /// <exception cref="ApiException">A server side error occurred.</exception>
        public System.Threading.Tasks.Task<ZalneBex.Enums.Stock.StockArticleUsedTypes> GetStockArticleIsUsedAsync(int stockArticleId)
        {
            return GetStockArticleIsUsedAsync(stockArticleId, CancellationToken.None);
        }

        /// <exception cref="ApiException">A server side error occurred.</exception>
        public System.Threading.Tasks.Task<ZalneBex.Stock.StockArticleDto> GetStockArticleValuationUnitAsync(System.Nullable<int> stockArticleId, System.Nullable<int> profileId, System.Nullable<int> materialId, System.Nullable<int> treatmentId, System.Nullable<int> paintingId, System.Nullable<int> productId, System.Nullable<int> catalogPartId)
        {
            return GetStockArticleValuationUnitAsync(stockArticleId, profileId, materialId, treatmentId, paintingId, productId, catalogPartId, CancellationToken.None);
        }
    }
}
