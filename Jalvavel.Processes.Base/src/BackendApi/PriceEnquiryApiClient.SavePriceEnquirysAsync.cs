/*
 * Two calls save price-enquiry data by sending a JSON body over the shared HTTP client and turning
 * the response status into a result or an exception. Each one serializes its payload with the
 * shared serializer settings, builds the request URI with an optional saveSuppliers query pair,
 * sends it, and merges the response and content headers into one dictionary that every exception
 * carries. One status returns the deserialized DTO, three other listed statuses throw a typed
 * ApiException with the parsed body, and any other status throws a plain ApiException with the raw
 * text. The first call saves a collection and compares the status as a number; the second saves
 * one enquiry with its items and compares it as a string.
 */
namespace Jalvavel.Processes.Base.BackendApi
{
	#pragma warning disable 108 // Suppress "member hides inherited member" because of the default clients constructor
	#pragma warning disable 1573 // Suppress "parameter has no matching param tag in the XML comment" for non-documented parameters
	#pragma warning disable 472  // Suppress "The result of '(expression) ?? throw' is of the non-nullable type"

	public partial class PriceEnquiryApiClient : BackendApiClientBase
	{
		/// <exception cref="ApiException">A server side error occurred.</exception>
		public async global::System.Threading.Tasks.Task<global::System.Collections.Generic.IEnumerable<global::ZalneBex.Stock.PriceEnquiryDto>> SavePriceEnquirysAsync(global::System.Nullable<bool> saveSuppliers, global::System.Collections.Generic.IEnumerable<global::ZalneBex.Stock.PriceEnquirySaveDto> priceEnquiries, global::System.Threading.CancellationToken cancellationToken)
		{
			// The client field is used as is and never disposed here, so it can serve many calls;
			// only the request and the response are disposed by this method.
			var client_ = _httpClient;
			try
			{
				using (var request_ = new global::System.Net.Http.HttpRequestMessage())
				{
					// priceEnquiries is not checked for null before sending; Newtonsoft writes a
					// null argument as the JSON literal null, so the server decides how to treat
					// it.
					var content_ = new global::System.Net.Http.StringContent(global::Newtonsoft.Json.JsonConvert.SerializeObject(priceEnquiries, _settings.Value));
					// The same media type string is used for the body's content type and for the
					// Accept header added below.
					content_.Headers.ContentType = global::System.Net.Http.Headers.MediaTypeHeaderValue.Parse(global::aju.lbq(13613));
					request_.Content = content_;
					request_.Method = new global::System.Net.Http.HttpMethod(global::aju.lbq(13660));
					request_.Headers.Accept.Add(global::System.Net.Http.Headers.MediaTypeWithQualityHeaderValue.Parse(global::aju.lbq(13613)));
					
					// The URI is built as text: a base fragment, then an optional query pair, then
					// one trailing character trimmed off.
					var url_ = new global::System.Text.StringBuilder();
					url_.Append(global::aju.lbq(13010));
                    // The query pair is appended only when saveSuppliers has a value. Both the key
                    // and the value go through EscapeDataString, and ConvertToString is given the
                    // invariant culture so the text of the bool does not depend on the current
                    // culture.
                    if (saveSuppliers != null)
                    {
                        url_.Append(global::System.Uri.EscapeDataString(global::aju.lbq(13585))).Append(global::aju.lbq(13617)).Append(global::System.Uri.EscapeDataString(ConvertToString(saveSuppliers, global::System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(13615)); 
                    }
                    // This drops the final character of the built string. With saveSuppliers set,
                    // that is the last character of the fragment appended after the value; with it
                    // null, the last character of the base fragment is removed instead.
                    url_.Length--;

                    // RelativeOrAbsolute accepts a relative path, which HttpClient resolves
                    // against its BaseAddress.
                    request_.RequestUri = new global::System.Uri(url_.ToString(), global::System.UriKind.RelativeOrAbsolute);
					// ResponseHeadersRead makes SendAsync return once the headers arrive, leaving
					// the body to be read in the branches below. That is why the response must be
					// disposed in the finally block.
					var response_ = await client_.SendAsync(request_, global::System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false);
					try
					{
						// Content headers are copied in after the response headers, and the
						// indexer overwrites any entry with the same key.
						var headers_ = global::System.Linq.Enumerable.ToDictionary(response_.Headers, h_ => h_.Key, h_ => h_.Value);
						if (response_.Content != null && response_.Content.Headers != null)
						{
							foreach (var item_ in response_.Content.Headers)
								headers_[item_.Key] = item_.Value;
						}
				
						// The status is compared as an integer, for example 409 for a conflict
						// taking the ErrorResponse branch.
						var status_ = 	(int)response_.StatusCode;
						if (status_ == 200)
						{
							var objectResponse_ = await ReadObjectResponseAsync<global::System.Collections.Generic.IEnumerable<global::ZalneBex.Stock.PriceEnquiryDto>>(response_, headers_, cancellationToken).ConfigureAwait(false);
                            // A 200 response whose body deserializes to null, such as the literal
                            // null, is treated as an error rather than returned as an empty
                            // result.
                            if (objectResponse_.Object == null)
                            {
                                throw new ApiException(global::aju.lbq(13638), (int)response_.StatusCode, objectResponse_.Text, headers_, null);
                            }
							return objectResponse_.Object;
						}
						else
						if (status_ == 404)
						{
							// For 404 the body is read as a string, and the exception carries it
							// both as raw text and as the typed result.
							var objectResponse_ = await ReadObjectResponseAsync<string>(response_, headers_, cancellationToken).ConfigureAwait(false);
                            if (objectResponse_.Object == null)
                            {
                                throw new ApiException(global::aju.lbq(13638), (int)response_.StatusCode, objectResponse_.Text, headers_, null);
                            }
							throw new ApiException<string>(global::aju.lbq(13718), (int)response_.StatusCode, objectResponse_.Text, headers_, objectResponse_.Object, null);
						}
						else
						if (status_ == 409)
						{
							// 409 and 500 both parse the body as ErrorResponse and throw the same
							// generic exception, differing only in the status code they carry.
							var objectResponse_ = await ReadObjectResponseAsync<global::ZalneBex.Exceptions.ErrorResponse>(response_, headers_, cancellationToken).ConfigureAwait(false);
                            if (objectResponse_.Object == null)
                            {
                                throw new ApiException(global::aju.lbq(13638), (int)response_.StatusCode, objectResponse_.Text, headers_, null);
                            }
							throw new ApiException<global::ZalneBex.Exceptions.ErrorResponse>(global::aju.lbq(13718), (int)response_.StatusCode, objectResponse_.Text, headers_, objectResponse_.Object, null);
						}
						else
						if (status_ == 500)
						{
							var objectResponse_ = await ReadObjectResponseAsync<global::ZalneBex.Exceptions.ErrorResponse>(response_, headers_, cancellationToken).ConfigureAwait(false);
                            if (objectResponse_.Object == null)
                            {
                                throw new ApiException(global::aju.lbq(13638), (int)response_.StatusCode, objectResponse_.Text, headers_, null);
                            }
							throw new ApiException<global::ZalneBex.Exceptions.ErrorResponse>(global::aju.lbq(13718), (int)response_.StatusCode, objectResponse_.Text, headers_, objectResponse_.Object, null);
						}
						else
						{
							// Any unlisted status, including other 2xx codes, throws. The message
							// joins two fragments around the numeric status, for example 418, and
							// the raw body is kept or null when there is no content.
							var responseData_ = response_.Content == null ? null : await response_.Content.ReadAsStringAsync().ConfigureAwait(false);
							throw new ApiException(global::aju.lbq(13774) + ((int)response_.StatusCode).ToString() + global::aju.lbq(13368), (int)response_.StatusCode, responseData_, headers_, null);
						}
					}
					finally
					{
						// Disposing the response releases the connection that ResponseHeadersRead
						// kept open, even when a branch above throws.
						if (response_ != null)
                        {
                            response_.Dispose();
                        }
					}
				}
			}
			finally
			{

			}
		}

        /// <exception cref="ApiException">A server side error occurred.</exception>
        public async global::System.Threading.Tasks.Task<global::ZalneBex.Stock.PriceEnquiryDto> SavePriceEnquiryAndItemsAsync(global::System.Nullable<bool> saveSuppliers, global::ZalneBex.Stock.PriceEnquiryAndDetailsSaveDto saveDto, global::System.Threading.CancellationToken cancellationToken)
        {
            // It follows the same request and response pattern as the call above, but sends a
            // single PriceEnquiryAndDetailsSaveDto and returns a single PriceEnquiryDto.
            var client_ = _httpClient;
            try
            {
                using (var request_ = new global::System.Net.Http.HttpRequestMessage())
                {
                    var content_ = new global::System.Net.Http.StringContent(global::Newtonsoft.Json.JsonConvert.SerializeObject(saveDto, _settings.Value));
                    // The content type and the Accept header again share one media type string.
                    content_.Headers.ContentType = global::System.Net.Http.Headers.MediaTypeHeaderValue.Parse(global::eho.gjzy(2258));
                    request_.Content = content_;
                    request_.Method = new global::System.Net.Http.HttpMethod(global::eho.gjzy(2279));
                    request_.Headers.Accept.Add(global::System.Net.Http.Headers.MediaTypeWithQualityHeaderValue.Parse(global::eho.gjzy(2258)));

                    var url_ = new global::System.Text.StringBuilder();
                    url_.Append(global::eho.gjzy(2396));
                    // As above, the query pair is added only when saveSuppliers is not null, with
                    // the key and the value escaped separately.
                    if (saveSuppliers != null)
                    {
                        url_.Append(global::System.Uri.EscapeDataString(global::eho.gjzy(2448))).Append(global::eho.gjzy(2466)).Append(global::System.Uri.EscapeDataString(ConvertToString(saveSuppliers, global::System.Globalization.CultureInfo.InvariantCulture))).Append(global::eho.gjzy(2478)); 
                    }
                    // This removes the final character of the built string, as in the first call.
                    url_.Length--;

                    request_.RequestUri = new global::System.Uri(url_.ToString(), global::System.UriKind.RelativeOrAbsolute);
                    var response_ = await client_.SendAsync(request_, global::System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false);
                    try
                    {
                        var headers_ = global::System.Linq.Enumerable.ToDictionary(response_.Headers, h_ => h_.Key, h_ => h_.Value);
                        if (response_.Content != null && response_.Content.Headers != null)
                        {
                            foreach (var item_ in response_.Content.Headers)
                                headers_[item_.Key] = item_.Value;
                        }

                        // Here the status code is turned into its decimal text, so 404 becomes
                        // "404", and every branch compares it to a constant string by ordinal
                        // equality.
                        var status_ = ((int)response_.StatusCode).ToString();
                        if (status_ == global::eho.gjzy(3137))
                        {
                            // The success branch reads a single DTO, and a null result throws
                            // instead of being returned.
                            var objectResponse_ = await ReadObjectResponseAsync<global::ZalneBex.Stock.PriceEnquiryDto>(response_, headers_, cancellationToken).ConfigureAwait(false);
                            if (objectResponse_.Object == null)
                            {
                                throw new ApiException(global::eho.gjzy(2606), (int)response_.StatusCode, objectResponse_.Text, headers_, null);
                            }
                            return objectResponse_.Object;
                        }
                        else
                        if (status_ == global::eho.gjzy(2651))
                        {
                            // This branch reads the body as a string and throws a typed
                            // ApiException carrying that string.
                            var objectResponse_ = await ReadObjectResponseAsync<string>(response_, headers_, cancellationToken).ConfigureAwait(false);
                            if (objectResponse_.Object == null)
                            {
                                throw new ApiException(global::eho.gjzy(2606), (int)response_.StatusCode, objectResponse_.Text, headers_, null);
                            }
                            throw new ApiException<string>(global::eho.gjzy(2762), (int)response_.StatusCode, objectResponse_.Text, headers_, objectResponse_.Object, null);
                        }
                        else
                        if (status_ == global::eho.gjzy(2993))
                        {
                            // This branch and the next both parse ErrorResponse and throw the same
                            // generic exception type.
                            var objectResponse_ = await ReadObjectResponseAsync<global::ZalneBex.Exceptions.ErrorResponse>(response_, headers_, cancellationToken).ConfigureAwait(false);
                            if (objectResponse_.Object == null)
                            {
                                throw new ApiException(global::eho.gjzy(2606), (int)response_.StatusCode, objectResponse_.Text, headers_, null);
                            }
                            throw new ApiException<global::ZalneBex.Exceptions.ErrorResponse>(global::eho.gjzy(2762), (int)response_.StatusCode, objectResponse_.Text, headers_, objectResponse_.Object, null);
                        }
                        else
                        if (status_ == global::StockTraceabilityApiClient.jos(481))
                        {
                            var objectResponse_ = await ReadObjectResponseAsync<global::ZalneBex.Exceptions.ErrorResponse>(response_, headers_, cancellationToken).ConfigureAwait(false);
                            if (objectResponse_.Object == null)
                            {
                                throw new ApiException(global::eho.gjzy(2606), (int)response_.StatusCode, objectResponse_.Text, headers_, null);
                            }
                            throw new ApiException<global::ZalneBex.Exceptions.ErrorResponse>(global::eho.gjzy(2762), (int)response_.StatusCode, objectResponse_.Text, headers_, objectResponse_.Object, null);
                        }
                        else
                        {
                            // Statuses that match no branch fall through to a plain ApiException
                            // with the raw body, or null when there is no content.
                            var responseData_ = response_.Content == null ? null : await response_.Content.ReadAsStringAsync().ConfigureAwait(false);
                            throw new ApiException(global::eho.gjzy(3045) + ((int)response_.StatusCode).ToString() + global::eho.gjzy(2739), (int)response_.StatusCode, responseData_, headers_, null);
                        }
                    }
                    finally
                    {
                        // The response is disposed on every path out of the try block, whether it
                        // returns or throws.
                        if (response_ != null)
                        {
                            response_.Dispose();
                        }
                    }
                }
            }
            finally
            {

            }
        }

    }
}
