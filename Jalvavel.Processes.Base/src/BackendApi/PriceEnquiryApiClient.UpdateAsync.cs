/*
 * Sends price enquiry updates to a backend HTTP API and turns each reply into a typed result or an
 * ApiException. Each method builds a query string from its scalar arguments, serializes its list
 * argument to JSON as the request body, and sends the request through the shared _httpClient. The
 * status code chooses the branch: one status returns the deserialized list, two others read a
 * typed error body and always throw, and any other status throws with the raw body text. Both
 * methods rely on ConvertToString, ReadObjectResponseAsync and _settings from elsewhere in the
 * class.
 */
namespace Jalvavel.Processes.Base.BackendApi
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using ZalneBex.Exceptions;
    using ZalneBex.Stock;
    
    
    public partial class PriceEnquiryApiClient : BackendApiClientBase
    {
        
        /// <summary>Update PriceEnquiry</summary>
        /// <returns>Success</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        public async System.Threading.Tasks.Task<IEnumerable<PriceEnquiryDetailDto>> UpdateAsync(bool deleteNotInList, IEnumerable<int> priceEnquiryToEmptyIdList, IEnumerable<PriceEnquiryDetailSaveDto> details, System.Threading.CancellationToken cancellationToken)
        {
            // The client is shared with the rest of the class, and disposeClient stays false in
            // this method, so the outer finally never disposes it.
            var client = _httpClient;
            var disposeClient = false;
            try
            {
                using (var request = new System.Net.Http.HttpRequestMessage())
                {
                    var urlBuilder = new System.Text.StringBuilder();
                    urlBuilder.Append(global::aju.lbq(5183));
                    // ConvertToString with the invariant culture keeps the bool's text the same on
                    // every machine locale.
                    urlBuilder.Append(Uri.EscapeDataString(global::aju.lbq(5200)) + global::aju.lbq(5184)).Append(Uri.EscapeDataString(ConvertToString(deleteNotInList, System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(5246));
                    // A null id list adds nothing. Otherwise every id becomes its own repeated
                    // key/value pair, so ids 3 and 7 give two pairs with the same key and two
                    // separators.
                    if (priceEnquiryToEmptyIdList != null)
                    {
                        foreach (var item_ in priceEnquiryToEmptyIdList) 
                            urlBuilder.Append(Uri.EscapeDataString(global::aju.lbq(5244))).Append(global::aju.lbq(5184)).Append(Uri.EscapeDataString(ConvertToString(item_, System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(5246));
                    }

                    // Removes the last character of the URL, which is the end of the separator
                    // appended after the final parameter. The deleteNotInList parameter is always
                    // appended, so at least one separator is always present here.
                    urlBuilder.Length--;

                    // The details are serialized with the class's shared serializer settings.
                    // Newtonsoft writes a null list as the JSON text null instead of throwing.
                    var content_ = new System.Net.Http.StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(details, _settings.Value));
                    content_.Headers.ContentType = System.Net.Http.Headers.MediaTypeHeaderValue.Parse(global::aju.lbq(5218));
                    
                    request.Content = content_;
                    // Both methods use the same lbq(5265) verb.
                    request.Method = new System.Net.Http.HttpMethod(global::aju.lbq(5265));
                    request.Headers.Accept.Add(System.Net.Http.Headers.MediaTypeWithQualityHeaderValue.Parse(global::aju.lbq(5218)));
                    
                    var url_ = urlBuilder.ToString();
                    // RelativeOrAbsolute lets a relative URL be resolved against the HttpClient's
                    // BaseAddress.
                    request.RequestUri = new System.Uri(url_, System.UriKind.RelativeOrAbsolute);

                    // ResponseHeadersRead returns once the headers arrive. The body is read later
                    // by ReadObjectResponseAsync or ReadAsStringAsync, so the response must stay
                    // undisposed until the finally block runs.
                    var response_ = await client.SendAsync(request, System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false);
                    var disposeResponse_ = true;
                    try
                    {
                        // Response headers and content headers are merged into one dictionary that
                        // is passed to every ApiException. A content header with the same key
                        // replaces the response header's value.
                        var headers_ = System.Linq.Enumerable.ToDictionary(response_.Headers, h_ => h_.Key, h_ => h_.Value);
                        if (response_.Content != null && response_.Content.Headers != null)
                        {
                            foreach (var item_ in response_.Content.Headers)
                                headers_[item_.Key] = item_.Value;
                        }
                        
                        var status_ = (int)response_.StatusCode;
                        if (status_ == 200) 
                        {
                            // Even on the success status, a body that deserializes to null is
                            // treated as an error and throws instead of returning null.
                            var objectResponse_ = await ReadObjectResponseAsync<IEnumerable<PriceEnquiryDetailDto>>(response_, headers_, cancellationToken).ConfigureAwait(false);
                            if (objectResponse_.Object == null)
                            {
                                throw new ApiException(global::aju.lbq(6322), status_, objectResponse_.Text, headers_, null);
                            }
                            return objectResponse_.Object;
                        }
                        else
                        if (status_ == 404) 
                        {
                            // For this status the body is read as a string. A null result throws
                            // the plain ApiException, and otherwise ApiException<string> carries
                            // the text.
                            var objectResponse_ = await ReadObjectResponseAsync<string>(response_, headers_, cancellationToken).ConfigureAwait(false);
                            if (objectResponse_.Object == null)
                            {
                                throw new ApiException(global::aju.lbq(6322), status_, objectResponse_.Text, headers_, null);
                            }
                            throw new ApiException<string>(global::aju.lbq(6344), status_, objectResponse_.Text, headers_, objectResponse_.Object, null);
                        }
                        else
                        if (status_ == 500) 
                        {
                            // For this status the body is read as an ErrorResponse, and
                            // ApiException<ErrorResponse> exposes it to callers as the typed error
                            // result.
                            var objectResponse_ = await ReadObjectResponseAsync<ErrorResponse>(response_, headers_, cancellationToken).ConfigureAwait(false);
                            if (objectResponse_.Object == null)
                            {
                                throw new ApiException(global::aju.lbq(6322), status_, objectResponse_.Text, headers_, null);
                            }
                            throw new ApiException<ErrorResponse>(global::aju.lbq(6344), status_, objectResponse_.Text, headers_, objectResponse_.Object, null);
                        }
                        else
                        {
                            // Any other status reads the raw body, or null if there is no content.
                            // The message is built as lbq(6378), then the status number, then
                            // lbq(6962).
                            var responseData_ = response_.Content == null ? null : await response_.Content.ReadAsStringAsync().ConfigureAwait(false);
                            throw new ApiException(global::aju.lbq(6378) + status_ + global::aju.lbq(6962), status_, responseData_, headers_, null);
                        }
                    }
                    finally
                    {
                        // disposeResponse_ is set to true and never changed, so the response is
                        // disposed on every path, including after a successful return.
                        if (disposeResponse_)
                            response_.Dispose();
                    }
                }
            }
            finally
            {
                if (disposeClient)
                    client.Dispose();
            }
        }

        /// <summary>Update PriceEnquiry by patch</summary>
        /// <returns>Success</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        public async System.Threading.Tasks.Task<IEnumerable<PriceResponseDto>> UpdatePatchAsync(bool? allowDelete, IEnumerable<PriceResponseDto> responses, System.Threading.CancellationToken cancellationToken)
        {
            // The client is shared and never disposed here, the same as in UpdateAsync.
            var client = _httpClient;
            var disposeClient = false;
            try
            {
                using (var request = new System.Net.Http.HttpRequestMessage())
                {
                    var urlBuilder = new System.Text.StringBuilder();
                    urlBuilder.Append(global::aju.lbq(6998));
                    // A null allowDelete leaves the parameter out entirely. Unlike UpdateAsync, no
                    // query parameter is always present here.
                    if (allowDelete != null)
                    {
                        urlBuilder.Append(global::aju.lbq(5256)).Append(global::aju.lbq(5184)).Append(Uri.EscapeDataString(ConvertToString(allowDelete, System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(5246));
                    }
                    // If allowDelete was appended, this removes the last character of its trailing
                    // separator. If allowDelete is null, it removes the last character of the
                    // lbq(6998) base text.
                    urlBuilder.Length--;

                    // The response list is sent as the JSON body, serialized with the same
                    // settings used for reading replies.
                    var content_ = new System.Net.Http.StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(responses, _settings.Value));
                    content_.Headers.ContentType = System.Net.Http.Headers.MediaTypeHeaderValue.Parse(global::aju.lbq(5218));
                    
                    request.Content = content_;
                    request.Method = new System.Net.Http.HttpMethod(global::aju.lbq(5265));
                    request.Headers.Accept.Add(System.Net.Http.Headers.MediaTypeWithQualityHeaderValue.Parse(global::aju.lbq(5218)));
                    
                    var url_ = urlBuilder.ToString();
                    request.RequestUri = new System.Uri(url_, System.UriKind.RelativeOrAbsolute);

                    var response_ = await client.SendAsync(request, System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false);
                    var disposeResponse_ = true;
                    try
                    {
                        var headers_ = System.Linq.Enumerable.ToDictionary(response_.Headers, h_ => h_.Key, h_ => h_.Value);
                        if (response_.Content != null && response_.Content.Headers != null)
                        {
                            foreach (var item_ in response_.Content.Headers)
                                headers_[item_.Key] = item_.Value;
                        }
                        
                        // The status code is turned into its decimal text and compared with lbq
                        // strings, not with integers. The integer value is read again from
                        // StatusCode wherever an exception needs it.
                        var status_ = ((int)response_.StatusCode).ToString();
                        if (status_ == global::aju.lbq(5185)) 
                        {
                            // A matching status returns the deserialized list, and a null
                            // deserialization result throws instead.
                            var objectResponse_ = await ReadObjectResponseAsync<IEnumerable<PriceResponseDto>>(response_, headers_, cancellationToken).ConfigureAwait(false);
                            if (objectResponse_.Object == null)
                            {
                                throw new ApiException(global::aju.lbq(6322), (int)response_.StatusCode, objectResponse_.Text, headers_, null);
                            }
                            return objectResponse_.Object;
                        }
                        else
                        if (status_ == global::aju.lbq(5291)) 
                        {
                            // A string error body is read. A null body throws the plain
                            // ApiException, and otherwise ApiException<string> carries the text.
                            var objectResponse_ = await ReadObjectResponseAsync<string>(response_, headers_, cancellationToken).ConfigureAwait(false);
                            if (objectResponse_.Object == null)
                            {
                                throw new ApiException(global::aju.lbq(6322), (int)response_.StatusCode, objectResponse_.Text, headers_, null);
                            }
                            throw new ApiException<string>(global::aju.lbq(6344), (int)response_.StatusCode, objectResponse_.Text, headers_, objectResponse_.Object, null);
                        }
                        else
                        if (status_ == global::aju.lbq(5292)) 
                        {
                            // An ErrorResponse body is read and attached to the thrown
                            // ApiException<ErrorResponse>.
                            var objectResponse_ = await ReadObjectResponseAsync<ErrorResponse>(response_, headers_, cancellationToken).ConfigureAwait(false);
                            if (objectResponse_.Object == null)
                            {
                                throw new ApiException(global::aju.lbq(6322), (int)response_.StatusCode, objectResponse_.Text, headers_, null);
                            }
                            throw new ApiException<ErrorResponse>(global::aju.lbq(6344), (int)response_.StatusCode, objectResponse_.Text, headers_, objectResponse_.Object, null);
                        }
                        else
                        {
                            // Any status that matches none of the three strings falls through to
                            // here. The raw body is read and the exception message embeds the
                            // numeric status.
                            var responseData_ = response_.Content == null ? null : await response_.Content.ReadAsStringAsync().ConfigureAwait(false);
                            throw new ApiException(global::aju.lbq(6378) + (int)response_.StatusCode + global::aju.lbq(6962), (int)response_.StatusCode, responseData_, headers_, null);
                        }
                    }
                    finally
                    {
                        // The response is disposed after every branch, because the returned list
                        // has already been fully deserialized from the body.
                        if (disposeResponse_)
                            response_.Dispose();
                    }
                }
            }
            finally
            {
                if (disposeClient)
                    client.Dispose();
            }
        }
    }
}
