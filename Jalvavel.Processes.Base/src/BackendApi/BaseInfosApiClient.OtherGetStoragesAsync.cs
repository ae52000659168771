/*
 * Builds a request URL from a fixed fragment plus optional company id and expand mode query pairs,
 * sends it through the shared _httpClient and returns the response body deserialized as a sequence
 * of StorageDto. Response and content headers are merged into one dictionary that is passed with
 * every thrown ApiException. A 200 response yields the list, a 404 response raises an ApiException
 * carrying the body as a string, and any other status raises a plain ApiException with the raw
 * body text.
 */
using Newtonsoft.Json;
using ZalneBex.Base;
using ZalneBex.Enums.Base;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Jalvavel.Processes.Base.BackendApi {
public partial class BaseInfosApiClient : BackendApiClientBase {
    public async Task<IEnumerable<StorageDto>> GetStoragesAsync(int? companyId, StorageExpandMode? storageExpandMode, CancellationToken cancellationToken) {
        var urlBuilder = new StringBuilder();
        urlBuilder.Append((global::aju.lbq(46694)));
        if (companyId != null) {
            // Key and value are each URI-escaped, and the value is converted with the invariant
            // culture, so the query does not vary with the thread's culture settings.
            urlBuilder.Append(Uri.EscapeDataString((global::aju.lbq(46793)))).Append((global::aju.lbq(46847))).Append(Uri.EscapeDataString(ConvertToString(companyId, global::System.Globalization.CultureInfo.InvariantCulture))).Append((global::aju.lbq(46845)));
        }
        if (storageExpandMode != null) {
            urlBuilder.Append(Uri.EscapeDataString((global::aju.lbq(46843)))).Append((global::aju.lbq(46847))).Append(Uri.EscapeDataString(ConvertToString(storageExpandMode, global::System.Globalization.CultureInfo.InvariantCulture))).Append((global::aju.lbq(46845)));
        }
        // Drops one character from the end of the built string: with parameters this trims the
        // fragment appended after the last value, and with neither parameter set it trims the end
        // of the first fragment.
        urlBuilder.Length--;

        var client = _httpClient;
        var disposeClient = false;
        try {
            using (var request = new HttpRequestMessage()) {
                request.Method = new HttpMethod((global::aju.lbq(46825)));
                request.Headers.Accept.Add(MediaTypeWithQualityHeaderValue.Parse((global::aju.lbq(46821))));

                var requestUrl = urlBuilder.ToString();
                // RelativeOrAbsolute accepts either form; HttpClient resolves a relative URI
                // against its BaseAddress.
                request.RequestUri = new Uri(requestUrl, global::System.UriKind.RelativeOrAbsolute);

                // ResponseHeadersRead returns as soon as the headers arrive, so the body is read
                // later by the status-specific branches below.
                var response = await client.SendAsync(request, global::System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false);
                var disposeResponse = true;
                try {
                    // Content headers are copied over the response headers, so on a duplicate key
                    // the content header's value wins.
                    var headers = response.Headers.ToDictionary(h_ => h_.Key, h_ => h_.Value);
                    if (response.Content != null && response.Content.Headers != null) {
                        foreach (var item in response.Content.Headers)
                            headers[item.Key] = item.Value;
                    }

                    var status = (int)response.StatusCode;
                    switch (response.StatusCode) {
                        case global::System.Net.HttpStatusCode.OK: {
                            var result = await ReadObjectResponseAsync<IEnumerable<StorageDto>>(response, headers, cancellationToken).ConfigureAwait(false);
                            // A body that deserializes to null, such as a literal null, is treated
                            // as an error rather than returned.
                            if (result.Object == null)
                                throw new ApiException((global::aju.lbq(47380)), status, result.Text, headers, null);
                            return result.Object;
                        }
                        case global::System.Net.HttpStatusCode.NotFound: {
                            // Even when the 404 body deserializes to a string, the method still
                            // ends in an exception, never a return value.
                            var result = await ReadObjectResponseAsync<string>(response, headers, cancellationToken).ConfigureAwait(false);
                            if (result.Object == null)
                                throw new ApiException((global::aju.lbq(47380)), status, result.Text, headers, null);
                            throw new ApiException<string>((global::aju.lbq(47402)), status, result.Text, headers, result.Object, null);
                        }
                        default: {
                            var responseData = response.Content == null ? null : await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                            throw new ApiException((global::aju.lbq(47350)) + status.ToString() + (global::aju.lbq(47934)), status, responseData, headers, null);
                        }
                    }
                } finally {
                    if (disposeResponse)
                        response.Dispose();
                }
            }
        } finally {
            if (disposeClient)
                client.Dispose();
        }
    }
}
}
