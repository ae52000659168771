namespace Jalvavel.Processes.Base.BackendApi {
	[System.CodeDom.Compiler.GeneratedCode("NSwag", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
	public partial class StockManagementApiClient : BackendApiClientBase {
		public virtual async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.StockToTermDto>> GetStockToTermAsync(System.Nullable<int> langNumber, ZalneBex.Stock.StockToTermRequestDto stockToTermRequest)
		{
			return await GetStockToTermAsync(langNumber, stockToTermRequest, System.Threading.CancellationToken.None);
		}

		public virtual async System.Threading.Tasks.Task<ZalneBex.Stock.StockToTermDetailsResultDto> GetStockToTermDetailsAsync(System.Nullable<int> langNumber, ZalneBex.Stock.StockToTermDetailsRequestDto stockToTermDetailsRequest)
		{
			return await GetStockToTermDetailsAsync(langNumber, stockToTermDetailsRequest, System.Threading.CancellationToken.None);
		}

		public virtual async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.SupplierImportResultDto>> ImportSuppliersAsync(object dataDto, Jalvavel.Processes.Base.BackendApi.FileParameter fileToUpload)
		{
			return await ImportSuppliersAsync(dataDto, fileToUpload, System.Threading.CancellationToken.None);
		}

		public virtual async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.StockLevelDto>> GetStockLevelsAndBookingsByStaIdsAsync(ZalneBex.Stock.StockLevelFilterDto stockLevelFilter)
		{
			return await GetStockLevelsAndBookingsByStaIdsAsync(stockLevelFilter, System.Threading.CancellationToken.None);
		}

		public virtual async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.StockArticleProfileCategoryDto>> GetStockProfileCategoriesAsync(System.Collections.Generic.IEnumerable<int> stockArticleIds)
		{
			return await GetStockProfileCategoriesAsync(stockArticleIds, System.Threading.CancellationToken.None);
		}
	}
}
