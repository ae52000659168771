/*
 * Two query methods of the order API client each build a request URL from a base path plus
 * optional query parameters, send it through the _httpClient field, and turn the response into
 * either a sequence of OrderDto objects or an ApiException. GetOrdersAsync takes company,
 * contract, project and supplier ids along with status and production-change filters.
 * GetOrdersByTrackingsAsync takes a sequence of tracking ids instead. Both accept the same
 * nullable expand modes, and a null argument leaves its parameter out of the URL. The two methods
 * share the URL pattern, the one-character trim, the header collection and the status handling, so
 * a change to one usually belongs in the other too.
 */
namespace Jalvavel.Processes.Base.BackendApi
{
    #pragma warning disable 108 // Disable "CS0108 '{derivedDto}.ToJson()' hides inherited member '{dtoBase}.ToJson()'. Use the new keyword if hiding was intended."

    public partial class OrderApiClient : BackendApiClientBase
    {
        /// <param name="orderProductionChangeFilter">default value is &quot;None&quot;</param>
        /// <param name="orderExpandMode">default value is &quot;Extended&quot;</param>
        /// <param name="orderDetailExpandMode">default value is &quot;Zoom&quot;</param>
        /// <param name="trackingExpandMode">default value is &quot;Extended&quot;</param>
        /// <param name="certificateExpandMode">default value is &quot;None&quot;</param>
        /// <param name="deliveryExpandMode">default value is &quot;None&quot;</param>
        /// <param name="deliveryDetailExpandMode">default value is &quot;None&quot;</param>
        /// <param name="stockArticleExpandMode">default value is &quot;Base&quot;</param>
        /// <param name="productExpandMode">default value is &quot;None&quot;</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        public async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.OrderDto>> GetOrdersAsync(int? companyId, int? contractId, int? projectId, int? supplierId, ZalneBex.Enums.Stock.OrderStatusFilter? orderStatusFilter, ZalneBex.Enums.Stock.OrderProductionChangeFilter? orderProductionChangeFilter, ZalneBex.Enums.Stock.OrderExpandMode? orderExpandMode, ZalneBex.Enums.Stock.OrderDetailExpandMode? orderDetailExpandMode, ZalneBex.Enums.Stock.TrackingExpandMode? trackingExpandMode, ZalneBex.Enums.Stock.CertificateExpandMode? certificateExpandMode, ZalneBex.Enums.Stock.DeliveryExpandMode? deliveryExpandMode, ZalneBex.Enums.Stock.DeliveryDetailExpandMode? deliveryDetailExpandMode, ZalneBex.Enums.Stock.StockArticleExpandMode? stockArticleExpandMode, ZalneBex.Enums.Base.ProductExpandMode? productExpandMode, System.Threading.CancellationToken cancellationToken)
        {
            // Each non-null argument is appended as an escaped key, the aju.lbq(12077) string, an
            // escaped value and the aju.lbq(12075) string. This follows the fixed order of the
            // parameter list, so no parameter appears twice. The documented defaults above are not
            // applied by this code: a null argument is omitted rather than replaced with its
            // default.
            var urlBuilder = new System.Text.StringBuilder();
            urlBuilder.Append(aju.lbq(12052));
            if (companyId != null)
            {
                // Both key and value pass through Uri.EscapeDataString, which percent-encodes
                // reserved characters such as '&', '=' and spaces, so neither part can break the
                // query syntax. The value is first turned into text by ConvertToString with the
                // invariant culture.
                urlBuilder.Append(System.Uri.EscapeDataString(aju.lbq(12087))).Append(aju.lbq(12077)).Append(System.Uri.EscapeDataString(ConvertToString(companyId, System.Globalization.CultureInfo.InvariantCulture))).Append(aju.lbq(12075));
            }

            if (contractId != null)
            {
                urlBuilder.Append(System.Uri.EscapeDataString(aju.lbq(12073))).Append(aju.lbq(12077)).Append(System.Uri.EscapeDataString(ConvertToString(contractId, System.Globalization.CultureInfo.InvariantCulture))).Append(aju.lbq(12075));
            }

            if (projectId != null)
            {
                urlBuilder.Append(System.Uri.EscapeDataString(aju.lbq(12126))).Append(aju.lbq(12077)).Append(System.Uri.EscapeDataString(ConvertToString(projectId, System.Globalization.CultureInfo.InvariantCulture))).Append(aju.lbq(12075));
            }

            if (supplierId != null)
            {
                urlBuilder.Append(System.Uri.EscapeDataString(aju.lbq(12116))).Append(aju.lbq(12077)).Append(System.Uri.EscapeDataString(ConvertToString(supplierId, System.Globalization.CultureInfo.InvariantCulture))).Append(aju.lbq(12075));
            }

            // Enum filters go through the same ConvertToString call as the integer ids, so the
            // text sent for an enum value is whatever that helper returns for it.
            if (orderStatusFilter != null)
            {
                urlBuilder.Append(System.Uri.EscapeDataString(aju.lbq(12105))).Append(aju.lbq(12077)).Append(System.Uri.EscapeDataString(ConvertToString(orderStatusFilter, System.Globalization.CultureInfo.InvariantCulture))).Append(aju.lbq(12075));
            }

            if (orderProductionChangeFilter != null)
            {
                urlBuilder.Append(System.Uri.EscapeDataString(aju.lbq(12151))).Append(aju.lbq(12077)).Append(System.Uri.EscapeDataString(ConvertToString(orderProductionChangeFilter, System.Globalization.CultureInfo.InvariantCulture))).Append(aju.lbq(12075));
            }

            // The expand-mode blocks from here on use the same key strings as the matching blocks
            // in GetOrdersByTrackingsAsync, for example aju.lbq(12187) for orderExpandMode, so the
            // shared parameters are spelled alike in both URLs.
            if (orderExpandMode != null)
            {
                urlBuilder.Append(System.Uri.EscapeDataString(aju.lbq(12187))).Append(aju.lbq(12077)).Append(System.Uri.EscapeDataString(ConvertToString(orderExpandMode, System.Globalization.CultureInfo.InvariantCulture))).Append(aju.lbq(12075));
            }

            if (orderDetailExpandMode != null)
            {
                urlBuilder.Append(System.Uri.EscapeDataString(aju.lbq(12171))).Append(aju.lbq(12077)).Append(System.Uri.EscapeDataString(ConvertToString(orderDetailExpandMode, System.Globalization.CultureInfo.InvariantCulture))).Append(aju.lbq(12075));
            }

            if (trackingExpandMode != null)
            {
                urlBuilder.Append(System.Uri.EscapeDataString(aju.lbq(12213))).Append(aju.lbq(12077)).Append(System.Uri.EscapeDataString(ConvertToString(trackingExpandMode, System.Globalization.CultureInfo.InvariantCulture))).Append(aju.lbq(12075));
            }

            if (certificateExpandMode != null)
            {
                urlBuilder.Append(System.Uri.EscapeDataString(aju.lbq(12194))).Append(aju.lbq(12077)).Append(System.Uri.EscapeDataString(ConvertToString(certificateExpandMode, System.Globalization.CultureInfo.InvariantCulture))).Append(aju.lbq(12075));
            }

            if (deliveryExpandMode != null)
            {
                urlBuilder.Append(System.Uri.EscapeDataString(aju.lbq(11785))).Append(aju.lbq(12077)).Append(System.Uri.EscapeDataString(ConvertToString(deliveryExpandMode, System.Globalization.CultureInfo.InvariantCulture))).Append(aju.lbq(12075));
            }

            if (deliveryDetailExpandMode != null)
            {
                urlBuilder.Append(System.Uri.EscapeDataString(aju.lbq(11830))).Append(aju.lbq(12077)).Append(System.Uri.EscapeDataString(ConvertToString(deliveryDetailExpandMode, System.Globalization.CultureInfo.InvariantCulture))).Append(aju.lbq(12075));
            }

            if (stockArticleExpandMode != null)
            {
                urlBuilder.Append(System.Uri.EscapeDataString(aju.lbq(11852))).Append(aju.lbq(12077)).Append(System.Uri.EscapeDataString(ConvertToString(stockArticleExpandMode, System.Globalization.CultureInfo.InvariantCulture))).Append(aju.lbq(12075));
            }

            if (productExpandMode != null)
            {
                urlBuilder.Append(System.Uri.EscapeDataString(aju.lbq(11888))).Append(aju.lbq(12077)).Append(System.Uri.EscapeDataString(ConvertToString(productExpandMode, System.Globalization.CultureInfo.InvariantCulture))).Append(aju.lbq(12075));
            }

            // This drops exactly one character, the last one appended by the final parameter block
            // that ran. When every argument is null, no block ran, and the cut falls on the base
            // path instead.
            urlBuilder.Length--;

            // The field is read once into a local, and that instance's handler and base address
            // serve this call.
            var client = _httpClient;
            // The request message is disposed when this block exits, which happens only after the
            // response has been fully handled or an exception has left it.
            using (var request = new System.Net.Http.HttpRequestMessage())
            {
                // The HTTP method is built from the aju.lbq(11934) string rather than from a
                // predefined HttpMethod property, and both methods use that same string.
                request.Method = new System.Net.Http.HttpMethod(aju.lbq(11934));
                // MediaTypeWithQualityHeaderValue.Parse throws FormatException for text that is
                // not a valid media type, which would fail every call before anything is sent.
                request.Headers.Accept.Add(System.Net.Http.Headers.MediaTypeWithQualityHeaderValue.Parse(aju.lbq(12640)));

                var url_ = urlBuilder.ToString();
                // RelativeOrAbsolute accepts a relative URL. HttpClient resolves such a URL
                // against its BaseAddress, and SendAsync throws InvalidOperationException when the
                // URL is relative and no BaseAddress is set.
                request.RequestUri = new System.Uri(url_, System.UriKind.RelativeOrAbsolute);

                // ResponseHeadersRead lets SendAsync complete once the headers arrive, leaving the
                // body to be read by the branches below. The using block disposes the response on
                // every exit, including each throw.
                using (var response_ = await client.SendAsync(request, System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false))
                {
                    // Response headers are copied first and content headers second. Because the
                    // indexer overwrites, a key present in both ends up with the content header's
                    // values. The dictionary goes to ReadObjectResponseAsync and to every
                    // exception thrown below.
                    var headers_ = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.IEnumerable<string>>();
                    foreach (var item_ in response_.Headers)
                        headers_[item_.Key] = item_.Value;
                    if (response_.Content != null && response_.Content.Headers != null)
                        foreach (var item_ in response_.Content.Headers)
                            headers_[item_.Key] = item_.Value;

                    // Only 200 and 404 have their own branches. Every other code, including other
                    // success codes such as 201 or 204, falls through to default and throws.
                    int status_ = (int)response_.StatusCode;
                    switch (status_)
                    {
                        case 200:
                            // A null Object is treated as an error rather than returned, so a
                            // completed call never yields null. A non-null empty sequence is
                            // returned as it is.
                            var objectResponse_ = await ReadObjectResponseAsync<System.Collections.Generic.IEnumerable<ZalneBex.Stock.OrderDto>>(response_, headers_, cancellationToken).ConfigureAwait(false);
                            if (objectResponse_.Object == null)
                            {
                                throw new ApiException(aju.lbq(12681), status_, objectResponse_.Text, headers_, null);
                            }
                            return objectResponse_.Object;

                        // A 404 always throws. Its body is read as a string and passed to
                        // ApiException<string> together with the raw text, so callers can catch
                        // the generic type to get the server's message.
                        case 404:
                            var objectResponse2_ = await ReadObjectResponseAsync<string>(response_, headers_, cancellationToken).ConfigureAwait(false);
                            if (objectResponse2_.Object == null)
                            {
                                // A null 404 object produces the same message and plain
                                // ApiException type as the null case of the 200 branch. Only the
                                // status code carried by the exception tells the two apart.
                                throw new ApiException(aju.lbq(12681), status_, objectResponse2_.Text, headers_, null);
                            }
                            throw new ApiException<string>(aju.lbq(12294), status_, objectResponse2_.Text, headers_, objectResponse2_.Object, null);

                        default:
                            {
                                // A null Content leaves the response text null. ReadAsStringAsync
                                // is called here without the cancellation token, so this read
                                // cannot be cancelled through it.
                                var responseData_ = response_.Content == null ? null : await response_.Content.ReadAsStringAsync().ConfigureAwait(false);
                                var responseText_ = responseData_;
                                // The message embeds the numeric status between two fixed strings.
                                // For a 503 response, the middle part is the text 503.
                                throw new ApiException(aju.lbq(12400) + $"{status_}" + aju.lbq(12454), status_, responseText_, headers_, null);
                            }
                    }
                }
            }
        }

