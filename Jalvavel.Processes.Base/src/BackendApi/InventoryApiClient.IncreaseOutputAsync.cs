/*
 * Two overloads of IncreaseOutputAsync each send one HTTP request to the backend through the
 * shared _httpClient and turn the reply into a result or an ApiException. One sends a
 * TrackingBarcodeArgsDto and returns the InventoryDto from the reply; the other sends a sequence
 * of inventory ids and returns an int. Both build the URL, serialize the body as JSON with the
 * settings in _settings, send, merge response and content headers into one dictionary, then branch
 * on the status code. Status 200 yields the parsed body, 409 and 500 throw a typed ApiException
 * holding the parsed error body, and any other status throws a plain ApiException with the raw
 * text.
 */
using System.Linq;

#pragma warning disable 108 // Disable "CS0108 '{derivedDto}.ToJson()' hides inherited member '{dtoBase}.ToJson()'. Use the new keyword if hiding was intended."
#pragma warning disable 114 // Disable "CS0114 '{derivedDto}.RaisePropertyChanged(String)' hides inherited member 'dtoBase.RaisePropertyChanged(String)'. To make the current member override that implementation, add the override keyword. Otherwise add the new keyword."
#pragma warning disable 472 // Disable "CS0472 The result of the expression is always 'false' since a value of type 'Int32' is never equal to 'null' of type 'Int32?'
#pragma warning disable 1573 // Disable "CS1573: Parameter '...' has no matching param tag in the XML comment for ...
#pragma warning disable 1591 // Disable "CS1591 Missing XML comment for publicly visible type or member 'Type_or_Member'"

