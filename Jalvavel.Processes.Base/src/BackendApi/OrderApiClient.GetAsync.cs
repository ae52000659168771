/*
 * Two methods of the partial OrderApiClient build a URL in a StringBuilder from their arguments,
 * send it through the instance's _httpClient, and turn the response into a typed result or an
 * ApiException. GetAsync writes key/value query pairs: companyId and number every time, and each
 * expand mode only when it has a value. BulkCalculateAsync writes four positional values with no
 * key names. Both follow the same order: build the URL, trim its final character, create and send
 * the request, merge the headers, branch on the status code, and dispose the response in a finally
 * block whichever branch runs.
 */
namespace Jalvavel.Processes.Base.BackendApi
{
    using System = global::System;


    public partial class OrderApiClient : BackendApiClientBase
    {
        /// <summary>
        /// Returns the deserialized OrderDto only on status 200. It throws ApiException in every
        /// other case, including a 200 whose body deserializes to null. A null expand mode leaves
        /// that parameter out of the URL instead of sending an empty value.
        /// </summary>
        public async System.Threading.Tasks.Task<ZalneBex.Stock.OrderDto> GetAsync(int companyId, string number, ZalneBex.Enums.Stock.OrderExpandMode? orderExpandMode, ZalneBex.Enums.Stock.OrderDetailExpandMode? orderDetailExpandMode, ZalneBex.Enums.Stock.TrackingExpandMode? trackingExpandMode, ZalneBex.Enums.Stock.CertificateExpandMode? certificateExpandMode, ZalneBex.Enums.Stock.DeliveryExpandMode? deliveryExpandMode, ZalneBex.Enums.Stock.DeliveryDetailExpandMode? deliveryDetailExpandMode, ZalneBex.Enums.Stock.StockArticleExpandMode? stockArticleExpandMode, ZalneBex.Enums.Base.ProductExpandMode? productExpandMode, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            // The URL starts from the string given by aju.lbq(4760). Each pair after it is written
            // as the escaped key, the aju.lbq(4780) joiner, the escaped value and then the
            // aju.lbq(4778) separator.
            urlBuilder_.Append(global::aju.lbq(4760));
            urlBuilder_.Append(System.Uri.EscapeDataString(global::aju.lbq(4790)) + global::aju.lbq(4780)).Append(System.Uri.EscapeDataString(ConvertToString(companyId, global::System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(4778));
            // Unlike the expand modes, number is always written. A null number becomes an empty
            // value, so the key still appears with nothing after the joiner. EscapeDataString
            // percent-encodes reserved characters such as '&' or '/' in the number, so they cannot
            // split the query.
            urlBuilder_.Append(System.Uri.EscapeDataString(global::aju.lbq(4776)) + global::aju.lbq(4780)).Append(System.Uri.EscapeDataString(number != null ? ConvertToString(number, global::System.Globalization.CultureInfo.InvariantCulture) : "")).Append(global::aju.lbq(4778));
            // Each optional expand mode below follows the same pattern. The order of these checks
            // fixes the order of the pairs in the URL.
            if (orderExpandMode != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString(global::aju.lbq(4769)) + global::aju.lbq(4780)).Append(System.Uri.EscapeDataString(ConvertToString(orderExpandMode, global::System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(4778));
            }
            if (orderDetailExpandMode != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString(global::aju.lbq(4817)) + global::aju.lbq(4780)).Append(System.Uri.EscapeDataString(ConvertToString(orderDetailExpandMode, global::System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(4778));
            }
            if (trackingExpandMode != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString(global::aju.lbq(4859)) + global::aju.lbq(4780)).Append(System.Uri.EscapeDataString(ConvertToString(trackingExpandMode, global::System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(4778));
            }
            if (certificateExpandMode != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString(global::aju.lbq(4840)) + global::aju.lbq(4780)).Append(System.Uri.EscapeDataString(ConvertToString(certificateExpandMode, global::System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(4778));
            }
            if (deliveryExpandMode != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString(global::aju.lbq(5413)) + global::aju.lbq(4780)).Append(System.Uri.EscapeDataString(ConvertToString(deliveryExpandMode, global::System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(4778));
            }
            if (deliveryDetailExpandMode != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString(global::aju.lbq(5455)) + global::aju.lbq(4780)).Append(System.Uri.EscapeDataString(ConvertToString(deliveryDetailExpandMode, global::System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(4778));
            }
            if (stockArticleExpandMode != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString(global::aju.lbq(5337)) + global::aju.lbq(4780)).Append(System.Uri.EscapeDataString(ConvertToString(stockArticleExpandMode, global::System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(4778));
            }
            if (productExpandMode != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString(global::aju.lbq(5901)) + global::aju.lbq(4780)).Append(System.Uri.EscapeDataString(ConvertToString(productExpandMode, global::System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(4778));
            }

            // Drops the last character of the separator written after the final pair. No length
            // check is needed because the number pair is always appended, so the builder is never
            // empty at this point.
            urlBuilder_.Length--;

            // disposeClient_ stays false, so the outer finally block leaves the instance's client
            // open for later calls.
            var client_ = this._httpClient;
                        var disposeClient_ = false;
            try
            {
                                using (var request_ = new System.Net.Http.HttpRequestMessage())
                {
                    // The HTTP method and the Accept media type both come from aju.lbq strings.
                    // MediaTypeWithQualityHeaderValue.Parse throws FormatException if the media
                    // type string is malformed.
                    request_.Method = new System.Net.Http.HttpMethod(global::aju.lbq(5947));

                    request_.Headers.Accept.Add(System.Net.Http.Headers.MediaTypeWithQualityHeaderValue.Parse(global::aju.lbq(5943)));

var url_ = urlBuilder_.ToString();
                    // RelativeOrAbsolute accepts either form of the built string. HttpClient
                    // resolves a relative URI against its BaseAddress.
                    request_.RequestUri = new System.Uri(url_, System.UriKind.RelativeOrAbsolute);

                    // With ResponseHeadersRead, SendAsync returns once the headers arrive and the
                    // body is read later. That is why the response must stay undisposed until the
                    // branch below has read it. ConfigureAwait(false) skips resuming on the
                    // caller's synchronization context.
                    var response_ = await client_.SendAsync(request_, System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false);
                    var disposeResponse_ = true;
                    try
                    {
                        // Response headers and content headers are merged into one dictionary
                        // passed to ReadObjectResponseAsync and to every ApiException. A content
                        // header with the same key as a response header overwrites it through the
                        // indexer.
                        var headers_ = global::System.Linq.Enumerable.ToDictionary(response_.Headers, h_ => h_.Key, h_ => h_.Value);
                        if (response_.Content != null && response_.Content.Headers != null)
                        {
                            foreach (var item_ in response_.Content.Headers)
                                headers_[item_.Key] = item_.Value;
                        }

                        var status_ = (int)response_.StatusCode;
                        if (status_ == 200)
                        {
                            // On 200 the body is deserialized as OrderDto. A null result, for
                            // example from a literal null body, is turned into an ApiException
                            // that carries the raw text.
                            var objectResponse_ = await ReadObjectResponseAsync<ZalneBex.Stock.OrderDto>(response_, headers_, cancellationToken).ConfigureAwait(false);
                            if (objectResponse_.Object == null)
                            {
                                throw new ApiException(global::aju.lbq(5926), status_, objectResponse_.Text, headers_, null);
                            }
                            return objectResponse_.Object;
                        }
                        else
                        if (status_ == 404)
                        {
                            // A 404 never returns a value. Its body is read as a string and thrown
                            // inside ApiException<string> so callers can inspect it. A null string
                            // gets the same plain ApiException as a null 200 body.
                            var objectResponse_ = await ReadObjectResponseAsync<string>(response_, headers_, cancellationToken).ConfigureAwait(false);
                            if (objectResponse_.Object == null)
                            {
                                throw new ApiException(global::aju.lbq(5926), status_, objectResponse_.Text, headers_, null);
                            }
                            throw new ApiException<string>(global::aju.lbq(6012), status_, objectResponse_.Text, headers_, objectResponse_.Object, null);
                        }
                        else
                        {
                            // Any other status throws with the status number placed between two
                            // message strings. The raw body is attached, or null when there is no
                            // content.
                            var responseText_ = (response_.Content == null) ? null : await response_.Content.ReadAsStringAsync().ConfigureAwait(false);
                            throw new ApiException(global::aju.lbq(6046) + status_ + global::aju.lbq(6054), status_, responseText_, headers_, null);
                        }
                    }
                    finally
                    {
                        // disposeResponse_ is always true here, so the response and its body
                        // stream are released whether the method returns or throws.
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
/// Returns the OrderDetailDto sequence on status 200 and throws ApiException in every other case.
/// Status handling and disposal match GetAsync, with only the URL pieces and message strings
/// differing.
/// </summary>
public async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.OrderDetailDto>> BulkCalculateAsync(int companyId, int stockArticleId, double length, double? width, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            // The four values are appended positionally after the coy(37452) prefix, each escaped
            // and followed by the coy(37426) separator, so their order here decides how they are
            // read from the URL.
            urlBuilder_.Append(global::StockTraceabilityApiClient.coy(37452));
            urlBuilder_.Append(System.Uri.EscapeDataString(ConvertToString(companyId, global::System.Globalization.CultureInfo.InvariantCulture))).Append(global::StockTraceabilityApiClient.coy(37426));
            urlBuilder_.Append(System.Uri.EscapeDataString(ConvertToString(stockArticleId, global::System.Globalization.CultureInfo.InvariantCulture))).Append(global::StockTraceabilityApiClient.coy(37426));
            // length is converted with InvariantCulture, so its text does not depend on the
            // current culture's decimal separator.
            urlBuilder_.Append(System.Uri.EscapeDataString(ConvertToString(length, global::System.Globalization.CultureInfo.InvariantCulture))).Append(global::StockTraceabilityApiClient.coy(37426));
            // A null width still produces a slot with an empty value, so the positions of the
            // other values do not shift. The URL then ends with the coy(37392) string instead of
            // the usual separator.
            urlBuilder_.Append(System.Uri.EscapeDataString(width != null ? ConvertToString(width, global::System.Globalization.CultureInfo.InvariantCulture) : "")).Append(global::StockTraceabilityApiClient.coy(37392));
            // The length guard keeps the one-character trim from failing on an empty builder.
            if (urlBuilder_.Length > 0)
                urlBuilder_.Length--;

            var client_ = this._httpClient;
                        var disposeClient_ = false;
            try
            {
                                using (var request_ = new System.Net.Http.HttpRequestMessage())
                {
                    // The HTTP method comes from coy and the Accept media type from kll. Parse
                    // throws FormatException on a malformed media type.
                    request_.Method = new System.Net.Http.HttpMethod(global::StockTraceabilityApiClient.coy(37338));

                    request_.Headers.Accept.Add(System.Net.Http.Headers.MediaTypeWithQualityHeaderValue.Parse(global::StockTraceabilityApiClient.kll(51299)));

var url_ = urlBuilder_.ToString();
                    request_.RequestUri = new System.Uri(url_, System.UriKind.RelativeOrAbsolute);

                    // As in GetAsync, the body is read after the headers arrive, which is why the
                    // response is disposed only in the finally block.
                    var response_ = await client_.SendAsync(request_, System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false);
                    var disposeResponse_ = true;
                    try
                    {
                        var headers_ = global::System.Linq.Enumerable.ToDictionary(response_.Headers, h_ => h_.Key, h_ => h_.Value);
                        if (response_.Content != null && response_.Content.Headers != null)
                        {
                            foreach (var item_ in response_.Content.Headers)
                                headers_[item_.Key] = item_.Value;
                        }

                        var status_ = (int)response_.StatusCode;
                        if (status_ == 200)
                        {
                            // The 200 body is deserialized as an IEnumerable of OrderDetailDto. A
                            // null result throws, so a successful call never returns null.
                            var objectResponse_ = await ReadObjectResponseAsync<System.Collections.Generic.IEnumerable<ZalneBex.Stock.OrderDetailDto>>(response_, headers_, cancellationToken).ConfigureAwait(false);
                            if (objectResponse_.Object == null)
                            {
                                throw new ApiException(global::StockTraceabilityApiClient.lej(13992), status_, objectResponse_.Text, headers_, null);
                            }
                            return objectResponse_.Object;
                        }
                        else
                        if (status_ == 404)
                        {
                            // A 404 body is read as a string and thrown inside
                            // ApiException<string>.
                            var objectResponse_ = await ReadObjectResponseAsync<string>(response_, headers_, cancellationToken).ConfigureAwait(false);
                            if (objectResponse_.Object == null)
                            {
                                throw new ApiException(global::StockTraceabilityApiClient.lej(13992), status_, objectResponse_.Text, headers_, null);
                            }
                            throw new ApiException<string>(global::StockTraceabilityApiClient.kll(50894), status_, objectResponse_.Text, headers_, objectResponse_.Object, null);
                        }
                        else
                        {
                            var responseText_ = (response_.Content == null) ? null : await response_.Content.ReadAsStringAsync().ConfigureAwait(false);
                            // The message is the lcc(27483) string, the status number and a
                            // closing quote and period.
                            throw new ApiException(global::StockTraceabilityApiClient.lcc(27483) + status_ + "\'.", status_, responseText_, headers_, null);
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
                // disposeClient_ is false, so the shared client stays open.
                if (disposeClient_)
                    client_.Dispose();
            }
        }

}

}