        /// <param name="orderStatusFilter">default value is &quot;None&quot;</param>
        /// <param name="orderExpandMode">default value is &quot;Extended&quot;</param>
        /// <param name="orderDetailExpandMode">default value is &quot;Zoom&quot;</param>
        /// <param name="trackingExpandMode">default value is &quot;Extended&quot;</param>
        /// <param name="certificateExpandMode">default value is &quot;None&quot;</param>
        /// <param name="deliveryExpandMode">default value is &quot;None&quot;</param>
        /// <param name="deliveryDetailExpandMode">default value is &quot;None&quot;</param>
        /// <param name="stockArticleExpandMode">default value is &quot;Base&quot;</param>
        /// <param name="productExpandMode">default value is &quot;None&quot;</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        public async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.OrderDto>> GetOrdersByTrackingsAsync(ZalneBex.Enums.Stock.OrderStatusFilter? orderStatusFilter, ZalneBex.Enums.Stock.OrderExpandMode? orderExpandMode, ZalneBex.Enums.Stock.OrderDetailExpandMode? orderDetailExpandMode, ZalneBex.Enums.Stock.TrackingExpandMode? trackingExpandMode, ZalneBex.Enums.Stock.CertificateExpandMode? certificateExpandMode, ZalneBex.Enums.Stock.DeliveryExpandMode? deliveryExpandMode, ZalneBex.Enums.Stock.DeliveryDetailExpandMode? deliveryDetailExpandMode, ZalneBex.Enums.Stock.StockArticleExpandMode? stockArticleExpandMode, ZalneBex.Enums.Base.ProductExpandMode? productExpandMode, System.Collections.Generic.IEnumerable<int> trackingIds, System.Threading.CancellationToken cancellationToken)
        {
            // The parameters are the same optional status filter and expand modes as
            // GetOrdersAsync, without the four id filters and the production-change filter, plus a
            // sequence of tracking ids. Sending and status handling are shared with
            // GetOrdersAsync.
            var urlBuilder = new System.Text.StringBuilder();
            // The status filter and expand-mode arguments are added only when non-null, followed
            // by the tracking ids.
            urlBuilder.Append(aju.lbq(11802));
            if (orderStatusFilter != null)
            {
                // The key string aju.lbq(12105) is the same one GetOrdersAsync uses for
                // orderStatusFilter.
                urlBuilder.Append(System.Uri.EscapeDataString(aju.lbq(12105))).Append(aju.lbq(12077)).Append(System.Uri.EscapeDataString(ConvertToString(orderStatusFilter, System.Globalization.CultureInfo.InvariantCulture))).Append(aju.lbq(12075));
            }

            if (orderExpandMode != null)
            {
                urlBuilder.Append(System.Uri.EscapeDataString(aju.lbq(12187))).Append(aju.lbq(12077)).Append(System.Uri.EscapeDataString(ConvertToString(orderExpandMode, System.Globalization.CultureInfo.InvariantCulture))).Append(aju.lbq(12075));
            }

            if (orderDetailExpandMode != null)
            {
                urlBuilder.Append(System.Uri.EscapeDataString(aju.lbq(12171))).Append(aju.lbq(12077)).Append(System.Uri.EscapeDataString(ConvertToString(orderDetailExpandMode, System.Globalization.CultureInfo.InvariantCulture))).Append(aju.lbq(12075));
            }

            if (trackingExpandMode != null)
            {
                urlBuilder.Append(System.Uri.EscapeDataString(aju.lbq(12213))).Append(aju.lbq(12077)).Append(System.Uri.EscapeDataString(ConvertToString(trackingExpandMode, System.Globalization.CultureInfo.InvariantCulture))).Append(aju.lbq(12075));
            }

            if (certificateExpandMode != null)
            {
                urlBuilder.Append(System.Uri.EscapeDataString(aju.lbq(12194))).Append(aju.lbq(12077)).Append(System.Uri.EscapeDataString(ConvertToString(certificateExpandMode, System.Globalization.CultureInfo.InvariantCulture))).Append(aju.lbq(12075));
            }

            if (deliveryExpandMode != null)
            {
                urlBuilder.Append(System.Uri.EscapeDataString(aju.lbq(11785))).Append(aju.lbq(12077)).Append(System.Uri.EscapeDataString(ConvertToString(deliveryExpandMode, System.Globalization.CultureInfo.InvariantCulture))).Append(aju.lbq(12075));
            }

            if (deliveryDetailExpandMode != null)
            {
                urlBuilder.Append(System.Uri.EscapeDataString(aju.lbq(11830))).Append(aju.lbq(12077)).Append(System.Uri.EscapeDataString(ConvertToString(deliveryDetailExpandMode, System.Globalization.CultureInfo.InvariantCulture))).Append(aju.lbq(12075));
            }

            if (stockArticleExpandMode != null)
            {
                urlBuilder.Append(System.Uri.EscapeDataString(aju.lbq(11852))).Append(aju.lbq(12077)).Append(System.Uri.EscapeDataString(ConvertToString(stockArticleExpandMode, System.Globalization.CultureInfo.InvariantCulture))).Append(aju.lbq(12075));
            }

            if (productExpandMode != null)
            {
                urlBuilder.Append(System.Uri.EscapeDataString(aju.lbq(11888))).Append(aju.lbq(12077)).Append(System.Uri.EscapeDataString(ConvertToString(productExpandMode, System.Globalization.CultureInfo.InvariantCulture))).Append(aju.lbq(12075));
            }

            // A null trackingIds sends no tracking parameters. An empty sequence does the same,
            // and in both cases, with no other parameter set, the trim below then cuts the base path.
            if (trackingIds != null)
            {
                // Each id adds its own pair under the same key, aju.lbq(11831), in enumeration
                // order and without de-duplication. For example, ids {3, 7, 3} add three pairs,
                // the last of them for 3. The sequence is enumerated once, here, so a lazily built
                // sequence runs its query at this point.
                foreach (var item in trackingIds)
                { urlBuilder.Append(System.Uri.EscapeDataString(aju.lbq(11831))).Append(aju.lbq(12077)).Append(System.Uri.EscapeDataString(ConvertToString(item, System.Globalization.CultureInfo.InvariantCulture))).Append(aju.lbq(12075)); }
            }

            // Same single-character trim as in GetOrdersAsync. With no parameters, it removes the last
            // character of the base path.
            urlBuilder.Length--;

            // From here on, the request, header and status handling match GetOrdersAsync step for
            // step, and they must stay that way for callers to see the same exceptions from both
            // methods.
            var client = _httpClient;
            using (var request = new System.Net.Http.HttpRequestMessage())
            {
                request.Method = new System.Net.Http.HttpMethod(aju.lbq(11934));
                request.Headers.Accept.Add(System.Net.Http.Headers.MediaTypeWithQualityHeaderValue.Parse(aju.lbq(12640)));

                var url_ = urlBuilder.ToString();
                request.RequestUri = new System.Uri(url_, System.UriKind.RelativeOrAbsolute);

                // The cancellation token passed here covers sending and header arrival. The 200
                // and 404 branches pass it on to ReadObjectResponseAsync.
                using (var response_ = await client.SendAsync(request, System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false))
                {
                    // On duplicate keys, content headers overwrite response headers, as in
                    // GetOrdersAsync.
                    var headers_ = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.IEnumerable<string>>();
                    foreach (var item_ in response_.Headers)
                        headers_[item_.Key] = item_.Value;
                    if (response_.Content != null && response_.Content.Headers != null)
                        foreach (var item_ in response_.Content.Headers)
                            headers_[item_.Key] = item_.Value;

                    int status_ = (int)response_.StatusCode;
                    switch (status_)
                    {
                        case 200:
                            // A response for tracking ids that match nothing still comes back
                            // through this branch as an empty, non-null sequence, as long as the
                            // server answers 200 with such a body.
                            var objectResponse_ = await ReadObjectResponseAsync<System.Collections.Generic.IEnumerable<ZalneBex.Stock.OrderDto>>(response_, headers_, cancellationToken).ConfigureAwait(false);
                            if (objectResponse_.Object == null)
                            {
                                throw new ApiException(aju.lbq(12681), status_, objectResponse_.Text, headers_, null);
                            }
                            return objectResponse_.Object;

                        case 404:
                            // The 404 handling is identical to GetOrdersAsync, including the
                            // null-object case falling back to the plain ApiException with the
                            // aju.lbq(12681) message.
                            var objectResponse2_ = await ReadObjectResponseAsync<string>(response_, headers_, cancellationToken).ConfigureAwait(false);
                            if (objectResponse2_.Object == null)
                            {
                                throw new ApiException(aju.lbq(12681), status_, objectResponse2_.Text, headers_, null);
                            }
                            throw new ApiException<string>(aju.lbq(12294), status_, objectResponse2_.Text, headers_, objectResponse2_.Object, null);

                        default:
                            {
                                // As in GetOrdersAsync, the body is read without the cancellation
                                // token, and a null Content gives null text.
                                var responseData_ = response_.Content == null ? null : await response_.Content.ReadAsStringAsync().ConfigureAwait(false);
                                var responseText_ = responseData_;
                                // The thrown exception carries the status code, the raw body text
                                // and the collected headers, so callers can inspect an unexpected
                                // response without reading it again.
                                throw new ApiException(aju.lbq(12400) + $"{status_}" + aju.lbq(12454), status_, responseText_, headers_, null);
                            }
                    }
                }
            }
        }
    }
}
