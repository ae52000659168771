/*
 * Wraps two backend HTTP queries for workstation analysis data, each returning a deserialized list
 * filtered by company, workstation and period. Both methods take the same path: build a URL from a
 * base string plus one escaped name-value pair for each non-null argument, send it through the
 * shared _httpClient with the caller's cancellation token, merge the response and content headers,
 * and branch on the status code. A 200 body is read through ReadObjectResponseAsync into the list
 * type. A 500 body is read as an ErrorResponse and thrown inside ApiException<ErrorResponse>, and
 * 400, 415 and every other code throw ApiException with the raw body text. The response is
 * disposed whether the method returns or throws.
 */
namespace Jalvavel.Processes.Base.BackendApi
{
    #pragma warning disable 1591

    using System = global::System;

    public partial class WorkstationAnalysisApiClient : BackendApiClientBase
    {
        /// <summary>Gets grouped alarms and messages for a workstation within a specific period</summary>
        /// <param name="companyId">The company identifier.</param>
        /// <param name="periodType">The period type.</param>
        /// <param name="periodIndex">The period index.</param>
        /// <param name="workstationId">The workstation identifier.</param>
        /// <param name="compareWorkstationId">Optional workstation identifier for comparison.</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        public virtual async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Analysis.GroupedAlarmAndMessageDetailsDto>> GetGroupedAlarmAndMessageDetails2Async(int? companyId, ZalneBex.Enums.Analysis.PeriodType? periodType, int? periodIndex, int? workstationId, int? compareWorkstationId, System.Threading.CancellationToken cancellationToken)
        {
            // The query string is built by hand, and null arguments are left out entirely rather
            // than sent empty, so the server only sees the filters the caller supplied.
            var urlBuilder_ = new System.Text.StringBuilder();
            // Base text shared with GetAlarmAndMessageSummaries2Async; every parameter pair is
            // appended directly after it.
            urlBuilder_.Append(global::aju.lbq(44190));
            if (companyId != null) {
            // Name and value are each escaped with Uri.EscapeDataString, so reserved characters
            // cannot break the query. The value is first turned to text by ConvertToString with
            // the invariant culture, so it does not vary with the machine's locale. Each pair ends
            // with the same trailing separator.
            urlBuilder_.Append(System.Uri.EscapeDataString(global::aju.lbq(44812))).Append(global::aju.lbq(44859)).Append(System.Uri.EscapeDataString(ConvertToString(companyId, System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(44891));
            }
            if (periodType != null) {
            // The enum goes through the same ConvertToString path as the integers, so its text
            // form is whatever that helper produces for PeriodType.
            urlBuilder_.Append(System.Uri.EscapeDataString(global::aju.lbq(44897))).Append(global::aju.lbq(44859)).Append(System.Uri.EscapeDataString(ConvertToString(periodType, System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(44891));
            }
            if (periodIndex != null) {
            urlBuilder_.Append(System.Uri.EscapeDataString(global::aju.lbq(44950))).Append(global::aju.lbq(44859)).Append(System.Uri.EscapeDataString(ConvertToString(periodIndex, System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(44891));
            }
            if (workstationId != null) {
            // Pairs follow argument order. For example, companyId 3 and workstationId 7 with the
            // rest null give the base text, then the companyId pair, then the workstationId pair.
            urlBuilder_.Append(System.Uri.EscapeDataString(global::aju.lbq(44938))).Append(global::aju.lbq(44859)).Append(System.Uri.EscapeDataString(ConvertToString(workstationId, System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(44891));
            }
            if (compareWorkstationId != null) {
            urlBuilder_.Append(System.Uri.EscapeDataString(global::aju.lbq(44985))).Append(global::aju.lbq(44859)).Append(System.Uri.EscapeDataString(ConvertToString(compareWorkstationId, System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(44891));
            }
            // Removes the single final character from the builder. When at least one pair was
            // appended, that is the last character of the trailing separator.
            urlBuilder_.Length--;

            // Local alias of the shared field. Only the request and response are disposed here,
            // never the client.
            var client_ = _httpClient;
            try {
                // The using block disposes the request after the response has been handled,
                // including when an exception escapes.
                using (var request_ = new System.Net.Http.HttpRequestMessage())
                {
                    request_.Method = new System.Net.Http.HttpMethod(global::aju.lbq(44964));
                    // MediaTypeWithQualityHeaderValue.Parse throws FormatException if the text is
                    // not a valid media type.
                    request_.Headers.Accept.Add(System.Net.Http.Headers.MediaTypeWithQualityHeaderValue.Parse(global::aju.lbq(44960)));

                    var url_ = urlBuilder_.ToString();
                    // RelativeOrAbsolute lets a relative URL resolve against the HttpClient's
                    // BaseAddress, while an absolute one is used as is.
                    request_.RequestUri = new System.Uri(url_, System.UriKind.RelativeOrAbsolute);

                    // ResponseHeadersRead makes SendAsync return once the headers arrive, leaving
                    // the body unread on the connection. That is why the response is disposed in
                    // the finally block below.
                    var response_ = await client_.SendAsync(request_, System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false);
                    try
                    {
                        // Response headers and content headers go into one dictionary so the
                        // reader and every ApiException get the full set. A content header with
                        // the same name overwrites the response header.
                        var headers_ = System.Linq.Enumerable.ToDictionary(response_.Headers, h_ => h_.Key, h_ => h_.Value);
                        if (response_.Content != null && response_.Content.Headers != null)
                        {
                            foreach (var item_ in response_.Content.Headers)
                                headers_[item_.Key] = item_.Value;
                        }

                        // The status is compared as an integer, so codes without a named
                        // HttpStatusCode member still reach the final branch.
                        var status_ = (int)response_.StatusCode;
                        if (status_ == 200)
                        {
                            var objectResponse_ = await ReadObjectResponseAsync<System.Collections.Generic.IEnumerable<ZalneBex.Analysis.GroupedAlarmAndMessageDetailsDto>>(response_, headers_, cancellationToken).ConfigureAwait(false);
                            // A 200 whose body deserializes to null is treated as an error instead
                            // of handing null to the caller.
                            if (objectResponse_.Object == null)
                            {
                                throw new ApiException(global::aju.lbq(45025), status_, objectResponse_.Text, headers_, null);
                            }
                            return objectResponse_.Object;
                        }
                        else if (status_ == 500)
                        {
                            // For 500, parsing the body as ErrorResponse lets callers catch
                            // ApiException<ErrorResponse> and inspect the structured error.
                            var objectResponse_ = await ReadObjectResponseAsync<ZalneBex.Exceptions.ErrorResponse>(response_, headers_, cancellationToken).ConfigureAwait(false);
                            if (objectResponse_.Object == null)
                            {
                                // If the 500 body yields no ErrorResponse object, a plain
                                // ApiException carrying the raw text is thrown instead.
                                throw new ApiException(global::aju.lbq(45025), status_, objectResponse_.Text, headers_, null);
                            }
                            throw new ApiException<ZalneBex.Exceptions.ErrorResponse>(global::aju.lbq(44595), status_, objectResponse_.Text, headers_, objectResponse_.Object, null);
                        }
                        else if (status_ == 400)
                        {
                            // For 400 the body is not parsed, and missing content becomes an empty
                            // string.
                            string responseText_ = ( response_.Content == null ) ? string.Empty : await response_.Content.ReadAsStringAsync().ConfigureAwait(false);
                            throw new ApiException(global::aju.lbq(44595), status_, responseText_, headers_, null);
                        }
                        else if (status_ == 415)
                        {
                            string responseText_ = ( response_.Content == null ) ? string.Empty : await response_.Content.ReadAsStringAsync().ConfigureAwait(false);
                            throw new ApiException(global::aju.lbq(44595), status_, responseText_, headers_, null);
                        }
                        else
                        {
                            // Unlisted codes such as 404 or 503 land here. Unlike 400 and 415,
                            // missing content gives null text rather than an empty string.
                            var responseText_ = ( response_.Content == null ) ? null : await response_.Content.ReadAsStringAsync().ConfigureAwait(false);
                            // The message places the numeric code between two fixed pieces, so a
                            // 404 appears in it as the text 404.
                            throw new ApiException(global::aju.lbq(44732) + status_.ToString() + global::aju.lbq(44740), status_, responseText_, headers_, null);
                        }
                    }
                    finally
                    {
                        // Releases the connection held open by ResponseHeadersRead. Every branch
                        // reads what it needs from the body before this runs.
                        if (response_ != null) response_.Dispose();
                    }
                }
            }
            finally
            {
                {}
            }
        }
        /// <summary>Gets alarm and message summaries for a workstation within a specific period</summary>
        /// <param name="companyId">The company identifier.</param>
        /// <param name="workstationId">The workstation identifier.</param>
        /// <param name="periodType">The period type.</param>
        /// <param name="periodIndex">The period index.</param>
        /// <param name="comparePeriodIndex">Optional period index for comparison period.</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        public virtual async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Analysis.AlarmAndMessageSummaryDto>> GetAlarmAndMessageSummaries2Async(int? companyId, int? workstationId, ZalneBex.Enums.Analysis.PeriodType? periodType, int? periodIndex, int? comparePeriodIndex, System.Threading.CancellationToken cancellationToken)
        {
            // Same URL construction as GetGroupedAlarmAndMessageDetails2Async, except
            // workstationId comes second. With all five arguments set, the pairs appear as
            // companyId, workstationId, periodType, periodIndex, comparePeriodIndex.
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(global::aju.lbq(44190));
            if (companyId != null) {
            urlBuilder_.Append(System.Uri.EscapeDataString(global::aju.lbq(44812))).Append(global::aju.lbq(44859)).Append(System.Uri.EscapeDataString(ConvertToString(companyId, System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(44891));
            }
            if (workstationId != null) {
            urlBuilder_.Append(System.Uri.EscapeDataString(global::aju.lbq(44938))).Append(global::aju.lbq(44859)).Append(System.Uri.EscapeDataString(ConvertToString(workstationId, System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(44891));
            }
            if (periodType != null) {
            // periodType and periodIndex reuse the parameter names of the other method, so both
            // endpoints receive these filters under identical keys.
            urlBuilder_.Append(System.Uri.EscapeDataString(global::aju.lbq(44897))).Append(global::aju.lbq(44859)).Append(System.Uri.EscapeDataString(ConvertToString(periodType, System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(44891));
            }
            if (periodIndex != null) {
            urlBuilder_.Append(System.Uri.EscapeDataString(global::aju.lbq(44950))).Append(global::aju.lbq(44859)).Append(System.Uri.EscapeDataString(ConvertToString(periodIndex, System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(44891));
            }
            if (comparePeriodIndex != null) {
            // comparePeriodIndex is the only argument whose name the other method does not use. A
            // null value leaves the comparison period out of the query.
            urlBuilder_.Append(System.Uri.EscapeDataString(global::aju.lbq(45298))).Append(global::aju.lbq(44859)).Append(System.Uri.EscapeDataString(ConvertToString(comparePeriodIndex, System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(44891));
            }
            // Trims one character, exactly as in the other method.
            urlBuilder_.Length--;

            var client_ = _httpClient;
            try {
                using (var request_ = new System.Net.Http.HttpRequestMessage())
                {
                    // The request method and Accept value match the other method.
                    request_.Method = new System.Net.Http.HttpMethod(global::aju.lbq(44964));
                    request_.Headers.Accept.Add(System.Net.Http.Headers.MediaTypeWithQualityHeaderValue.Parse(global::aju.lbq(44960)));

                    var url_ = urlBuilder_.ToString();
                    request_.RequestUri = new System.Uri(url_, System.UriKind.RelativeOrAbsolute);

                    // Headers-only completion again, so the body stays open until the response is
                    // disposed below.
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
                        if (status_ == 200)
                        {
                            // On 200 the body is deserialized as AlarmAndMessageSummaryDto items
                            // rather than grouped details. The remaining branches mirror the first
                            // method.
                            var objectResponse_ = await ReadObjectResponseAsync<System.Collections.Generic.IEnumerable<ZalneBex.Analysis.AlarmAndMessageSummaryDto>>(response_, headers_, cancellationToken).ConfigureAwait(false);
                            if (objectResponse_.Object == null)
                            {
                                throw new ApiException(global::aju.lbq(45025), status_, objectResponse_.Text, headers_, null);
                            }
                            return objectResponse_.Object;
                        }
                        else if (status_ == 500)
                        {
                            // A 500 yields the typed ApiException carrying the parsed
                            // ErrorResponse.
                            var objectResponse_ = await ReadObjectResponseAsync<ZalneBex.Exceptions.ErrorResponse>(response_, headers_, cancellationToken).ConfigureAwait(false);
                            if (objectResponse_.Object == null)
                            {
                                throw new ApiException(global::aju.lbq(45025), status_, objectResponse_.Text, headers_, null);
                            }
                            throw new ApiException<ZalneBex.Exceptions.ErrorResponse>(global::aju.lbq(44595), status_, objectResponse_.Text, headers_, objectResponse_.Object, null);
                        }
                        else if (status_ == 400)
                        {
                            string responseText_ = ( response_.Content == null ) ? string.Empty : await response_.Content.ReadAsStringAsync().ConfigureAwait(false);
                            throw new ApiException(global::aju.lbq(44595), status_, responseText_, headers_, null);
                        }
                        else if (status_ == 415)
                        {
                            string responseText_ = ( response_.Content == null ) ? string.Empty : await response_.Content.ReadAsStringAsync().ConfigureAwait(false);
                            throw new ApiException(global::aju.lbq(44595), status_, responseText_, headers_, null);
                        }
                        else
                        {
                            // Fallback for any other status, with null text when there is no
                            // content.
                            var responseText_ = ( response_.Content == null ) ? null : await response_.Content.ReadAsStringAsync().ConfigureAwait(false);
                            throw new ApiException(global::aju.lbq(44732) + status_.ToString() + global::aju.lbq(44740), status_, responseText_, headers_, null);
                        }
                    }
                    finally
                    {
                        // Always runs, so the response is released whether the list is returned or
                        // an exception is thrown.
                        if (response_ != null) response_.Dispose();
                    }
                }
            }
            finally
            {
                {}
            }
        }
    }
}
