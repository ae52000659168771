using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Jalvavel.Processes.Base.BackendApi
{
    public partial class WorkstationAnalysisApiClient : BackendApiClientBase
    {
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        public async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Analysis.GroupedAlarmAndMessageDetailsDto>> GetGroupedAlarmAndMessageDetailsAsync(global::System.Nullable<int> companyId, global::System.Nullable<int> workstationId, global::System.Nullable<ZalneBex.Enums.Analysis.PeriodType> periodType, global::System.Nullable<int> periodIndex, global::System.Nullable<int> comparePeriodIndex, System.Threading.CancellationToken cancellationToken)
        {
            var client_ = _httpClient;
            try
            {
                var urlBuilder_ = new System.Text.StringBuilder();
                urlBuilder_.Append(global::aju.lbq(39563));
                if (companyId != null)
                {
                    urlBuilder_.Append(System.Uri.EscapeDataString(global::aju.lbq(39672))).Append(global::aju.lbq(40575)).Append(System.Uri.EscapeDataString(ConvertToString(companyId, global::System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(40549));
                }
                if (workstationId != null)
                {
                    urlBuilder_.Append(System.Uri.EscapeDataString(global::aju.lbq(40601))).Append(global::aju.lbq(40575)).Append(System.Uri.EscapeDataString(ConvertToString(workstationId, global::System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(40549));
                }
                if (periodType != null)
                {
                    urlBuilder_.Append(System.Uri.EscapeDataString(global::aju.lbq(41616))).Append(global::aju.lbq(40575)).Append(System.Uri.EscapeDataString(ConvertToString(periodType, global::System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(40549));
                }
                if (periodIndex != null)
                {
                    urlBuilder_.Append(System.Uri.EscapeDataString(global::aju.lbq(41605))).Append(global::aju.lbq(40575)).Append(System.Uri.EscapeDataString(ConvertToString(periodIndex, global::System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(40549));
                }
                if (comparePeriodIndex != null)
                {
                    urlBuilder_.Append(System.Uri.EscapeDataString(global::aju.lbq(41632))).Append(global::aju.lbq(40575)).Append(System.Uri.EscapeDataString(ConvertToString(comparePeriodIndex, global::System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(40549));
                }
                urlBuilder_.Length--;
                var disposeClient_ = false;
                try
                {
                    using (var request_ = new System.Net.Http.HttpRequestMessage())
                    {
                        request_.Method = new System.Net.Http.HttpMethod(global::aju.lbq(41699));
                        request_.Headers.Accept.Add(System.Net.Http.Headers.MediaTypeWithQualityHeaderValue.Parse(global::aju.lbq(42303)));
                        var url_ = urlBuilder_.ToString();
                        request_.RequestUri = new System.Uri(url_, System.UriKind.RelativeOrAbsolute);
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
                                var objectResponse_ = await ReadObjectResponseAsync<System.Collections.Generic.IEnumerable<ZalneBex.Analysis.GroupedAlarmAndMessageDetailsDto>>(response_, headers_, cancellationToken).ConfigureAwait(false);
                                if (objectResponse_.Object == null)
                                {
                                    throw new ApiException(global::aju.lbq(42286), status_, objectResponse_.Text, headers_, null);
                                }
                                return objectResponse_.Object;
                            }
                            else
                            if (status_ == 500)
                            {
                                var objectResponse_ = await ReadObjectResponseAsync<ZalneBex.Exceptions.ErrorResponse>(response_, headers_, cancellationToken).ConfigureAwait(false);
                                if (objectResponse_.Object == null)
                                {
                                    throw new ApiException(global::aju.lbq(42286), status_, objectResponse_.Text, headers_, null);
                                }
                                throw new ApiException<ZalneBex.Exceptions.ErrorResponse>(global::aju.lbq(42356), status_, objectResponse_.Text, headers_, objectResponse_.Object, null);
                            }
                            else
                            if (status_ == 400)
                            {
                                var responseText_ = (response_.Content == null) ? string.Empty : await response_.Content.ReadAsStringAsync().ConfigureAwait(false);
                                throw new ApiException(global::aju.lbq(42356), status_, responseText_, headers_, null);
                            }
                            else
                            if (status_ == 415)
                            {
                                var responseText_ = (response_.Content == null) ? string.Empty : await response_.Content.ReadAsStringAsync().ConfigureAwait(false);
                                throw new ApiException(global::aju.lbq(42356), status_, responseText_, headers_, null);
                            }
                            else
                            {
                                var responseText_ = (response_.Content == null) ? null : await response_.Content.ReadAsStringAsync().ConfigureAwait(false);
                                throw new ApiException(global::aju.lbq(42424) + status_.ToString() + global::aju.lbq(42432), status_, responseText_, headers_, null);
                            }
                        }
                        finally
                        {
                            if (response_ != null) response_.Dispose();
                        }
                    }
                }
                finally
                {
                    if (disposeClient_)
                        client_.Dispose();
                }
            }
            finally
            {
            }
        }

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        public async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Analysis.GroupedAlarmAndMessageDetailsDto>> GetGroupedAlarmAndMessageCompareDetailsAsync(global::System.Nullable<int> companyId, global::System.Nullable<ZalneBex.Enums.Analysis.PeriodType> periodType, global::System.Nullable<int> periodIndex, global::System.Nullable<int> workstationId, global::System.Nullable<int> compareWorkstationId, System.Threading.CancellationToken cancellationToken)
        {
            var client_ = _httpClient;
            try
            {
                var urlBuilder_ = new System.Text.StringBuilder();
                urlBuilder_.Append(global::aju.lbq(42434));
                if (companyId != null)
                {
                    urlBuilder_.Append(System.Uri.EscapeDataString(global::aju.lbq(39672))).Append(global::aju.lbq(40575)).Append(System.Uri.EscapeDataString(ConvertToString(companyId, global::System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(40549));
                }
                if (periodType != null)
                {
                    urlBuilder_.Append(System.Uri.EscapeDataString(global::aju.lbq(41616))).Append(global::aju.lbq(40575)).Append(System.Uri.EscapeDataString(ConvertToString(periodType, global::System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(40549));
                }
                if (periodIndex != null)
                {
                    urlBuilder_.Append(System.Uri.EscapeDataString(global::aju.lbq(41605))).Append(global::aju.lbq(40575)).Append(System.Uri.EscapeDataString(ConvertToString(periodIndex, global::System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(40549));
                }
                if (workstationId != null)
                {
                    urlBuilder_.Append(System.Uri.EscapeDataString(global::aju.lbq(40601))).Append(global::aju.lbq(40575)).Append(System.Uri.EscapeDataString(ConvertToString(workstationId, global::System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(40549));
                }
                if (compareWorkstationId != null)
                {
                    urlBuilder_.Append(System.Uri.EscapeDataString(global::aju.lbq(42467))).Append(global::aju.lbq(40575)).Append(System.Uri.EscapeDataString(ConvertToString(compareWorkstationId, global::System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(40549));
                }
                urlBuilder_.Length--;
                var disposeClient_ = false;
                try
                {
                    using (var request_ = new System.Net.Http.HttpRequestMessage())
                    {
                        request_.Method = new System.Net.Http.HttpMethod(global::aju.lbq(41699));
                        request_.Headers.Accept.Add(System.Net.Http.Headers.MediaTypeWithQualityHeaderValue.Parse(global::aju.lbq(42303)));
                        var url_ = urlBuilder_.ToString();
                        request_.RequestUri = new System.Uri(url_, System.UriKind.RelativeOrAbsolute);
                        var response_ = await client_.SendAsync(request_, System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false);
                        try
                        {
                            var headers_ = System.Linq.Enumerable.ToDictionary(response_.Headers, h_ => h_.Key, h_ => h_.Value);
                            if (response_.Content != null && response_.Content.Headers != null)
                            {
                                foreach (var item_ in response_.Content.Headers)
                                    headers_[item_.Key] = item_.Value;
                            }

                            var status_ = ((int)response_.StatusCode).ToString();
                            if (status_ == global::aju.lbq(42418))
                            {
                                var objectResponse_ = await ReadObjectResponseAsync<System.Collections.Generic.IEnumerable<ZalneBex.Analysis.GroupedAlarmAndMessageDetailsDto>>(response_, headers_, cancellationToken).ConfigureAwait(false);
                                if (objectResponse_.Object == null)
                                {
                                    throw new ApiException(global::aju.lbq(42286), (int)response_.StatusCode, objectResponse_.Text, headers_, null);
                                }
                                return objectResponse_.Object;
                            }
                            else
                            if (status_ == global::aju.lbq(42420))
                            {
                                var objectResponse_ = await ReadObjectResponseAsync<ZalneBex.Exceptions.ErrorResponse>(response_, headers_, cancellationToken).ConfigureAwait(false);
                                if (objectResponse_.Object == null)
                                {
                                    throw new ApiException(global::aju.lbq(42286), (int)response_.StatusCode, objectResponse_.Text, headers_, null);
                                }
                                throw new ApiException<ZalneBex.Exceptions.ErrorResponse>(global::aju.lbq(42356), (int)response_.StatusCode, objectResponse_.Text, headers_, objectResponse_.Object, null);
                            }
                            else
                            if (status_ == global::aju.lbq(42408))
                            {
                                var responseText_ = (response_.Content == null) ? global::aju.lbq(32) : await response_.Content.ReadAsStringAsync().ConfigureAwait(false);
                                throw new ApiException(global::aju.lbq(42356), (int)response_.StatusCode, responseText_, headers_, null);
                            }
                            else
                            if (status_ == global::aju.lbq(42409))
                            {
                                var responseText_ = (response_.Content == null) ? global::aju.lbq(32) : await response_.Content.ReadAsStringAsync().ConfigureAwait(false);
                                throw new ApiException(global::aju.lbq(42356), (int)response_.StatusCode, responseText_, headers_, null);
                            }
                            else
                            {
                                var responseText_ = (response_.Content == null) ? null : await response_.Content.ReadAsStringAsync().ConfigureAwait(false);
                                throw new ApiException(global::aju.lbq(42424) + status_.ToString() + global::aju.lbq(42432), (int)response_.StatusCode, responseText_, headers_, null);
                            }
                        }
                        finally
                        {
                            if (response_ != null) response_.Dispose();
                        }
                    }
                }
                finally
                {
                    if (disposeClient_)
                        client_.Dispose();
                }
            }
            finally
            {
            }
        }
    }
}
