
/*
 * Two async calls read lists from a tracking backend: one fetches certificates filtered by
 * optional query values, the other fetches tracking entries for one order whose id sits in the URL
 * path. Each builds a URL in a StringBuilder, sends it through the shared _httpClient with a fixed
 * method and Accept header, then merges response and content headers into one dictionary. Status
 * 200 returns the deserialized list, while 404 and every other status throw an ApiException
 * carrying the status code, body text and headers. The request and response are disposed on every
 * exit path, including thrown exceptions.
 */
namespace Jalvavel.Processes.Base.BackendApi
{
    using System = global::System;
    public partial class TrackingApiClient : BackendApiClientBase
    {
        /// <summary>
        /// Every filter is optional; only non-null ones become name/value pairs in the query
        /// string, so passing all nulls sends just the base segment.
        /// </summary>
        public async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.CertificateDto>> GetCertificateListAsync(int? companyId, int? orderId, int? supplierId, int? certificateId, int? trackingId, int? stockArticleId, ZalneBex.Enums.Stock.CertificateExpandMode? certificateExpandMode, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            // The base segment goes first so that each filter pair below is appended after it in
            // parameter order.
            urlBuilder_.Append(global::aju.lbq(26854));
            // Names and values are both escaped with EscapeDataString, and values are formatted
            // with the invariant culture so the text sent does not change with the machine's
            // locale.
            if (companyId != null)
                urlBuilder_.Append(System.Uri.EscapeDataString(global::aju.lbq(27481))).Append(global::aju.lbq(27471)).Append(System.Uri.EscapeDataString(ConvertToString(companyId, System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(27469));
            if (orderId != null)
                urlBuilder_.Append(System.Uri.EscapeDataString(global::aju.lbq(27467))).Append(global::aju.lbq(27471)).Append(System.Uri.EscapeDataString(ConvertToString(orderId, System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(27469));
            if (supplierId != null)
                urlBuilder_.Append(System.Uri.EscapeDataString(global::aju.lbq(27502))).Append(global::aju.lbq(27471)).Append(System.Uri.EscapeDataString(ConvertToString(supplierId, System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(27469));
            if (certificateId != null)
                urlBuilder_.Append(System.Uri.EscapeDataString(global::aju.lbq(27550))).Append(global::aju.lbq(27471)).Append(System.Uri.EscapeDataString(ConvertToString(certificateId, System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(27469));
            if (trackingId != null)
                urlBuilder_.Append(System.Uri.EscapeDataString(global::aju.lbq(27583))).Append(global::aju.lbq(27471)).Append(System.Uri.EscapeDataString(ConvertToString(trackingId, System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(27469));
            if (stockArticleId != null)
                urlBuilder_.Append(System.Uri.EscapeDataString(global::aju.lbq(27572))).Append(global::aju.lbq(27471)).Append(System.Uri.EscapeDataString(ConvertToString(stockArticleId, System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(27469));
            if (certificateExpandMode != null)
                urlBuilder_.Append(System.Uri.EscapeDataString(global::aju.lbq(27557))).Append(global::aju.lbq(27471)).Append(System.Uri.EscapeDataString(ConvertToString(certificateExpandMode, System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(27469));
            // This drops the last character appended so far. Example: with companyId and orderId
            // set, two pairs are written, each ending in the same terminator, and only the final
            // terminator is removed. With every filter null, the removed character is the last one
            // of the base segment.
            urlBuilder_.Length--;

            var client_ = _httpClient;
            var disposeClient_ = false;
            try
            {
                using (var request_ = new System.Net.Http.HttpRequestMessage())
                {
                    request_.Method = new System.Net.Http.HttpMethod(global::aju.lbq(27599));
                    // The Accept header is parsed from a fixed media type string, so a malformed
                    // value would throw here before anything is sent.
                    request_.Headers.Accept.Add(System.Net.Http.Headers.MediaTypeWithQualityHeaderValue.Parse(global::aju.lbq(27138)));

                    var url_ = urlBuilder_.ToString();
                    // RelativeOrAbsolute lets a relative string through; HttpClient then resolves
                    // it against its BaseAddress when sending.
                    request_.RequestUri = new System.Uri(url_, System.UriKind.RelativeOrAbsolute);

                    // ResponseHeadersRead returns once headers arrive, leaving the body stream
                    // open until it is read below or the response is disposed.
                    var response_ = await client_.SendAsync(request_, System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false);
                    try
                    {
                        // Response headers are copied first, then content headers are layered on
                        // top, so one dictionary can go into any ApiException.
                        var headers_ = System.Linq.Enumerable.ToDictionary(response_.Headers, h_ => h_.Key, h_ => h_.Value);
                        if (response_.Content != null && response_.Content.Headers != null)
                        {
                            // On a duplicate key, the content header's value replaces the response
                            // header's value.
                            foreach (var item_ in response_.Content.Headers)
                                headers_[item_.Key] = item_.Value;
                        }

                        var status_ = (int)response_.StatusCode;
                        switch (status_)
                        {
                            case 200:
                                {
                                    var objectResponse_ = await ReadObjectResponseAsync<System.Collections.Generic.IEnumerable<ZalneBex.Stock.CertificateDto>>(response_, headers_, cancellationToken).ConfigureAwait(false);
                                    // A 200 whose body yields a null object is still treated as an
                                    // error, so callers never receive null from this method.
                                    if (objectResponse_.Object == null)
                                    {
                                        throw new ApiException(global::aju.lbq(27207), (int)response_.StatusCode, objectResponse_.Text, headers_, null);
                                    }
                                    return objectResponse_.Object;
                                }

                            // A 404 always ends in an exception. The body is read as a string so
                            // its text can travel with the exception.
                            case 404:
                                {
                                    var objectResponse_ = await ReadObjectResponseAsync<string>(response_, headers_, cancellationToken).ConfigureAwait(false);
                                    if (objectResponse_.Object == null)
                                    {
                                        throw new ApiException(global::aju.lbq(27207), (int)response_.StatusCode, objectResponse_.Text, headers_, null);
                                    }
                                    // The generic exception exposes the parsed string as a typed
                                    // payload alongside the raw text.
                                    throw new ApiException<string>(global::aju.lbq(27293), (int)response_.StatusCode, objectResponse_.Text, headers_, objectResponse_.Object, null);
                                }

                            default:
                                break;
                        }

                        // Any status other than 200 or 404 lands here; the raw body is read as
                        // text, or left null when the response has no content.
                        var responseData_ = response_.Content == null ? null : await response_.Content.ReadAsStringAsync().ConfigureAwait(false);
                        // The message places the numeric status code between two fixed strings,
                        // and the same code is passed separately for callers that branch on it.
                        throw new ApiException(global::aju.lbq(27327) + (int)response_.StatusCode + global::aju.lbq(27335), (int)response_.StatusCode, responseData_, headers_, null);
                    }
                    finally
                    {
                        // Disposing the response closes the still-open body stream from the
                        // headers-only send, whether the method returned or threw.
                        if (response_ != null)
                            response_.Dispose();
                    }
                }
            }
            finally
            {
                // The client is disposed only when the flag is set; here the flag stays false, so
                // the shared _httpClient outlives the call.
                if (disposeClient_)
                    client_.Dispose();
            }
        }

        public async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.TrackingDto>> GetOrderTrackingListAsync(int orderId, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            // The escaped order id starts the relative path and a fixed suffix follows; with no
            // query string, no trailing character needs trimming.
            urlBuilder_.Append(System.Uri.EscapeDataString(ConvertToString(orderId, System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(27310));

            var client_ = _httpClient;
            var disposeClient_ = false;
            try
            {
                using (var request_ = new System.Net.Http.HttpRequestMessage())
                {
                    request_.Method = new System.Net.Http.HttpMethod(global::aju.lbq(27599));
                    request_.Headers.Accept.Add(System.Net.Http.Headers.MediaTypeWithQualityHeaderValue.Parse(global::aju.lbq(27138)));

                    var url_ = urlBuilder_.ToString();
                    // The URL has no base prefix of its own, so the request depends on the
                    // client's BaseAddress to become absolute.
                    request_.RequestUri = new System.Uri(url_, System.UriKind.RelativeOrAbsolute);

                    var response_ = await client_.SendAsync(request_, System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false);
                    try
                    {
                        var headers_ = System.Linq.Enumerable.ToDictionary(response_.Headers, h_ => h_.Key, h_ => h_.Value);
                        if (response_.Content != null && response_.Content.Headers != null)
                        {
                            foreach (var item_ in response_.Content.Headers)
                                headers_[item_.Key] = item_.Value;
                        }

                        var status_ = (int)response_.StatusCode;
                        // The status mapping matches the certificate call: 200 returns the list,
                        // and every other status throws.
                        switch (status_)
                        {
                            case 200:
                                {
                                    var objectResponse_ = await ReadObjectResponseAsync<System.Collections.Generic.IEnumerable<ZalneBex.Stock.TrackingDto>>(response_, headers_, cancellationToken).ConfigureAwait(false);
                                    if (objectResponse_.Object == null)
                                    {
                                        // A null object from a 200 body throws rather than
                                        // returning an empty list.
                                        throw new ApiException(global::aju.lbq(27207), (int)response_.StatusCode, objectResponse_.Text, headers_, null);
                                    }
                                    return objectResponse_.Object;
                                }

                            case 404:
                                {
                                    var objectResponse_ = await ReadObjectResponseAsync<string>(response_, headers_, cancellationToken).ConfigureAwait(false);
                                    if (objectResponse_.Object == null)
                                    {
                                        throw new ApiException(global::aju.lbq(27207), (int)response_.StatusCode, objectResponse_.Text, headers_, null);
                                    }
                                    // A readable 404 body is thrown as the typed string payload;
                                    // an unreadable one was already thrown as a plain ApiException
                                    // above.
                                    throw new ApiException<string>(global::aju.lbq(27293), (int)response_.StatusCode, objectResponse_.Text, headers_, objectResponse_.Object, null);
                                }

                            default:
                                break;
                        }

                        var responseData_ = response_.Content == null ? null : await response_.Content.ReadAsStringAsync().ConfigureAwait(false);
                        // For unmapped statuses, the raw body text and merged headers are attached
                        // to the exception.
                        throw new ApiException(global::aju.lbq(27327) + (int)response_.StatusCode + global::aju.lbq(27335), (int)response_.StatusCode, responseData_, headers_, null);
                    }
                    finally
                    {
                        // The response is disposed here on every path, releasing the connection
                        // held open by the headers-only send.
                        if (response_ != null)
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
    }
}
