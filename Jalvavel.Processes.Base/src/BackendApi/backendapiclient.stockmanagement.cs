/*
 * Sends a stock-to-term details request to the backend API over the shared HttpClient and maps the
 * HTTP response to a result or an exception. It builds the relative URL, optionally with a
 * language query parameter, and serializes the request DTO as the body. It then dispatches on the
 * status code: a successful response yields the deserialized result, and every other status ends
 * in an ApiException carrying the status, raw text and headers.
 */
namespace Jalvavel.Processes.Base.BackendApi
{
    using System = global::System;

    public partial class StockManagementApiClient : Jalvavel.Processes.Base.BackendApi.BackendApiClientBase
    {
        public async global::System.Threading.Tasks.Task<global::ZalneBex.Stock.StockToTermDetailsResultDto> StockToTermDetailsAsync(global::ZalneBex.Stock.StockToTermDetailsRequestDto stockToTermDetailsRequest, int? langNumber, global::System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new global::System.Text.StringBuilder();
            // BuildBaseUrl: determine base URL
            var client_ = _httpClient;
            {
                urlBuilder_.Append(global::StringTable.Get(20453));
                // The language parameter is appended only when a value is given, so a null
                // langNumber leaves just the base path.
                if (langNumber != null)
                {
                    // The parameter name and value are each URI-escaped separately, and the value
                    // is formatted with the invariant culture, so a number such as 3 is always
                    // written as "3".
                    urlBuilder_.Append(global::System.Uri.EscapeDataString(global::StringTable.Get(20001)) + global::StringTable.Get(20054)).Append(global::System.Uri.EscapeDataString(ConvertToString(langNumber, global::System.Globalization.CultureInfo.InvariantCulture))).Append(global::StringTable.Get(20052));
                }

                // This drops the final character of the builder in every case, including when no
                // language parameter was appended.
                urlBuilder_.Length--;
            }

            // PrepareRequest: Prepare request and make the request.
            using (var request_ = new global::System.Net.Http.HttpRequestMessage())
            {
                {
                    // The body uses the client's shared Newtonsoft serializer settings, and the
                    // same media type string is used for both Content-Type and Accept.
                    global::System.Net.Http.StringContent content_ = new global::System.Net.Http.StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(stockToTermDetailsRequest, _settings.Value));
                    content_.Headers.ContentType = global::System.Net.Http.Headers.MediaTypeHeaderValue.Parse(global::StringTable.Get(21047));
                    request_.Content = content_;
                    request_.Method = new global::System.Net.Http.HttpMethod(global::StringTable.Get(20079));
                    request_.Headers.Accept.Add(global::System.Net.Http.Headers.MediaTypeWithQualityHeaderValue.Parse(global::StringTable.Get(21047)));
                }

                // BuildUrl: Build the url.
                var url_ = urlBuilder_.ToString();
                // A relative URL here is resolved by HttpClient against its BaseAddress.
                request_.RequestUri = new global::System.Uri(url_, global::System.UriKind.RelativeOrAbsolute);
                // Send the request.
                var response_ = await client_.SendAsync(request_, global::System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false);
                // With ResponseHeadersRead the body is still unread when SendAsync returns, so the
                // response has to be disposed in the finally block on every exit, including thrown
                // exceptions.
                bool disposeResponse_ = true;
                try
                {
                    // Response headers and content headers are merged into one dictionary, and a
                    // content header overwrites a response header with the same key.
                    var headers_ = global::System.Linq.Enumerable.ToDictionary(response_.Headers, h_ => h_.Key, h_ => h_.Value);
                    if (response_.Content != null && response_.Content.Headers != null)
                    {
                        foreach (var item_ in response_.Content.Headers)
                            headers_[item_.Key] = item_.Value;
                    }

                    // ProcessResponse: Process the response.
                    var status_ = (int)response_.StatusCode;
                    switch (response_.StatusCode)
                    {
                        case global::System.Net.HttpStatusCode.OK:
                        {
                            // A 200 response whose body deserializes to null is treated as an
                            // error rather than returned as null.
                            var result_ = await ReadObjectResponseAsync<ZalneBex.Stock.StockToTermDetailsResultDto>(response_, headers_, cancellationToken).ConfigureAwait(false);
                            if (result_.Object == null) {
                                throw new ApiException(global::StringTable.Get(21058), status_, result_.Text, headers_, null);
                            }

                            return result_.Object;
                        }

                        case global::System.Net.HttpStatusCode.NotFound:
                        {
                            // A 404 body is read as a plain string and returned to the caller
                            // inside a typed ApiException instead of a result.
                            var result_2 = await ReadObjectResponseAsync<string>(response_, headers_, cancellationToken).ConfigureAwait(false);
                            if (result_2.Object == null) {
                                throw new ApiException(global::StringTable.Get(21058), status_, result_2.Text, headers_, null);
                            }

                            throw new ApiException<string>(global::StringTable.Get(21127), status_, result_2.Text, headers_, result_2.Object, null);
                        }

                        case global::System.Net.HttpStatusCode.InternalServerError:
                        {
                            // A 500 body is parsed as an ErrorResponse so callers can catch
                            // ApiException<ErrorResponse> and inspect the server's error details.
                            var result_3 = await ReadObjectResponseAsync<global::ZalneBex.Exceptions.ErrorResponse>(response_, headers_, cancellationToken).ConfigureAwait(false);
                            if (result_3.Object == null) {
                                throw new ApiException(global::StringTable.Get(21058), status_, result_3.Text, headers_, null);
                            }

                            throw new ApiException<ZalneBex.Exceptions.ErrorResponse>(global::StringTable.Get(21127), status_, result_3.Text, headers_, result_3.Object, null);
                        }

                        default: break;
                    }

                    // Any status without its own case, for example 403, lands here, and its raw
                    // body text is kept in the exception along with the numeric code in the
                    // message.
                    string responseText_ = (response_.Content == null) ? null : await response_.Content.ReadAsStringAsync().ConfigureAwait(false);
                    throw new ApiException(global::StringTable.Get(21155) + status_.ToString() + global::StringTable.Get(21761), status_, responseText_, headers_, null);
                }

                finally
                {
                    if (disposeResponse_)
                        response_.Dispose();
                }
            }
        }
    }
}