namespace Jalvavel.Processes.Base.BackendApi
{
    using System = global::System;
    public partial class InventoryApiClient : BackendApiClientBase
    {
        /// <param name="trackingBarcodeArgs">Parameter for IncreaseOutput.</param>
        /// <param name="cancellationToken">A token for cancelling the call.</param>
        public async System.Threading.Tasks.Task<ZalneBex.Stock.InventoryDto> IncreaseOutputAsync(ZalneBex.Stock.TrackingBarcodeArgsDto trackingBarcodeArgs, System.Threading.CancellationToken cancellationToken)
        {
            // The URL is a single fixed value with no query or path parameters, so the builder
            // only ever holds the one appended string.
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(global::aju.lbq(4110));
            // The client is the instance shared by this class; because disposeClient_ starts false
            // and is never set true, the outer finally never disposes it and later calls can reuse
            // it.
            var client_ = _httpClient;
            var disposeClient_ = false;
            try
            {
                // The request is created before the inner try so that its finally can dispose it
                // on every exit path, including a throw during serialization or sending.
                var request_ = new System.Net.Http.HttpRequestMessage();
                try
                {
                    // The whole DTO is serialized to a string up front, so a serialization failure
                    // throws before anything is sent.
                    var content_ = new System.Net.Http.StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(trackingBarcodeArgs, _settings.Value));
                    content_.Headers.ContentType = System.Net.Http.Headers.MediaTypeHeaderValue.Parse(global::aju.lbq(4130));
                    // Both overloads post to the same URL, but each builds its HTTP method from
                    // its own value, so the two methods can differ here.
                    request_.Method = new System.Net.Http.HttpMethod(global::aju.lbq(4177));
                    var url_ = urlBuilder_.ToString();
                    // RelativeOrAbsolute accepts a relative URL; HttpClient then resolves it
                    // against its BaseAddress when sending.
                    request_.RequestUri = new System.Uri(url_, System.UriKind.RelativeOrAbsolute);
                    request_.Content = content_;
                    request_.Headers.Accept.Add(System.Net.Http.Headers.MediaTypeWithQualityHeaderValue.Parse(global::aju.lbq(4130)));
                    // ResponseHeadersRead makes SendAsync return once the headers arrive, so the
                    // body is still unread and is consumed later inside the status switch.
                    var sent_ = await client_.SendAsync(request_, System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false);
                    var response_ = sent_;
                    // The flag is always true here, so the finally below disposes the response
                    // after every branch, whether it returns or throws.
                    var disposeResponse_ = true;
                    try
                    {
                        // Response headers are copied first; content headers such as Content-Type
                        // are then written over any entry with the same key, so headers_ holds one
                        // value list per name.
                        var headers_ = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.IEnumerable<string>>(response_.Headers.ToDictionary(h_ => h_.Key, h_ => h_.Value));
                        if (response_.Content != null && response_.Content.Headers != null)
                            foreach (var item in response_.Content.Headers)
                                headers_[item.Key] = item.Value;
                        // Casting to int lets the switch match on numeric codes and lets unknown
                        // codes reach the default branch instead of failing.
                        var status_ = (int)response_.StatusCode;
                        switch (status_)
                        {
                            case 200:
                                // A 200 reply whose body deserializes to null is treated as an
                                // error, not returned, so callers of this overload get either a
                                // non-null InventoryDto or an exception.
                                var okResponse_ = await ReadObjectResponseAsync<ZalneBex.Stock.InventoryDto>(response_, headers_, cancellationToken).ConfigureAwait(false);
                                if (okResponse_.Object == null)
                                    throw new ApiException(global::aju.lbq(4172), status_, okResponse_.Text, headers_, null);
                                return okResponse_.Object;
                            case 409:
                                // For 409 the body is read as an ErrorResponse; if that parse
                                // gives null, the plain ApiException with the raw text is thrown
                                // instead of the typed one.
                                var conflictResponse_ = await ReadObjectResponseAsync<ZalneBex.Exceptions.ErrorResponse>(response_, headers_, cancellationToken).ConfigureAwait(false);
                                if (conflictResponse_.Object == null)
                                    throw new ApiException(global::aju.lbq(4172), status_, conflictResponse_.Text, headers_, null);
                                // The typed exception carries both the raw text and the parsed
                                // ErrorResponse, so callers can catch ApiException<ErrorResponse>
                                // to inspect the server's error details.
                                throw new ApiException<ZalneBex.Exceptions.ErrorResponse>(global::aju.lbq(4275), status_, conflictResponse_.Text, headers_, conflictResponse_.Object, null);
                            // Status 500 is handled exactly like 409: parse an ErrorResponse, and
                            // throw typed if it parsed, otherwise plain.
                            case 500:
                                var errorResponse_ = await ReadObjectResponseAsync<ZalneBex.Exceptions.ErrorResponse>(response_, headers_, cancellationToken).ConfigureAwait(false);
                                if (errorResponse_.Object == null)
                                    throw new ApiException(global::aju.lbq(4172), status_, errorResponse_.Text, headers_, null);
                                throw new ApiException<ZalneBex.Exceptions.ErrorResponse>(global::aju.lbq(4275), status_, errorResponse_.Text, headers_, errorResponse_.Object, null);
                            default:
                                // For unlisted statuses the body is read as plain text, with null
                                // when there is no content, so the exception keeps whatever the
                                // server sent without attempting deserialization.
                                var responseData_ = response_.Content == null ? null : await response_.Content.ReadAsStringAsync().ConfigureAwait(false);
                                // The message is built by placing the numeric status between two
                                // fixed text parts, and the status is also passed separately for
                                // callers.
                                throw new ApiException(global::aju.lbq(4880) + status_ + global::aju.lbq(4935), status_, responseData_, headers_, null);
                        }
                    }
                    finally
                    {
                        // Disposing here releases the connection only after the body has been read
                        // in the switch; disposing earlier would break the reads above.
                        if (disposeResponse_)
                            response_.Dispose();
                    }
                }
                finally
                {
                    // request_ is assigned before this try and never cleared, so the null check
                    // only guards the disposal call.
                    if (request_ != null)
#pragma warning disable CA2000 // Dispose objects before losing scope
                        ((System.IDisposable)request_).Dispose();
#pragma warning restore CA2000 // Dispose objects before losing scope
                }
            }
            finally
            {
                // Never taken, as disposeClient_ stays false; the shared client outlives this
                // call.
                if (disposeClient_)
                    client_.Dispose();
            }
        }

        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>Success</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        public async System.Threading.Tasks.Task<int> IncreaseOutputAsync(System.Collections.Generic.IEnumerable<int> inventoryIds, System.Threading.CancellationToken cancellationToken)
        {
            // Same fixed URL as the other overload.
            var url_ = new System.Text.StringBuilder();
            url_.Append(global::aju.lbq(4110));
            var client_ = _httpClient;
            var disposeClient_ = false;
            try
            {
                var request_ = new System.Net.Http.HttpRequestMessage();
                try
                {
                    // The id sequence is serialized as one JSON value, so every id goes in a
                    // single request; an empty sequence still sends a request.
                    var content_ = new System.Net.Http.StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(inventoryIds, _settings.Value));
                    content_.Headers.ContentType = System.Net.Http.Headers.MediaTypeHeaderValue.Parse(global::aju.lbq(4130));
                    // This overload uses its own method value, built the same way as in the other
                    // overload.
                    request_.Method = new System.Net.Http.HttpMethod(global::aju.lbq(4164));
                    var url = url_.ToString();
                    request_.RequestUri = new System.Uri(url, System.UriKind.RelativeOrAbsolute);
                    request_.Content = content_;
                    request_.Headers.Accept.Add(System.Net.Http.Headers.MediaTypeWithQualityHeaderValue.Parse(global::aju.lbq(4130)));
                    // As in the other overload, only the headers have been read when this returns;
                    // the body is read per status below.
                    var response_ = await client_.SendAsync(request_, System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false);
                    try
                    {
                        // Content headers overwrite response headers of the same name, just as in
                        // the other overload.
                        var headers_ = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.IEnumerable<string>>(response_.Headers.ToDictionary(_ => _.Key, _ => _.Value));
                        if (response_.Content != null && response_.Content.Headers != null)
                        {
                            foreach (var item_ in response_.Content.Headers)
                                headers_[item_.Key] = item_.Value;
                        }

                        var status_ = (int)response_.StatusCode;
                        switch (status_)
                        {
                            case 200:
                                {
                                    // On 200 the body is read as an int, which is returned as the
                                    // count or value the server reports.
                                    var objectResponse_ = await ReadObjectResponseAsync<int>(response_, headers_, cancellationToken).ConfigureAwait(false);
                                    if (objectResponse_.Object == null)
                                    {
                                        throw new ApiException(global::aju.lbq(4172), status_, objectResponse_.Text, headers_, null);
                                    }

                                    return objectResponse_.Object;
                                }
                            case 409:
                                {
                                    // Unlike the other overload, a 409 body here is read as a
                                    // string rather than an ErrorResponse, so callers must catch
                                    // ApiException<string> for this status.
                                    var objectResponse_ = await ReadObjectResponseAsync<string>(response_, headers_, cancellationToken).ConfigureAwait(false);
                                    if (objectResponse_.Object == null)
                                    {
                                        throw new ApiException(global::aju.lbq(4172), status_, objectResponse_.Text, headers_, null);
                                    }

                                    throw new ApiException<string>(global::aju.lbq(4275), status_, objectResponse_.Text, headers_, objectResponse_.Object, null);
                                }
                            case 500:
                                {
                                    // Status 500 still parses an ErrorResponse, so this overload
                                    // throws different typed exceptions for 409 and 500.
                                    var objectResponse_ = await ReadObjectResponseAsync<ZalneBex.Exceptions.ErrorResponse>(response_, headers_, cancellationToken).ConfigureAwait(false);
                                    if (objectResponse_.Object == null)
                                    {
                                        throw new ApiException(global::aju.lbq(4172), status_, objectResponse_.Text, headers_, null);
                                    }

                                    throw new ApiException<ZalneBex.Exceptions.ErrorResponse>(global::aju.lbq(4275), status_, objectResponse_.Text, headers_, objectResponse_.Object, null);
                                }
                            default:
                                {
                                    // Unlisted statuses read the raw body, or null with no
                                    // content, and throw the plain ApiException with the status in
                                    // the message.
                                    var responseData_ = response_.Content == null ? null : await response_.Content.ReadAsStringAsync().ConfigureAwait(false);
                                    throw new ApiException(global::aju.lbq(4880) + status_ + global::aju.lbq(4935), status_, responseData_, headers_, null);
                                }
                        }
                    }
                    finally
                    {
                        // Runs after every branch, so the response and its connection are released
                        // whether the switch returned or threw.
                        if (response_ != null)
                            response_.Dispose();
                    }
                }
                finally
                {
                    // Disposes the request and its StringContent on every path.
                    if (request_ != null)
                        request_.Dispose();
                }
            }
            finally
            {
                // Never taken, as disposeClient_ stays false, so the shared client is left for
                // reuse.
                if (disposeClient_)
                    client_?.Dispose();
            }
        }
    }
}
