/*
 * Calls two backend price enquiry lookup endpoints over HTTP GET and returns the deserialized list
 * of PriceEnquiryDto. Each method first builds a relative query string from whichever optional
 * arguments are non-null, then sends it through the shared _httpClient and maps the status code to
 * a result or an ApiException. Both rely on the class's ConvertToString helper for formatting
 * values and its ReadObjectResponseAsync helper for reading bodies. The response is disposed when
 * each call ends, but the client is left open for reuse.
 */
namespace Jalvavel.Processes.Base.BackendApi
{
    public partial class PriceEnquiryApiClient : BackendApiClientBase
    {
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        public async global::System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<global::ZalneBex.Stock.PriceEnquiryDto>> GetDataForLookupTableAsync(int? companyId, int? contractId, int? projectId, ZalneBex.Enums.Stock.PriceEnquiryStatusFilter? priceEnquiryStatusFilter, ZalneBex.Enums.Stock.PriceEnquiryProductionChangeFilter? priceEnquiryProductionChangeFilter, ZalneBex.Enums.Stock.PriceEnquiryExpandMode? priceEnquiryExpandMode, ZalneBex.Enums.Stock.PriceEnquiryDetailExpandMode? priceEnquiryDetailExpandMode, ZalneBex.Enums.Stock.PriceResponseExpandMode? priceResponseExpandMode, System.Threading.CancellationToken cancellationToken)
        {
            // The path has no leading slash and no host, so HttpClient resolves it against its
            // BaseAddress when the request is sent.
            var urlBuilder_ = new global::System.Text.StringBuilder();
            urlBuilder_.Append("PriceEnquiry/lookup?");
            // A null argument is left out of the query entirely rather than sent empty. Every pair
            // that is added ends with "&"; for example companyId 5 and projectId 7 give
            // "PriceEnquiry/lookup?companyId=5&projectId=7&".
            if (companyId != null)
            {
                // Names and values pass through Uri.EscapeDataString, so reserved characters
                // cannot break the query. The invariant culture keeps number formatting the same
                // whatever the machine's locale.
                urlBuilder_.Append(global::System.Uri.EscapeDataString("companyId") + "=").Append(global::System.Uri.EscapeDataString(ConvertToString(companyId, global::System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            if (contractId != null)
            {
                urlBuilder_.Append(global::System.Uri.EscapeDataString("contractId") + "=").Append(global::System.Uri.EscapeDataString(ConvertToString(contractId, global::System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            if (projectId != null)
            {
                urlBuilder_.Append(global::System.Uri.EscapeDataString("projectId") + "=").Append(global::System.Uri.EscapeDataString(ConvertToString(projectId, global::System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            // The enum filters are turned into text by ConvertToString, so the wire form of each
            // enum value is decided by that helper and not here.
            if (priceEnquiryStatusFilter != null)
            {
                urlBuilder_.Append(global::System.Uri.EscapeDataString("priceEnquiryStatusFilter") + "=").Append(global::System.Uri.EscapeDataString(ConvertToString(priceEnquiryStatusFilter, global::System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            if (priceEnquiryProductionChangeFilter != null)
            {
                urlBuilder_.Append(global::System.Uri.EscapeDataString("priceEnquiryProductionChangeFilter") + "=").Append(global::System.Uri.EscapeDataString(ConvertToString(priceEnquiryProductionChangeFilter, global::System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            if (priceEnquiryExpandMode != null)
            {
                urlBuilder_.Append(global::System.Uri.EscapeDataString("priceEnquiryExpandMode") + "=").Append(global::System.Uri.EscapeDataString(ConvertToString(priceEnquiryExpandMode, global::System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            if (priceEnquiryDetailExpandMode != null)
            {
                urlBuilder_.Append(global::System.Uri.EscapeDataString("priceEnquiryDetailExpandMode") + "=").Append(global::System.Uri.EscapeDataString(ConvertToString(priceEnquiryDetailExpandMode, global::System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            if (priceResponseExpandMode != null)
            {
                urlBuilder_.Append(global::System.Uri.EscapeDataString("priceResponseExpandMode") + "=").Append(global::System.Uri.EscapeDataString(ConvertToString(priceResponseExpandMode, global::System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            // Drops the last character, which is the trailing "&" when any pair was added. When
            // every argument is null it drops the "?" instead, leaving just "PriceEnquiry/lookup".
            urlBuilder_.Length--;

            // disposeClient_ stays false, so the finally block below never disposes the shared
            // client and later calls can still use it.
            var client_ = _httpClient;
            var disposeClient_ = false;
            try
            {
                using (var request_ = new global::System.Net.Http.HttpRequestMessage())
                {
                    request_.Method = new global::System.Net.Http.HttpMethod("GET");
                    request_.Headers.Accept.Add(global::System.Net.Http.Headers.MediaTypeWithQualityHeaderValue.Parse("application/json"));

                    var url_ = urlBuilder_.ToString();
                    // RelativeOrAbsolute accepts the relative path built above without throwing,
                    // which UriKind.Absolute would do.
                    request_.RequestUri = new global::System.Uri(url_, global::System.UriKind.RelativeOrAbsolute);

                    // ResponseHeadersRead makes this return once the headers arrive, so the body
                    // is read later from the open response. That is why disposal is deferred to
                    // the finally block after the status switch.
                    var response_ = await client_.SendAsync(request_, global::System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false);
                    // The flag is never cleared, so the response is disposed on every path,
                    // including each throw below.
                    var disposeResponse_ = true;
                    try
                    {
                        // Response headers and content headers are merged into one dictionary that
                        // is attached to any ApiException. If a content header has the same key,
                        // it overwrites the response header.
                        var headers_ = global::System.Linq.Enumerable.ToDictionary(response_.Headers, h_ => h_.Key, h_ => h_.Value);
                        if (response_.Content != null && response_.Content.Headers != null)
                        {
                            foreach (var item_ in response_.Content.Headers)
                                headers_[item_.Key] = item_.Value;
                        }

                        // Only 200 produces a return value; 404 and every other code, including
                        // other 2xx codes such as 204, end in an exception.
                        var status_ = (int)response_.StatusCode;
                        switch (status_)
                        {
                            case 200:
                                // An empty JSON array is returned as an empty sequence. A body
                                // that deserializes to null is rejected, so a successful call
                                // never hands null to the caller.
                                var objectResponse_ = await ReadObjectResponseAsync<System.Collections.Generic.IEnumerable<global::ZalneBex.Stock.PriceEnquiryDto>>(response_, headers_, cancellationToken).ConfigureAwait(false);
                                if (objectResponse_.Object == null)
                                {
                                    throw new ApiException("Response was null which was not expected.", status_, objectResponse_.Text, headers_, null);
                                }
                                return objectResponse_.Object;
                            case 404:
                                // For 404 the body is read as a string and carried in
                                // ApiException<string>. If that string comes back null, a plain
                                // ApiException is thrown instead, so a 404 always throws.
                                var objectResponse2_ = await ReadObjectResponseAsync<string>(response_, headers_, cancellationToken).ConfigureAwait(false);
                                if (objectResponse2_.Object == null)
                                {
                                    throw new ApiException("Response was null which was not expected.", status_, objectResponse2_.Text, headers_, null);
                                }
                                throw new ApiException<string>("Not found", status_, objectResponse2_.Text, headers_, objectResponse2_.Object, null);
                            default:
                                // For unexpected codes the raw body is read as text without
                                // deserializing, or left null when there is no content, so the
                                // caller can inspect what the server sent.
                                var responseData_ = response_.Content == null ? null : await response_.Content.ReadAsStringAsync().ConfigureAwait(false);
                                throw new ApiException("The HTTP status code of the response was not expected (" + status_ + ").", status_, responseData_, headers_, null);
                        }
                    }
                    finally
                    {
                        if (disposeResponse_)
                            response_.Dispose();
                    }
                }
            }
            finally
            {
                if (disposeClient_)
                    client_.Dispose();
            }
        }

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        public async global::System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<global::ZalneBex.Stock.PriceEnquiryDto>> GetDataForLookupTableByIncludedIdsAsync(ZalneBex.Enums.Stock.PriceEnquiryExpandMode? priceEnquiryExpandMode, ZalneBex.Enums.Stock.PriceEnquiryDetailExpandMode? priceEnquiryDetailExpandMode, ZalneBex.Enums.Stock.PriceResponseExpandMode? priceResponseExpandMode, System.Collections.Generic.IEnumerable<int> priceEnquiryIds, System.Threading.CancellationToken cancellationToken)
        {
            // Sends the same request, handles headers and maps status codes exactly as the method
            // above; only the path and the query parameters differ.
            var urlBuilder_ = new global::System.Text.StringBuilder();
            urlBuilder_.Append("PriceEnquiry/lookupByIncludedIds?");
            if (priceEnquiryExpandMode != null)
            {
                urlBuilder_.Append(global::System.Uri.EscapeDataString("priceEnquiryExpandMode") + "=").Append(global::System.Uri.EscapeDataString(ConvertToString(priceEnquiryExpandMode, global::System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            if (priceEnquiryDetailExpandMode != null)
            {
                urlBuilder_.Append(global::System.Uri.EscapeDataString("priceEnquiryDetailExpandMode") + "=").Append(global::System.Uri.EscapeDataString(ConvertToString(priceEnquiryDetailExpandMode, global::System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            if (priceResponseExpandMode != null)
            {
                urlBuilder_.Append(global::System.Uri.EscapeDataString("priceResponseExpandMode") + "=").Append(global::System.Uri.EscapeDataString(ConvertToString(priceResponseExpandMode, global::System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            // Each id becomes its own repeated key, so ids 3 and 8 give
            // "priceEnquiryIds=3&priceEnquiryIds=8&". A null or empty collection adds nothing, and
            // the sequence is enumerated exactly once, here.
            if (priceEnquiryIds != null) 
            {
                foreach (var item_ in priceEnquiryIds) { urlBuilder_.Append(global::System.Uri.EscapeDataString("priceEnquiryIds") + "=").Append(global::System.Uri.EscapeDataString(ConvertToString(item_, global::System.Globalization.CultureInfo.InvariantCulture))).Append("&"); }
            }
            // With every argument null or empty, this strips the "?", so the request goes to plain
            // "PriceEnquiry/lookupByIncludedIds".
            urlBuilder_.Length--;

            var client_ = _httpClient;
            var disposeClient_ = false;
            try
            {
                using (var request_ = new global::System.Net.Http.HttpRequestMessage())
                {
                    request_.Method = new global::System.Net.Http.HttpMethod("GET");
                    request_.Headers.Accept.Add(global::System.Net.Http.Headers.MediaTypeWithQualityHeaderValue.Parse("application/json"));

                    var url_ = urlBuilder_.ToString();
                    request_.RequestUri = new global::System.Uri(url_, global::System.UriKind.RelativeOrAbsolute);

                    // As above, only the headers are awaited here, so the body stays unread until
                    // the status switch.
                    var response_ = await client_.SendAsync(request_, global::System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false);
                    var disposeResponse_ = true;
                    try
                    {
                        // The merged headers, with content headers taking precedence, are what
                        // every ApiException thrown below carries.
                        var headers_ = global::System.Linq.Enumerable.ToDictionary(response_.Headers, h_ => h_.Key, h_ => h_.Value);
                        if (response_.Content != null && response_.Content.Headers != null)
                        {
                            foreach (var item_ in response_.Content.Headers)
                                headers_[item_.Key] = item_.Value;
                        }

                        var status_ = (int)response_.StatusCode;
                        switch (status_)
                        {
                            case 200:
                                // As in the first method, a null deserialized body becomes an
                                // ApiException, while an empty array is returned as it is.
                                var objectResponse_ = await ReadObjectResponseAsync<System.Collections.Generic.IEnumerable<global::ZalneBex.Stock.PriceEnquiryDto>>(response_, headers_, cancellationToken).ConfigureAwait(false);
                                if (objectResponse_.Object == null)
                                {
                                    throw new ApiException("Response was null which was not expected.", status_, objectResponse_.Text, headers_, null);
                                }
                                return objectResponse_.Object;
                            case 404:
                                // A 404 always throws: ApiException<string> when the body text is
                                // present, a plain ApiException when it deserializes to null.
                                var objectResponse2_ = await ReadObjectResponseAsync<string>(response_, headers_, cancellationToken).ConfigureAwait(false);
                                if (objectResponse2_.Object == null)
                                {
                                    throw new ApiException("Response was null which was not expected.", status_, objectResponse2_.Text, headers_, null);
                                }
                                throw new ApiException<string>("Not found", status_, objectResponse2_.Text, headers_, objectResponse2_.Object, null);
                            default:
                                // Unexpected status codes expose the raw body text, or null when
                                // there is no content, in the thrown exception.
                                var responseData_ = response_.Content == null ? null : await response_.Content.ReadAsStringAsync().ConfigureAwait(false);
                                throw new ApiException("The HTTP status code of the response was not expected (" + status_ + ").", status_, responseData_, headers_, null);
                        }
                    }
                    finally
                    {
                        if (disposeResponse_)
                            response_.Dispose();
                    }
                }
            }
            finally
            {
                // disposeClient_ is always false here as well, so the shared client survives the
                // call.
                if (disposeClient_)
                    client_.Dispose();
            }
        }
    }
}
