/*
 * Two client methods query the purchase request backend through the instance's _httpClient, format
 * their nullable arguments with the invariant culture, send one request and turn the status code
 * into a result or an ApiException. FindBackendAsync puts each non-null filter into the URL built
 * on a fixed base text. GetPurchaseRequestsByStockArticleAsync sends five values as request
 * headers and puts only the expand mode into the URL. Both merge response and content headers into
 * one dictionary and deserialize through ReadObjectResponseAsync on 200. They throw on 404 and on
 * every other status. Each call disposes its own request and response but never the client.
 */
namespace Jalvavel.Processes.Base.BackendApi {
	using System = global::System;

	public partial class PurchaseRequestApiClient: BackendApiClientBase {
				/// <summary>
				/// Returns the deserialized list only on status 200; every other outcome, including
				/// a 200 whose body deserializes to null, ends in an ApiException, so callers must
				/// catch it rather than test for null.
				/// </summary>
				public async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<global::ZalneBex.Stock.PurchaseRequestDto>> FindBackendAsync(System.Nullable<int> companyId, System.Nullable<int> contractId, System.Nullable<int> projectId, System.Nullable<int> nestingId, System.Nullable<global::ZalneBex.Enums.Stock.PurchaseRequestStatusFilter> purchaseRequestStatusFilter, System.Nullable<global::ZalneBex.Enums.Stock.PurchaseRequestProductionChangeFilter> purchaseRequestProductionChangeFilter, System.Nullable<global::ZalneBex.Enums.Stock.PurchaseRequestExpandMode> purchaseRequestExpandMode, System.Nullable<global::ZalneBex.Enums.Stock.PurchaseRequestDetailExpandMode> purchaseRequestDetailExpandMode, System.Nullable<global::ZalneBex.Enums.Stock.ImportStatus> importStatus, System.Nullable<global::ZalneBex.Enums.Stock.StockArticleExpandMode> stockArticleExpandMode, System.Nullable<global::ZalneBex.Enums.Base.ProductExpandMode> productExpandMode, System.Threading.CancellationToken cancellationToken)
		{
			var client_ = this._httpClient;
			// The flag is never set to true here, so the finally block leaves the shared client
			// alive for other calls.
			var disposeClient_ = false;
			try
			{

				var stringBuilder_ = new global::System.Text.StringBuilder();

				// The URL starts from a fixed base text; each filter below is appended after it as
				// escaped name, separator, escaped value and terminator.
				stringBuilder_.Append(global::aju.lbq(20300));

				// Only arguments with a value are sent; a null filter is left out of the URL
				// entirely rather than sent empty, so the backend applies its own default for it.
				if (companyId != null)
				{
					// Both name and value go through EscapeDataString, so reserved characters in
					// either cannot break the query structure.
					stringBuilder_.Append(global::System.Uri.EscapeDataString(global::aju.lbq(20372))).Append(global::aju.lbq(20362)).Append(global::System.Uri.EscapeDataString(ConvertToString(companyId, global::System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(20360));
				}

				if (contractId != null)
				{
					stringBuilder_.Append(global::System.Uri.EscapeDataString(global::aju.lbq(20358))).Append(global::aju.lbq(20362)).Append(global::System.Uri.EscapeDataString(ConvertToString(contractId, global::System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(20360));
				}

				if (projectId != null)
				{
					stringBuilder_.Append(global::System.Uri.EscapeDataString(global::aju.lbq(20411))).Append(global::aju.lbq(20362)).Append(global::System.Uri.EscapeDataString(ConvertToString(projectId, global::System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(20360));
				}

				if (nestingId != null)
				{
					stringBuilder_.Append(global::System.Uri.EscapeDataString(global::aju.lbq(20401))).Append(global::aju.lbq(20362)).Append(global::System.Uri.EscapeDataString(ConvertToString(nestingId, global::System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(20360));
				}

				if (purchaseRequestStatusFilter != null)
				{
					stringBuilder_.Append(global::System.Uri.EscapeDataString(global::aju.lbq(20391))).Append(global::aju.lbq(20362)).Append(global::System.Uri.EscapeDataString(ConvertToString(purchaseRequestStatusFilter, global::System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(20360));
				}

				if (purchaseRequestProductionChangeFilter != null)
				{
					stringBuilder_.Append(global::System.Uri.EscapeDataString(global::aju.lbq(20427))).Append(global::aju.lbq(20362)).Append(global::System.Uri.EscapeDataString(ConvertToString(purchaseRequestProductionChangeFilter, global::System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(20360));
				}

				if (purchaseRequestExpandMode != null)
				{
					stringBuilder_.Append(global::System.Uri.EscapeDataString(global::aju.lbq(20027))).Append(global::aju.lbq(20362)).Append(global::System.Uri.EscapeDataString(ConvertToString(purchaseRequestExpandMode, global::System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(20360));
				}

				if (purchaseRequestDetailExpandMode != null)
				{
					stringBuilder_.Append(global::System.Uri.EscapeDataString(global::aju.lbq(20047))).Append(global::aju.lbq(20362)).Append(global::System.Uri.EscapeDataString(ConvertToString(purchaseRequestDetailExpandMode, global::System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(20360));
				}

				if (importStatus != null)
				{
					stringBuilder_.Append(global::System.Uri.EscapeDataString(global::aju.lbq(20071))).Append(global::aju.lbq(20362)).Append(global::System.Uri.EscapeDataString(ConvertToString(importStatus, global::System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(20360));
				}

				if (stockArticleExpandMode != null)
				{
					stringBuilder_.Append(global::System.Uri.EscapeDataString(global::aju.lbq(20104))).Append(global::aju.lbq(20362)).Append(global::System.Uri.EscapeDataString(ConvertToString(stockArticleExpandMode, global::System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(20360));
				}

				if (productExpandMode != null)
				{
					stringBuilder_.Append(global::System.Uri.EscapeDataString(global::aju.lbq(20220))).Append(global::aju.lbq(20362)).Append(global::System.Uri.EscapeDataString(ConvertToString(productExpandMode, global::System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(20360));
				}

				// Shortens the builder by one character, which drops the terminator appended after
				// the last filter when at least one filter was set.
				stringBuilder_.Length--;

				// The using block disposes the request only after the whole response has been
				// handled, including the throw paths below.
				using (var request_ = new global::System.Net.Http.HttpRequestMessage())
				{
					request_.Method = new global::System.Net.Http.HttpMethod(global::aju.lbq(20200));
					request_.Headers.Accept.Add(global::System.Net.Http.Headers.MediaTypeWithQualityHeaderValue.Parse(global::aju.lbq(20194)));

					var url_ = stringBuilder_.ToString();
					// RelativeOrAbsolute lets the built text be a relative path, which HttpClient
					// resolves against its BaseAddress.
					request_.RequestUri = new global::System.Uri(url_, global::System.UriKind.RelativeOrAbsolute);

					// ResponseHeadersRead returns as soon as headers arrive, so the body is still
					// unread and the response must stay undisposed until ReadObjectResponseAsync
					// or ReadAsStringAsync has consumed it.
					var response_ = await client_.SendAsync(request_, global::System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false);
					var disposeResponse_ = true;
					try
					{
						// Response headers are copied first and content headers second, so a key
						// present in both ends up with the content header's values.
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
							{
								// On 200 the body is deserialized as the list type; the raw text
								// is kept in objectResponse_.Text for error reporting.
								var objectResponse_ = await ReadObjectResponseAsync<System.Collections.Generic.IEnumerable<ZalneBex.Stock.PurchaseRequestDto>>(response_, headers_, cancellationToken).ConfigureAwait(false);
								if (objectResponse_.Object == null)
								{
									// A null result on 200 is treated as a failure, and the
									// exception carries the raw body text for diagnosis.
									throw new ApiException(global::aju.lbq(20829), status_, objectResponse_.Text, headers_, null);
								}
								return objectResponse_.Object;
							}
							case 404:
							{
								// A 404 body is read as a plain string and always leads to a
								// throw: ApiException when that string is null, otherwise
								// ApiException<string> carrying it as the result.
								var objectResponse_ = await ReadObjectResponseAsync<string>(response_, headers_, cancellationToken).ConfigureAwait(false);
								if (objectResponse_.Object == null)
								{
									throw new ApiException(global::aju.lbq(20829), status_, objectResponse_.Text, headers_, null);
								}
								throw new ApiException<string>(global::aju.lbq(20851), status_, objectResponse_.Text, headers_, objectResponse_.Object, null);
							}
							// Any status other than 200 or 404 falls through to the generic error
							// below.
							default:
							break;
						}

						if (response_.Content != null) {
							var responseData_ = await response_.Content.ReadAsStringAsync().ConfigureAwait(false);
							// The status number is placed between two fixed texts in the message,
							// and the unread body is passed along so callers can inspect what the
							// server said.
							throw new ApiException(global::aju.lbq(20907) + status_ + global::aju.lbq(20501), status_, responseData_, headers_, null);
						}
						else {
							throw new ApiException(global::aju.lbq(20907) + status_ + global::aju.lbq(20501), status_, null, headers_, null);
						}
					}
					finally
					{
						// The flag stays true on every path here, so the response is disposed
						// whether the method returns or throws.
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

				/// <summary>
				/// Sends one request whose filters mostly travel as headers; like FindBackendAsync
				/// it returns only on 200 and throws ApiException on every other status.
				/// </summary>
				public async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<global::ZalneBex.Stock.PurchaseRequestsByStockArticleDto>> GetPurchaseRequestsByStockArticleAsync(System.Nullable<int> companyId, System.Nullable<int> stockArticleId, System.Nullable<double> length, System.Nullable<double> width, System.Nullable<int> functionalFamilyId, System.Nullable<global::ZalneBex.Enums.Stock.PurchaseRequestByStockArticleExpandMode> purchaseRequestByStockArticleExpandMode, System.Threading.CancellationToken cancellationToken)
		{
			var client_ = this._httpClient;
			var disposeClient_ = false;
			// This request message is disposed in the outer finally block below.
			var request_ = new global::System.Net.Http.HttpRequestMessage();
			// Any failure inside this try, even while headers are being added, still reaches the
			// finally that releases the request.
			try
			{
				request_.Method = new global::System.Net.Http.HttpMethod(global::aju.lbq(20470));
				request_.Headers.Accept.Add(global::System.Net.Http.Headers.MediaTypeWithQualityHeaderValue.Parse(global::aju.lbq(20471)));
				// These five values are added as request headers, not query parameters, and each
				// is added whatever its value, with no null check as the query parameters get.
				request_.Headers.Add(global::aju.lbq(20472), ConvertToString(companyId, global::System.Globalization.CultureInfo.InvariantCulture));
				request_.Headers.Add(global::aju.lbq(20473), ConvertToString(stockArticleId, global::System.Globalization.CultureInfo.InvariantCulture));
				request_.Headers.Add(global::aju.lbq(20474), ConvertToString(length, global::System.Globalization.CultureInfo.InvariantCulture));
				request_.Headers.Add(global::aju.lbq(20475), ConvertToString(width, global::System.Globalization.CultureInfo.InvariantCulture));
				request_.Headers.Add(global::aju.lbq(20476), ConvertToString(functionalFamilyId, global::System.Globalization.CultureInfo.InvariantCulture));

				var stringBuilder_ = new global::System.Text.StringBuilder();
				if (purchaseRequestByStockArticleExpandMode != null) {
					// The expand mode is the only value placed in the URL, escaped the same way as
					// in FindBackendAsync.
					stringBuilder_.Append(global::System.Uri.EscapeDataString(global::aju.lbq(20477))).Append(global::aju.lbq(20453)).Append(global::System.Uri.EscapeDataString(ConvertToString(purchaseRequestByStockArticleExpandMode, global::System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(20454));
				}
				// When the expand mode is null the builder is empty and is left as it is.
				if (stringBuilder_.Length > 0)
					stringBuilder_.Length--;

				var url_ = stringBuilder_.ToString();
				// The URL text holds at most the single expand-mode pair, so the target depends on
				// how the client's BaseAddress resolves it.
				request_.RequestUri = new global::System.Uri(url_, global::System.UriKind.RelativeOrAbsolute);

				// Headers-only completion means the body is read later from the live response,
				// which the inner finally disposes.
				var response_ = await client_.SendAsync(request_, global::System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false);
				var disposeResponse_ = true;
				try
				{
					// Same header merge as in FindBackendAsync: content headers overwrite response
					// headers that share a key.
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
							{
								var objectResponse_ = await ReadObjectResponseAsync<System.Collections.Generic.IEnumerable<global::ZalneBex.Stock.PurchaseRequestsByStockArticleDto>>(response_, headers_, cancellationToken).ConfigureAwait(false);
								if (objectResponse_.Object == null)
								{
									// A 200 whose body deserializes to null is reported as an
									// error with the raw text attached.
									throw new ApiException(global::aju.lbq(20467), status_, objectResponse_.Text, headers_, null);
								}
								return objectResponse_.Object;
							}
						case 404:
							{
								// The 404 body is read as a string and used as the payload of the
								// exception thrown just below.
								var objectResponse_ = await this.ReadObjectResponseAsync<string>(response_, headers_, cancellationToken).ConfigureAwait(false);
								if (objectResponse_.Object == null)
								{
									throw new ApiException(global::aju.lbq(20467), status_, objectResponse_.Text, headers_, null);
								}
								// Unlike FindBackendAsync, the message text for this 404 comes
								// from entry 0 of the same lookup.
								throw new ApiException<string>(global::aju.lbq(0), status_, objectResponse_.Text, headers_, objectResponse_.Object, null);
							}
						default:
							break;
					}

					if (response_.Content != null)
					{
						string responseData_ = await response_.Content.ReadAsStringAsync().ConfigureAwait(false);
						// Unexpected statuses surface as an ApiException whose message embeds the
						// numeric status and whose response text is the full body.
						throw new ApiException(global::aju.lbq(20469) + status_ + global::aju.lbq(20677), status_, responseData_, headers_, null);
					}
					else
					{
						throw new ApiException(global::aju.lbq(20469) + status_ + global::aju.lbq(20677), status_, null, headers_, null);
					}
				}
				finally
				{
					// Disposing here frees the connection on both the return path and every throw
					// path.
					if (disposeResponse_)
						response_.Dispose();
				}
			}
			finally
			{
				// The request is released here after the response, whatever the outcome.
				request_.Dispose();
				if (disposeClient_)
					client_.Dispose();
			}
		}
	}
}
