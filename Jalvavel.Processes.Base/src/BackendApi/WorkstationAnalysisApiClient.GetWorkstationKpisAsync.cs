using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Jalvavel.Processes.Base.BackendApi
{
    public partial class WorkstationAnalysisApiClient : BackendApiClientBase
    {
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        public async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Analysis.KpiResponseDto>> GetWorkstationKpisAsync(ZalneBex.Analysis.KpiRequestDto kpiRequestDto, System.Threading.CancellationToken cancellationToken)
        {
            var client_ = _httpClient;
            try
            {
                using (var request_ = new System.Net.Http.HttpRequestMessage())
                {
                    var content_ = new System.Net.Http.StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(
                        kpiRequestDto, _settings.Value));
                    content_.Headers.ContentType = System.Net.Http.Headers.MediaTypeHeaderValue.Parse(global::aju.lbq(41296));
                    request_.Content = content_;
                    request_.Method = new System.Net.Http.HttpMethod(global::aju.lbq(41302));
                    var urlBuilder_ = new System.Text.StringBuilder();
                    urlBuilder_.Append(global::aju.lbq(40675));

                    var url_ = urlBuilder_.ToString();
                    request_.RequestUri = new System.Uri(url_, System.UriKind.RelativeOrAbsolute);

                    request_.Headers.Accept.Add(System.Net.Http.Headers.MediaTypeWithQualityHeaderValue.Parse(global::aju.lbq(41296)));

                    var response_ = await client_.SendAsync(request_, System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false);
                    try
                    {
                        var headers_ = System.Linq.Enumerable.ToDictionary(response_.Headers, h_ => h_.Key, h_ => h_.Value);
                        if (response_.Content != null && response_.Content.Headers != null)
                        {
                            foreach (var item_ in response_.Content.Headers)
                                headers_[item_.Key] = item_.Value;
                        }

                        var status_ = (int) response_.StatusCode;
                        switch (status_)
                        {
                            case 200:
                                var objectResponse_ = await ReadObjectResponseAsync<System.Collections.Generic.IEnumerable<ZalneBex.Analysis.KpiResponseDto>>(response_, headers_, cancellationToken).ConfigureAwait(false);
                                if (objectResponse_.Object == null)
                                {
                                    throw new ApiException(global::aju.lbq(41329), status_, objectResponse_.Text, headers_, null);
                                }

                                return objectResponse_.Object;
                            case 500:
                                var result500 = await ReadObjectResponseAsync<ZalneBex.Exceptions.ErrorResponse>(response_, headers_, cancellationToken).ConfigureAwait(false);
                                if (result500.Object == null)
                                {
                                    throw new ApiException(global::aju.lbq(41329), status_, result500.Text, headers_, null);
                                }

                                throw new ApiException<ZalneBex.Exceptions.ErrorResponse>(global::aju.lbq(41395), status_, result500.Text, headers_, result500.Object, null);
                            case 400:
                                string responseText = response_.Content == null ? string.Empty : await response_.Content.ReadAsStringAsync().ConfigureAwait(false);
                                throw new ApiException(global::aju.lbq(41395), status_, responseText, headers_, null);
                            case 415:
                                string responseText1 = response_.Content == null ? string.Empty : await response_.Content.ReadAsStringAsync().ConfigureAwait(false);
                                throw new ApiException(global::aju.lbq(41395), status_, responseText1, headers_, null);
                            default:
                                string responseText2 = response_.Content == null ? null : await response_.Content.ReadAsStringAsync().ConfigureAwait(false);
                                throw new ApiException(global::aju.lbq(41420) + status_.ToString() + global::aju.lbq(40974), status_, responseText2, headers_, null);
                        }
                    }
                    finally
                    {
                        if (response_ != null)
                            response_.Dispose();
                    }
                }
            }
            finally
            {
            }
        }

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        public async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Analysis.KpiByPeriodDto>> GetWorkstationKpisByYearAsync(System.Nullable<int> companyId, System.Nullable<int> workstationId, System.Nullable<ZalneBex.Enums.Analysis.PeriodType> periodType, System.Nullable<int> periodIndex, System.Nullable<int> comparePeriodIndex, System.Threading.CancellationToken cancellationToken)
        {
            var client_ = _httpClient;
            try
            {
                using (var request_ = new System.Net.Http.HttpRequestMessage())
                {
                    request_.Method = new System.Net.Http.HttpMethod(global::aju.lbq(34519));
                    var urlBuilder_ = new System.Text.StringBuilder();
                    urlBuilder_.Append(global::aju.lbq(34576));
                    urlBuilder_.Append(System.Uri.EscapeDataString(companyId.ToString()));
                    urlBuilder_.Append(global::aju.lbq(34630));
                    urlBuilder_.Append(System.Uri.EscapeDataString(workstationId.ToString()));
                    urlBuilder_.Append(global::aju.lbq(34639));
                    urlBuilder_.Append(System.Uri.EscapeDataString(periodType.ToString()));
                    urlBuilder_.Append(global::aju.lbq(34655));
                    urlBuilder_.Append(System.Uri.EscapeDataString(periodIndex.ToString()));
                    urlBuilder_.Append(global::aju.lbq(34684));
                    urlBuilder_.Append(System.Uri.EscapeDataString(comparePeriodIndex.ToString()));
                    urlBuilder_.Append(global::aju.lbq(38924));

                    var url_ = urlBuilder_.ToString();
                    request_.RequestUri = new System.Uri(url_, System.UriKind.RelativeOrAbsolute);

                    request_.Headers.Accept.Add(System.Net.Http.Headers.MediaTypeWithQualityHeaderValue.Parse(global::aju.lbq(41296)));

                    var response_ = await client_.SendAsync(request_, System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false);
                    try
                    {
                        var headers_ = System.Linq.Enumerable.ToDictionary(response_.Headers, h_ => h_.Key, h_ => h_.Value);
                        if (response_.Content != null && response_.Content.Headers != null)
                        {
                            foreach (var item_ in response_.Content.Headers)
                                headers_[item_.Key] = item_.Value;
                        }

                        var status_ = (int) response_.StatusCode;
                        switch (status_)
                        {
                            case 200:
                                var objectResponse_ = await ReadObjectResponseAsync<System.Collections.Generic.IEnumerable<ZalneBex.Analysis.KpiByPeriodDto>>(response_, headers_, cancellationToken).ConfigureAwait(false);
                                if (objectResponse_.Object == null)
                                {
                                    throw new ApiException(global::aju.lbq(41329), status_, objectResponse_.Text, headers_, null);
                                }

                                return objectResponse_.Object;
                            case 500:
                                var result500 = await ReadObjectResponseAsync<ZalneBex.Exceptions.ErrorResponse>(response_, headers_, cancellationToken).ConfigureAwait(false);
                                if (result500.Object == null)
                                {
                                    throw new ApiException(global::aju.lbq(41329), status_, result500.Text, headers_, null);
                                }

                                throw new ApiException<ZalneBex.Exceptions.ErrorResponse>(global::aju.lbq(41395), status_, result500.Text, headers_, result500.Object, null);
                            case 400:
                                string responseText = response_.Content == null ? string.Empty : await response_.Content.ReadAsStringAsync().ConfigureAwait(false);
                                throw new ApiException(global::aju.lbq(41395), status_, responseText, headers_, null);
                            case 415:
                                string responseText1 = response_.Content == null ? string.Empty : await response_.Content.ReadAsStringAsync().ConfigureAwait(false);
                                throw new ApiException(global::aju.lbq(41395), status_, responseText1, headers_, null);
                            default:
                                string responseText2 = response_.Content == null ? null : await response_.Content.ReadAsStringAsync().ConfigureAwait(false);
                                throw new ApiException(global::aju.lbq(41420) + status_.ToString() + global::aju.lbq(40974), status_, responseText2, headers_, null);
                        }
                    }
                    finally
                    {
                        if (response_ != null)
                            response_.Dispose();
                    }
                }
            }
            finally
            {
            }
        }
    }
}
