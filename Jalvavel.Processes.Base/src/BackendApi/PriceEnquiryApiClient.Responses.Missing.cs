using System.Collections.Generic;
using ZalneBex.Stock;

namespace Jalvavel.Processes.Base.BackendApi
{
    // The NSwag-generated price response requests that piece .GetSuppliersForPriceEnquiries's synchronous forms run did not come with the commit:
    // written on the back-end's routes (177's PriceEnquiryController, api/sp/backend/stock/priceenquiries/suppliers,
    // priceresponses/save, priceresponses/import and priceresponses/createorder; priceresponses/autoselect).
    public partial class PriceEnquiryApiClient
    {
        public virtual System.Threading.Tasks.Task<IEnumerable<PriceEnquirySupplierDto>> GetSuppliersForPriceEnquiriesAsync(bool withSupplierName, IEnumerable<int> priceEnquiryIds, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<IEnumerable<PriceEnquirySupplierDto>>(_httpClient, "PATCH", Query("api/sp/backend/stock/priceenquiries/suppliers", Value("withSupplierName", withSupplierName)), priceEnquiryIds, cancellationToken);
        }

        public virtual System.Threading.Tasks.Task<IEnumerable<PriceResponseDto>> SavePriceResponsesForEnquiryAsync(bool? allowDelete, IEnumerable<PriceResponseDto> responses, System.Threading.CancellationToken cancellationToken)
        {
            // A null allowDelete drops out of the query, so the route's default (true) applies.
            return SendAsync<IEnumerable<PriceResponseDto>>(_httpClient, "POST", Query("api/sp/backend/stock/priceresponses/save", Value("allowDelete", allowDelete)), responses, cancellationToken);
        }

        public virtual async System.Threading.Tasks.Task<IEnumerable<PriceResponseImportResultDto>> ImportPriceResponsesAsync(int priceEnquiryId, int supplierId, int languageNumber, ValvoNia.Base.Enums.Unite displayUnitSystem, FileParameter fileToUpload, System.Threading.CancellationToken cancellationToken)
        {
            // The route reads the file from the request's multipart content (177's GetFileFromRequestContent).
            var url = Query("api/sp/backend/stock/priceresponses/import", Value("priceEnquiryId", priceEnquiryId), Value("supplierId", supplierId), Value("languageNumber", languageNumber), Value("displayUnitSystem", displayUnitSystem));
            using (var request = new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Post, new System.Uri(url, System.UriKind.RelativeOrAbsolute)))
            {
                var content = new System.Net.Http.MultipartFormDataContent();
                if (fileToUpload != null)
                    content.Add(new System.Net.Http.StreamContent(fileToUpload.Data), "file", fileToUpload.FileName ?? "file");
                request.Content = content;
                request.Headers.Accept.Add(System.Net.Http.Headers.MediaTypeWithQualityHeaderValue.Parse("application/json"));
                using (var response = await _httpClient.SendAsync(request, System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false))
                {
                    var status = (int)response.StatusCode;
                    if (status == 204)
                        return null;
                    var text = response.Content == null ? null : await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    if (status != 200)
                        throw new ApiException("The HTTP status code of the response was not expected (" + status + ").", status, text, null, null);
                    return Newtonsoft.Json.JsonConvert.DeserializeObject<IEnumerable<PriceResponseImportResultDto>>(text);
                }
            }
        }

        public virtual System.Threading.Tasks.Task<string> CreateOrdersFromPriceResponsesAsync(IEnumerable<PriceEnquirySupplierDto> priceEnquirySupplierList, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<string>(_httpClient, "POST", "api/sp/backend/stock/priceresponses/createorder", priceEnquirySupplierList, cancellationToken);
        }

        // The automatic selection of the best responses (177's priceresponses/autoselect: the selection in the body, the
        // route's fixed answer text back), and its synchronous form, as piece .GetSuppliersForPriceEnquiries gives the others.
        public virtual System.Threading.Tasks.Task<string> AutoSelectPriceResponsesAsync(PriceResponseAutoSelectionDto priceResponseAutoSelection, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<string>(_httpClient, "POST", "api/sp/backend/stock/priceresponses/autoselect", priceResponseAutoSelection, cancellationToken);
        }

        public string AutoSelectPriceResponses(PriceResponseAutoSelectionDto priceResponseAutoSelection)
        {
            return System.Threading.Tasks.Task.Run(async () => await AutoSelectPriceResponsesAsync(priceResponseAutoSelection, System.Threading.CancellationToken.None)).GetAwaiter().GetResult();
        }

        // No route of 177 creates orders from an automatic price response selection (its priceresponses/autoselect only
        // marks the selected responses), and nothing shows what this request sends.
        public virtual System.Threading.Tasks.Task<string> CreateOrdersFromPriceResponsesFromAutoSelectionAsync(PriceResponseAutoSelectionDto priceResponseAutoSelection, System.Threading.CancellationToken cancellationToken)
        {
            throw new System.NotSupportedException("No back-end route creates orders from an automatic price response selection.");
        }
    }
}
