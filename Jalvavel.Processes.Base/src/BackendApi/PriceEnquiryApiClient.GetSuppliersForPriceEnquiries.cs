/*
 * Exposes blocking versions of the price enquiry backend calls, covering supplier lookup, saving
 * and importing price responses, and creating orders from price responses. Each method runs its
 * async counterpart on the thread pool through Task.Run, then blocks with GetAwaiter().GetResult()
 * until the request completes. Because the work starts on a pool thread, the async continuation
 * does not need the caller's synchronization context, so blocking a UI-style context does not
 * deadlock it. Every call passes CancellationToken.None, so a started request cannot be cancelled
 * from here.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace Jalvavel.Processes.Base.BackendApi
{
	public partial class PriceEnquiryApiClient : BackendApiClientBase
	{
		/// <returns>OK</returns>
		/// <exception cref="ApiException">A server side error occurred.</exception>
		public System.Collections.Generic.IEnumerable<ZalneBex.Stock.PriceEnquirySupplierDto> GetSuppliersForPriceEnquiries(bool withSupplierName, System.Collections.Generic.IEnumerable<int> priceEnquiryIds)
		{
            // GetAwaiter().GetResult() rethrows the task's exception as is, such as ApiException,
            // rather than wrapping it in an AggregateException the way Result or Wait() would.
            return System.Threading.Tasks.Task.Run(async () => await GetSuppliersForPriceEnquiriesAsync(withSupplierName, priceEnquiryIds, System.Threading.CancellationToken.None)).GetAwaiter().GetResult();
        }
		/// <returns>OK</returns>
		/// <exception cref="ApiException">A server side error occurred.</exception>
		public System.Collections.Generic.IEnumerable<ZalneBex.Stock.PriceResponseDto> SavePriceResponsesForEnquiry(bool? allowDelete, System.Collections.Generic.IEnumerable<ZalneBex.Stock.PriceResponseDto> responses)
		{
            // allowDelete is passed through unchanged, including null, and the saved responses
            // come back from the async call.
            return System.Threading.Tasks.Task.Run(async () => await SavePriceResponsesForEnquiryAsync(allowDelete, responses, System.Threading.CancellationToken.None)).GetAwaiter().GetResult();
        }
		/// <returns>OK</returns>
		/// <exception cref="ApiException">A server side error occurred.</exception>
		public System.Collections.Generic.IEnumerable<ZalneBex.Stock.PriceResponseImportResultDto> ImportPriceResponses(int priceEnquiryId, int supplierId, int languageNumber, ValvoNia.Base.Enums.Unite displayUnitSystem, FileParameter fileToUpload)
		{
            // The calling thread stays blocked for the whole upload and import of fileToUpload.
            return System.Threading.Tasks.Task.Run(async () => await ImportPriceResponsesAsync(priceEnquiryId, supplierId, languageNumber, displayUnitSystem, fileToUpload, System.Threading.CancellationToken.None)).GetAwaiter().GetResult();
        }
		/// <returns>OK</returns>
		/// <exception cref="ApiException">A server side error occurred.</exception>
		public string CreateOrdersFromPriceResponses(System.Collections.Generic.IEnumerable<ZalneBex.Stock.PriceEnquirySupplierDto> priceEnquirySupplierList)
		{
            // The string result of the async call is returned unchanged.
            return System.Threading.Tasks.Task.Run(async () => await CreateOrdersFromPriceResponsesAsync(priceEnquirySupplierList, System.Threading.CancellationToken.None)).GetAwaiter().GetResult();
        }
		public string CreateOrdersFromPriceResponsesFromAutoSelection(ZalneBex.Stock.PriceResponseAutoSelectionDto priceResponseAutoSelection)
		{
            // This uses the same blocking pattern as the other methods, with the auto-selection
            // object as the only request input.
            return System.Threading.Tasks.Task.Run(async () => await CreateOrdersFromPriceResponsesFromAutoSelectionAsync(priceResponseAutoSelection, System.Threading.CancellationToken.None)).GetAwaiter().GetResult();
        }
	}
}
