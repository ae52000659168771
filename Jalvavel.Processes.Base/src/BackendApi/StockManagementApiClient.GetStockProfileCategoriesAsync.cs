namespace Jalvavel.Processes.Base.BackendApi {
	public partial class StockManagementApiClient : BackendApiClientBase {
		public virtual async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.StockArticleProfileCategoryDto>> GetStockProfileCategoriesAsync(System.Collections.Generic.IEnumerable<int> stockArticleIds)
		{
			return await GetProfilesByStockArticlesAsync(stockArticleIds, System.Threading.CancellationToken.None);
		}
	}
}
