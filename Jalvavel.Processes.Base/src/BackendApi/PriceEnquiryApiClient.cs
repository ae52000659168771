namespace Jalvavel.Processes.Base.BackendApi
{
	#pragma warning disable 1591

	public partial class PriceEnquiryApiClient : Jalvavel.Processes.Base.BackendApi.BackendApiClientBase
	{
		/// <exception cref="ApiException">A server side error occurred.</exception>
		public async System.Threading.Tasks.Task<int> DeletePriceEnquiryByIdsAsync(System.Collections.Generic.IEnumerable<int> priceEnquiryIds)
		{
			return await DeletePriceEnquiryByIdsAsync(priceEnquiryIds, System.Threading.CancellationToken.None);
		}

		/// <exception cref="ApiException">A server side error occurred.</exception>
		public async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.PriceEnquiryDto>> GetPriceEnquiryByIdsAsync(ZalneBex.Enums.Stock.PriceEnquiryExpandMode? priceEnquiryExpandMode, ZalneBex.Enums.Stock.PriceEnquiryDetailExpandMode? priceEnquiryDetailExpandMode, ZalneBex.Enums.Stock.PriceResponseExpandMode? priceResponseExpandMode, System.Collections.Generic.IEnumerable<int> priceEnquiryIds)
		{
			return await GetPriceEnquiryByIdsAsync(priceEnquiryExpandMode, priceEnquiryDetailExpandMode, priceResponseExpandMode, priceEnquiryIds, System.Threading.CancellationToken.None);
		}

		/// <exception cref="ApiException">A server side error occurred.</exception>
		public async System.Threading.Tasks.Task<ZalneBex.Stock.PriceEnquiryDto> GetPriceEnquiryByNumberAsync(int companyId, string number, ZalneBex.Enums.Stock.PriceEnquiryExpandMode? priceEnquiryExpandMode, ZalneBex.Enums.Stock.PriceEnquiryDetailExpandMode? priceEnquiryDetailExpandMode, ZalneBex.Enums.Stock.PriceResponseExpandMode? priceResponseExpandMode)
		{
			return await GetPriceEnquiryByNumberAsync(companyId, number, priceEnquiryExpandMode, priceEnquiryDetailExpandMode, priceResponseExpandMode, System.Threading.CancellationToken.None);
		}

		/// <exception cref="ApiException">A server side error occurred.</exception>
		public async System.Threading.Tasks.Task<FileResponse> ExportPriceEnquiryDataAsync(int priceEnquiryId, int languageNumber)
		{
			return await ExportPriceEnquiryDataAsync(priceEnquiryId, languageNumber, System.Threading.CancellationToken.None);
		}

		/// <exception cref="ApiException">A server side error occurred.</exception>
		public async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.PriceEnquiryDto>> GetPriceEnquiryByStatusAndIdsAsync(ZalneBex.Enums.Stock.PriceEnquiryStatusValue priceEnquiryStatus, System.Collections.Generic.IEnumerable<int> priceEnquiryIds)
		{
			return await GetPriceEnquiryByStatusAndIdsAsync(priceEnquiryStatus, priceEnquiryIds, System.Threading.CancellationToken.None);
		}
	}
	#pragma warning restore 1591
}
