using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using ValvoNia.Base.Enums;
using ZalneBex;
using ZalneBex.Base;
using ZalneBex.Enums.Stock;
using ZalneBex.Programme;
using ZalneBex.Rights;
using ZalneBex.Ship;
using ZalneBex.Stock;
using ZalneBex.Stock.ItemPropertyHistory;
using ZalneBex.Stock.Trace;
using Jalvavel.Processes.Api.BackendApi;

namespace Jalvavel.Processes.Base.BackendApi
{
    internal partial class BackendApiCallerStockMgr : BackendApiCaller
    {
        #region PriceEnquiries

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
        /// Get suppliers for price enquiries
        /// </summary>
        /// <param name="priceEnquiryIds"></param>
        /// <param name="withSupplierName"></param>
        /// <returns></returns>
        public List<IPriceEnquirySupplierDto> GetSuppliersForPriceEnquiries(HashSet<int> priceEnquiryIds, bool withSupplierName)
        {
            return Get(httpClient =>
            {
                try
                {
                    var api = new PriceEnquiryApiClient(httpClient);
                    var result = api.GetSuppliersForPriceEnquiries(withSupplierName, priceEnquiryIds);

                    // As with the single-enquiry lookup, every exception becomes a null return,
                    // and a null response also yields null rather than an empty list.
                    return result?.ToList<IPriceEnquirySupplierDto>();
                }
                catch
                {
                    return null;
                }
            });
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
                return api.ImportPriceResponses(priceEnquiryId,
                    supplierId,
                    importData,
                    languageNumber,
                    displayUnitSystem);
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
                return api.AutoSelectPriceResponses(priceResponseAutoSelection);
            });
        }
        #endregion

        #region StockTraceability

        /// <summary>
        /// Retourne la liste des Produits Stock terminés à partir d'une liste d'articles de stock de type métallique
        /// </summary>
        /// <param name="stockToTermRequest"></param>
        /// <param name="language"></param>
        /// <returns></returns>
        public List<IStockToTermDto> GetStockToTerm(IStockToTermRequestDto stockToTermRequest, Langue language = Langue.AutoGenerated1)
        {
            return Get(httpClient =>
            {
                var api = new StockTraceabilityApiClient(httpClient);
                // The language enum is sent as its integer value, so the backend depends on the
                // enum's numeric values staying stable.
                return api.GetStockToTerm(stockToTermRequest, (int)language);
            });
        }

        #endregion

        #region BackendApi

        /// <summary>
        /// Unlike the Get-based calls, this logs in and builds the HTTP client itself. It returns
        /// null without calling the backend when LogIn() fails, and the client is disposed once the
        /// call returns or throws.
        /// </summary>
        public IEntryPointCallerResultDataDto ExecWebApiCall(EntryPointCallerResultDataDto callParam)
        {
            IEntryPointCallerResultDataDto result = null;

            if (LogIn())
            {
                using (var httpClient = GetHttpClient())
                {
                    var api = new EntryPointCallerApiClient(httpClient);
                    result = api.ExecWebApiCall(callParam);
                }
            }

            return result;
        }

        #endregion

        #region PriceEnquiry

        /// <summary>
        /// Update price enquiry status
        /// </summary>
        /// <param name="priceEnquiryStatus"></param>
        /// <param name="priceEnquiryIds"></param>
        /// <returns></returns>
        public List<IPriceEnquiryDto> UpdatePriceEnquiryStatus(PriceEnquiryStatusValue priceEnquiryStatus, HashSet<int> priceEnquiryIds)
        {
            return Get(httpClient =>
            {
                try
                {
                    var api = new PriceEnquiryApiClient(httpClient);
                    var result = api.UpdatePriceEnquiryStatus(priceEnquiryStatus, priceEnquiryIds);

                    return result?.ToList<IPriceEnquiryDto>();
                }
                catch (ApiException e)
                {
                    // The exception is rethrown as-is. Other exception types are not caught here
                    // and propagate unchanged.
                    throw e;
                }
            });
        }

        /// <summary>
        /// Duplicate priceEnquiry
        /// </summary>
        /// <param name="id"></param>
        /// <param name="newNumber"></param>
        /// <param name="supplierIds"></param>
        /// <returns></returns>
        public PriceEnquiryDto DuplicatePriceEnquiry(int id, string newNumber, HashSet<int> supplierIds)
        {
            return Get(httpClient =>
            {
                var api = new PriceEnquiryApiClient(httpClient);
                // supplierIds picks the suppliers to carry over; the duplicate is created and
                // numbered with newNumber on the backend side.
                var result = api.DuplicatePriceEnquiry(id, newNumber, supplierIds);
                return result;
            });
        }

        /// <summary>
        /// Import PriceEnquiry details from purchase request
        /// </summary>
        /// <param name="priceEnquiryId"></param>
        /// <param name="employeeId"></param>
        /// <param name="purchaseRequestDetailIds"></param>
        /// <returns></returns>
        public Model.Stock.ImportPriceEnquiryDetailsResponse ImportPriceEnquiryDetailsFromPurchaseRequestDetails(int priceEnquiryId,
                int? employeeId,
                HashSet<int> purchaseRequestDetailIds)
        {
            return Get(httpClient =>
            {
                var api = new PriceEnquiryApiClient(httpClient);
                // employeeId may be null and is forwarded unchanged. As a HashSet, the detail ids
                // are unique before they are sent.
                var result = api.ImportPriceEnquiryDetailsFromPurchaseRequestDetails(priceEnquiryId, employeeId, purchaseRequestDetailIds);
                return result;
            });
        }

        #endregion

    }
}
