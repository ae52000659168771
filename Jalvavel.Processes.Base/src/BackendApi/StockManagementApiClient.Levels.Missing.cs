using System.Linq;

namespace Jalvavel.Processes.Base.BackendApi
{
    // The token-taking requests that the overloads of piece .GetStockLevelsAndBookingsByStaIdsAsync forward to and whose generated bodies did not come with
    // the commit, on 177's StockManagementController routes (under api/sp/backend/stock).
    public partial class StockManagementApiClient
    {
        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.StockLevelDto>> GetStockLevelsAndBookingsByStaIdsAsync(ZalneBex.Stock.StockLevelFilterDto stockLevelFilter, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<System.Collections.Generic.IEnumerable<ZalneBex.Stock.StockLevelDto>>(_httpClient, "PATCH", "api/sp/backend/stock/shippingproductstock", stockLevelFilter, cancellationToken);
        }

        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.StockArticleProfileCategoryDto>> GetProfilesByStockArticlesAsync(System.Collections.Generic.IEnumerable<int> stockArticleIds, System.Threading.CancellationToken cancellationToken)
        {
            // The route reads the ids from the query, one stockArticleIds pair per id.
            var ids = (stockArticleIds ?? Enumerable.Empty<int>()).Select(id => Value("stockArticleIds", id)).ToArray();
            return SendAsync<System.Collections.Generic.IEnumerable<ZalneBex.Stock.StockArticleProfileCategoryDto>>(_httpClient, "GET", Query("api/sp/backend/stock/stockarticles/profileinfos", ids), null, cancellationToken);
        }

        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.StockArticleDto>> GetStockArticlesByIdsAsync(System.Collections.Generic.IEnumerable<int> stockArticleIds, System.Nullable<ZalneBex.Enums.Stock.StockArticleExpandMode> stockArticleExpandMode, System.Nullable<ZalneBex.Enums.Base.ProductExpandMode> productExpandMode, System.Threading.CancellationToken cancellationToken)
        {
            // The route reads the ids from the query, one stockArticleIds pair per id.
            var url = Query("api/sp/backend/stock/stockarticlesbyids", Value("stockArticleExpandMode", stockArticleExpandMode), Value("productExpandMode", productExpandMode));
            if (stockArticleIds != null)
            {
                foreach (var id in stockArticleIds)
                    url += (url.Contains("?") ? "&" : "?") + "stockArticleIds=" + ConvertToString(id, System.Globalization.CultureInfo.InvariantCulture);
            }
            return SendAsync<System.Collections.Generic.IEnumerable<ZalneBex.Stock.StockArticleDto>>(_httpClient, "GET", url, null, cancellationToken);
        }

        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.StorageThresholdDto>> GetStorageThresholdsAsync(System.Nullable<int> companyId, System.Nullable<int> stockArticleId, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<System.Collections.Generic.IEnumerable<ZalneBex.Stock.StorageThresholdDto>>(_httpClient, "GET", Query("api/sp/backend/stock/storagethresholds", Value("companyId", companyId), Value("stockArticleId", stockArticleId)), null, cancellationToken);
        }

        public virtual System.Threading.Tasks.Task<string> DeleteStorageThresholdsAsync(System.Collections.Generic.IEnumerable<int> storageThresholdIds, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<string>(_httpClient, "DELETE", "api/sp/backend/stock/storagethresholds", storageThresholdIds, cancellationToken);
        }
    }
}
