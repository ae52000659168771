/*
 * Fetches an order-to-process production change record from a backend HTTP endpoint, optionally
 * filtered by two nullable ids. The method builds a query string from the ids and sends the
 * request through the shared client. It merges the response and content headers into one
 * dictionary, then branches on the status code. Status 200 yields the deserialized object, while
 * 404, 500 and every other code end in an ApiException carrying the status, body text and headers.
 */
namespace Jalvavel.Processes.Base.BackendApi
{
    public partial class PriceEnquiryApiClient : BackendApiClientBase
    {
        /// <summary>
        /// Returns only on status 200 with a non-null body; every other path throws.
        /// </summary>
        public virtual async System.Threading.Tasks.Task<ZalneBex.Stock.OrderToProcessProductionChangeDto> MaterialRollUpdateMaterialRollCoreGetOrderToProcessProductionChangeAsync(int? penId, int? pendId, System.Threading.CancellationToken cancellationToken)
        {
            System.Text.StringBuilder sb = null;
            string uri;
            sb = new System.Text.StringBuilder();
            // Each non-null id is appended after this first fragment as its escaped name, the
            // lbq(5012) text, its escaped value and the lbq(5010) text, so a null id is simply
            // left out of the string.
            sb.Append(global::aju.lbq(4304));
            if (penId != null)
                sb.Append(System.Uri.EscapeDataString(global::aju.lbq(5018))).Append(global::aju.lbq(5012)).Append(System.Uri.EscapeDataString(ConvertToString(penId, System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(5010));
            if (pendId != null)
                sb.Append(System.Uri.EscapeDataString(global::aju.lbq(5008))).Append(global::aju.lbq(5012)).Append(System.Uri.EscapeDataString(ConvertToString(pendId, System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(5010));
            // Removes exactly one trailing character whatever was appended, so with both ids null
            // it cuts the last character of the first fragment.
            sb.Length--;
            System.Net.Http.HttpClient client_ = _httpClient;
            bool disposeClient_ = false;
            try
            {
                using (var request_ = new System.Net.Http.HttpRequestMessage())
                {
                    request_.Method = new System.Net.Http.HttpMethod(global::aju.lbq(5001));
                    request_.Headers.Accept.Add(System.Net.Http.Headers.MediaTypeWithQualityHeaderValue.Parse(global::aju.lbq(4997)));
                    uri = sb.ToString();
                    // RelativeOrAbsolute lets a relative string be resolved against the
                    // HttpClient's base address when the request is sent.
                    request_.RequestUri = new System.Uri(uri, System.UriKind.RelativeOrAbsolute);
                    // ResponseHeadersRead completes once the headers arrive and leaves the body
                    // unread, so the response must stay open until the body is consumed below; the
                    // finally block disposes it only after that.
                    var response_ = await client_.SendAsync(request_, System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false);
                    bool disposeResponse_ = true;
                    try
                    {
                        // Content headers are copied over the response headers, so a key present
                        // in both ends up with the content header's value.
                        var headers_ = System.Linq.Enumerable.ToDictionary(response_.Headers, h_ => h_.Key, h_ => h_.Value);
                        if (response_.Content is object && response_.Content.Headers is object)
                        {
                            foreach (var item_ in response_.Content.Headers)
                                headers_[item_.Key] = item_.Value;
                        }

                        var status_ = (int)response_.StatusCode;
                        if (status_ == 200)
                        {
                            var objectResponse_ = await ReadObjectResponseAsync<ZalneBex.Stock.OrderToProcessProductionChangeDto>(response_, headers_, cancellationToken).ConfigureAwait(false);
                            // A 200 whose body deserializes to null is thrown as an error rather
                            // than returned to the caller.
                            if (objectResponse_.Object is null)
                            {
                                throw new ApiException(global::aju.lbq(5044), status_, objectResponse_.Text, headers_, null);
                            }

                            return objectResponse_.Object;
                        }
                        else
                        {
                            if (status_ == 404)
                            {
                                // The 404 body is read as a string and becomes the typed payload
                                // of the thrown exception.
                                var objectResponse_ = await ReadObjectResponseAsync<string>(response_, headers_, cancellationToken).ConfigureAwait(false);
                                if (objectResponse_.Object is null)
                                {
                                    throw new ApiException(global::aju.lbq(5044), status_, objectResponse_.Text, headers_, null);
                                }

                                throw new ApiException<string>(global::aju.lbq(5066), status_, objectResponse_.Text, headers_, objectResponse_.Object, null);
                            }
                            else
                            {
                                if (status_ == 500)
                                {
                                    // A 500 body is parsed as ErrorResponse so callers can read
                                    // the server's error details from the exception's payload.
                                    var objectResponse_ = await ReadObjectResponseAsync<ZalneBex.Exceptions.ErrorResponse>(response_, headers_, cancellationToken).ConfigureAwait(false);
                                    if (objectResponse_.Object is null)
                                    {
                                        throw new ApiException(global::aju.lbq(5044), status_, objectResponse_.Text, headers_, null);
                                    }

                                    throw new ApiException<ZalneBex.Exceptions.ErrorResponse>(global::aju.lbq(5066), status_, objectResponse_.Text, headers_, objectResponse_.Object, null);
                                }
                                else
                                {
                                    string responseData_ = null;
                                    if (response_.Content is object)
                                    {
                                        // For any other status the raw body text is kept without
                                        // deserialization, or left null when the response has no
                                        // content.
                                        responseData_ = await response_.Content.ReadAsStringAsync().ConfigureAwait(false);
                                    }

                                    // The numeric status is placed in the exception message
                                    // between two fixed fragments.
                                    throw new ApiException(global::aju.lbq(5100) + status_.ToString() + global::aju.lbq(4694), status_, responseData_, headers_, null);
                                }
                            }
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
    }
}
