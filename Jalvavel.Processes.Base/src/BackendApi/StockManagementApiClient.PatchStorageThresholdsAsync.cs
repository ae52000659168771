/*
 * Sends a set of storage thresholds for one stock article of one company and returns the
 * thresholds the server answers with. The company id, article id and delete flag are appended to
 * the URL as name/value pairs, and the thresholds are serialized with Newtonsoft.Json into the
 * request body. Headers from the response and its content are merged into one dictionary, so that
 * every outcome can carry them. A 200 reply yields the deserialized list. A 409 or 500 reply
 * becomes a typed exception holding the server's error body, and any other status becomes a plain
 * exception holding the raw text.
 */
namespace Jalvavel.Processes.Base.BackendApi
{
    public partial class StockManagementApiClient : BackendApiClientBase
    {
        public async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.StorageThresholdSaveDto>> PatchStorageThresholdsAsync(int companyId, int stockArticleId, System.Collections.Generic.IEnumerable<ZalneBex.Stock.StorageThresholdSaveDto> storageThresholds, bool deleteNotInList, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(global::aju.lbq(29008));
            // Each value is converted with the invariant culture, escaped, and then followed by a
            // separator. For example, companyId 1234 always becomes 1234, whatever the current
            // culture's number format is.
            urlBuilder_.Append(System.Uri.EscapeDataString(global::aju.lbq(29018)) + global::aju.lbq(29022)).Append(System.Uri.EscapeDataString(ConvertToString(companyId, System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(29020));
            urlBuilder_.Append(System.Uri.EscapeDataString(global::aju.lbq(29027)) + global::aju.lbq(29022)).Append(System.Uri.EscapeDataString(ConvertToString(stockArticleId, System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(29020));
            urlBuilder_.Append(System.Uri.EscapeDataString(global::aju.lbq(28974)) + global::aju.lbq(29022)).Append(System.Uri.EscapeDataString(ConvertToString(deleteNotInList, System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(29020));
            // Removes the separator appended after the last value. This relies on at least one
            // pair having been appended, which is always true here.
            urlBuilder_.Length--;

            // This uses the shared field, and disposeClient_ stays false, so the finally block at
            // the end never disposes the client and it outlives this call.
            var client_ = _httpClient;
            var disposeClient_ = false;
            try
            {
                using (var request_ = new System.Net.Http.HttpRequestMessage())
                {
                    // A null collection is still serialized, and the resulting text is sent as the
                    // body.
                    var content_ = new System.Net.Http.StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(storageThresholds, _settings.Value));
                    content_.Headers.ContentType = System.Net.Http.Headers.MediaTypeHeaderValue.Parse(global::aju.lbq(29076));
                    request_.Content = content_;
                    request_.Method = new System.Net.Http.HttpMethod(global::aju.lbq(29059));
                    request_.Headers.Accept.Add(System.Net.Http.Headers.MediaTypeWithQualityHeaderValue.Parse(global::aju.lbq(29076)));

                    var url_ = urlBuilder_.ToString();
                    // RelativeOrAbsolute lets a relative URL resolve against the client's base
                    // address.
                    request_.RequestUri = new System.Uri(url_, System.UriKind.RelativeOrAbsolute);

                    // With ResponseHeadersRead the call returns once the headers arrive, and the
                    // body is read later. The response must therefore stay undisposed until the
                    // reading ends.
                    var response_ = await client_.SendAsync(request_, System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false);
                    var disposeResponse_ = true;
                    try
                    {
                        // Content headers overwrite response headers with the same key, because
                        // indexer assignment replaces existing entries.
                        var headers_ = System.Linq.Enumerable.ToDictionary(response_.Headers, h_ => h_.Key, h_ => h_.Value);
                        if (response_.Content != null && response_.Content.Headers != null)
                        {
                            foreach (var item_ in response_.Content.Headers)
                                headers_[item_.Key] = item_.Value;
                        }

                        var status_ = (int)response_.StatusCode;
                        var statusCode_ = response_.StatusCode;
                        if (statusCode_ == System.Net.HttpStatusCode.OK)
                        {
                            var objectResponse_ = await ReadObjectResponseAsync<System.Collections.Generic.IEnumerable<ZalneBex.Stock.StorageThresholdSaveDto>>(response_, headers_, cancellationToken).ConfigureAwait(false);
                            // A 200 body that deserializes to null is raised as an error instead
                            // of being returned.
                            if (objectResponse_.Object == null)
                            {
                                throw new ApiException(global::aju.lbq(29118), status_, objectResponse_.Text, headers_, null);
                            }
                            return objectResponse_.Object;
                        }
                        else
                        if (statusCode_ == System.Net.HttpStatusCode.Conflict)
                        {
                            // The 409 and 500 branches behave the same way. An error body that
                            // deserializes to null becomes a plain exception, and any other error
                            // body is attached to the typed exception.
                            var objectResponse_ = await ReadObjectResponseAsync<ZalneBex.Exceptions.ErrorResponse>(response_, headers_, cancellationToken).ConfigureAwait(false);
                            if (objectResponse_.Object == null)
                            {
                                throw new ApiException(global::aju.lbq(29118), status_, objectResponse_.Text, headers_, null);
                            }
                            throw new ApiException<ZalneBex.Exceptions.ErrorResponse>(global::aju.lbq(29140), status_, objectResponse_.Text, headers_, objectResponse_.Object, null);
                        }
                        else
                        if (statusCode_ == System.Net.HttpStatusCode.InternalServerError)
                        {
                            var objectResponse_ = await ReadObjectResponseAsync<ZalneBex.Exceptions.ErrorResponse>(response_, headers_, cancellationToken).ConfigureAwait(false);
                            if (objectResponse_.Object == null)
                            {
                                throw new ApiException(global::aju.lbq(29118), status_, objectResponse_.Text, headers_, null);
                            }
                            throw new ApiException<ZalneBex.Exceptions.ErrorResponse>(global::aju.lbq(29140), status_, objectResponse_.Text, headers_, objectResponse_.Object, null);
                        }
                        else
                        {
                            // The whole body is read as text so it can travel in the exception. A
                            // response with no content gives null data.
                            var responseData_ = response_.Content == null ? null : await response_.Content.ReadAsStringAsync().ConfigureAwait(false);
                            // The message embeds the numeric status, for example 404.
                            throw new ApiException(string.Concat(global::aju.lbq(29174), status_.ToString(), global::aju.lbq(28734)), status_, responseData_, headers_, null);
                        }
                    }
                    finally
                    {
                        // disposeResponse_ is never set to false, so the response is always
                        // disposed, including when an exception is thrown.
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
