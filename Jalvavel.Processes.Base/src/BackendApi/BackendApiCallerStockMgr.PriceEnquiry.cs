#nullable enable
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Linq;
using ValvoNia.Base.Enums;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.BackendApi;

namespace Jalvavel.Processes.Base.BackendApi
{
    // The price enquiry suppliers call and the price enquiry export of the stock caller, moved here from its pieces .GetSuppliersForPriceEnquiries and
    // .GetPriceEnquiries (out: most of their calls go to clients in no part) because 053's copy-price-enquiry and price-enquiry export
    // dialogs (Stock/FormStockCopyPriceEnquiryDialogManager, FormStockPriceEnquiryExportManager) make them; the orders from
    // price responses, moved unchanged from .GetSuppliersForPriceEnquiries for 053's order creation dialog (FormStockPriceResponseOrderCreationManager);
    // the price response saving, import and automatic selection, moved from .GetSuppliersForPriceEnquiries for 053's price response screen
    // (FormStockPriceResponseManager): the import's client call joined to the client's argument order, the selection passed as the
    // client's PriceResponseAutoSelectionDto (as .ImportPriceResponseFile passes both).
    internal partial class BackendApiCallerStockMgr
    {
        /// <summary>
        /// Create orders from price responses
        /// </summary>
        /// <param name="priceEnquirySupplierList"></param>
        /// <returns></returns>
        public string CreateOrdersFromPriceResponses(List<IPriceEnquirySupplierDto> priceEnquirySupplierList)
        {
            return Get(httpClient =>
            {
                var api = new PriceEnquiryApiClient(httpClient);
                // The "as" cast turns any element that is not a PriceEnquirySupplierDto into a
                // null entry, which is still sent in the list. A null input list is passed on as
                // null instead of throwing.
                return api.CreateOrdersFromPriceResponses(priceEnquirySupplierList?.Select(sup => sup as PriceEnquirySupplierDto).ToList());
            });
        }

        /// <summary>
        /// Get all suppliers for price enquiry
        /// </summary>
        /// <returns></returns>
        public List<IPriceEnquirySupplierDto> GetAllSuppliersForPriceEnquiry(int companyId, int priceEnquiryId)
        {
            return Get(httpClient =>
            {
                try
                {
                    var api = new PriceEnquiryApiClient(httpClient);
                    var result = api.GetAllSuppliersForPriceEnquiry(companyId, priceEnquiryId);

                    // Any exception from the call is swallowed and turned into null, so callers
                    // cannot tell a failed request from a missing result and must check for null.
                    return result?.ToList<IPriceEnquirySupplierDto>();
                }
                catch
                {
                    return null;
                }
            });
        }

        /// <summary>
        /// Returns null when LogIn fails or the service gives no file response. The returned stream
        /// becomes the caller's to read and dispose.
        /// </summary>
        public Stream? ExportPriceEnquiryFile(int priceEnquiryId, int languageNumber)
        {
            Stream? result = null;

            if (LogIn())
            {
                using (HttpClient httpClient = GetHttpClient())
                {
                    PriceEnquiryApiClient priceEnquiryApiClient = new(httpClient);
                    FileResponse? fileResponse = priceEnquiryApiClient.ExportPriceEnquiryData(priceEnquiryId, languageNumber);
                    // The stream is taken out before the HttpClient is disposed at the end of the
                    // using block.
                    result = fileResponse == null ? null : fileResponse.Stream;
                }
            }

            return result;
        }

        /// <summary>
        /// Save price responses for enquiry
        /// </summary>
        /// <param name="responses"></param>
        /// <returns></returns>
        public List<IPriceResponseDto> SavePriceResponsesForEnquiry(List<IPriceResponseDto> responses)
        {
            return Get(httpClient =>
            {
                var api = new PriceEnquiryApiClient(httpClient);

                // Unlike the other conversions here, responses is not null-checked, so a null list
                // throws before any request is made. Non-PriceResponseDto elements become null
                // entries through the "as" cast. The leading true is always sent as the first
                // argument.
                var result = api.SavePriceResponsesForEnquiry(true, responses.Select(prr => prr as PriceResponseDto).ToList());
                return result?.ToList<IPriceResponseDto>();
            });
        }

        /// <summary>
        /// Import price responses
        /// </summary>
        /// <param name="priceEnquiryId"></param>
        /// <param name="supplierId"></param>
        /// <param name="importData"></param>
        /// <returns></returns>
        public List<IPriceResponseImportResultDto> ImportPriceResponses(int priceEnquiryId,
            int supplierId,
            IFileParameter importData,
            int languageNumber,
            Unite displayUnitSystem)
        {
            return Get(httpClient =>
            {
                var api = new PriceEnquiryApiClient(httpClient);
                // The uploaded file, language number and display unit system are forwarded
                // unchanged; any parsing and unit conversion happen in the backend.
                // The client takes the file last, as a FileParameter (as .ImportPriceResponseFile passes it).
                return api.ImportPriceResponses(priceEnquiryId,
                    supplierId,
                    languageNumber,
                    displayUnitSystem,
                    importData as FileParameter)?.ToList<IPriceResponseImportResultDto>();
            });
        }

        /// <summary>
        /// Select best price response for every price enquiry detail
        /// </summary>
        /// <param name="priceResponseAutoSelection"></param>
        /// <returns></returns>
        public string AutoSelectPriceResponses(IPriceResponseAutoSelectionDto priceResponseAutoSelection)
        {
            return Get(httpClient =>
            {
                var api = new PriceEnquiryApiClient(httpClient);
                // The selection of the best response per enquiry detail is done by the backend.
                // The returned string comes straight from the API client.
                return api.AutoSelectPriceResponses(priceResponseAutoSelection as PriceResponseAutoSelectionDto);
            });
        }

        // The status change and the copy of the price enquiries list (053's FormStockPriceEnquiriesManager), moved
        // unchanged from .GetPriceEnquiries (the caller's argument order).
        public List<IPriceEnquiryDto> UpdatePriceEnquiryStatus(HashSet<int> priceEnquiryIds, ZalneBex.Enums.Stock.PriceEnquiryStatusValue priceEnquiryStatus)
        {
            return Get(httpClient =>
            {
                PriceEnquiryApiClient priceEnquiryApiClient = new(httpClient);

                return priceEnquiryApiClient.UpdatePriceEnquiryStatus(priceEnquiryIds, priceEnquiryStatus).ToList();
            });
        }

        /// <summary>
        /// The new number and the supplier id set are forwarded unchanged to the duplicate call.
        /// </summary>
        public IPriceEnquiryDto DuplicatePriceEnquiry(int id, string newNumber, HashSet<int> supplierIds)
        {
            return Get(httpClient =>
            {
                PriceEnquiryApiClient priceEnquiryApiClient = new(httpClient);

                return priceEnquiryApiClient.DuplicatePriceEnquiry(id, newNumber, supplierIds);
            });
        }
    }
}
