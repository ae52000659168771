namespace Jalvavel.Processes.Base.BackendApi
{
    using System = global::System;

    public partial class TrackingApiClient : BackendApiClientBase
    {
        
		public async global::System.Threading.Tasks.Task<string> EncodeCertificateIdAsync(int certificateId, global::System.Threading.CancellationToken cancellationToken)
        {
            var client_ = _httpClient;
            var disposeClient_ = false;
            try
            {
                using (var request_ = new global::System.Net.Http.HttpRequestMessage())
                {
                    var urlBuilder_ = new global::System.Text.StringBuilder();

                    urlBuilder_.Append(global::aju.lbq(19132));
                    urlBuilder_.Append(System.Uri.EscapeDataString(global::aju.lbq(19162)) + global::aju.lbq(19148)).Append(System.Uri.EscapeDataString(ConvertToString(certificateId, global::System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(19146));
                    urlBuilder_.Length--;

                    request_.Method = new global::System.Net.Http.HttpMethod(global::aju.lbq(19144));
                    request_.Headers.Accept.Add(global::System.Net.Http.Headers.MediaTypeWithQualityHeaderValue.Parse(global::aju.lbq(19137)));

                    var url_ = urlBuilder_.ToString();
                    request_.RequestUri = new global::System.Uri(url_, global::System.UriKind.RelativeOrAbsolute);

                    var response_ = await client_.SendAsync(request_, global::System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false);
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
                        switch (status_)
                        {
                            case 200:
                                {
                                    var objectResponse_ = await ReadObjectResponseAsync<string>(response_, headers_, cancellationToken).ConfigureAwait(false);
                                    if (objectResponse_.Object == null)
                                    {
                                        throw new ApiException(global::aju.lbq(19184), status_, objectResponse_.Text, headers_, null);
                                    }
                                    return objectResponse_.Object;
                                }

                            case 404:
                                {
                                    var objectResponse_ = await ReadObjectResponseAsync<string>(response_, headers_, cancellationToken).ConfigureAwait(false);
                                    if (objectResponse_.Object == null)
                                    {
                                        throw new ApiException(global::aju.lbq(19184), status_, objectResponse_.Text, headers_, null);
                                    }
                                    throw new ApiException<string>(global::aju.lbq(19798), status_, objectResponse_.Text, headers_, objectResponse_.Object, null);
                                }

                            case 500:
                                {
                                    var objectResponse_ = await ReadObjectResponseAsync<global::ZalneBex.Exceptions.ErrorResponse>(response_, headers_, cancellationToken).ConfigureAwait(false);
                                    if (objectResponse_.Object == null)
                                    {
                                        throw new ApiException(global::aju.lbq(19184), status_, objectResponse_.Text, headers_, null);
                                    }
                                    throw new ApiException<global::ZalneBex.Exceptions.ErrorResponse>(global::aju.lbq(19798), status_, objectResponse_.Text, headers_, objectResponse_.Object, null);
                                }

                            default:
                                {
                                    var responseData_ = response_.Content == null ? null : await response_.Content.ReadAsStringAsync().ConfigureAwait(false);
                                    throw new ApiException(global::aju.lbq(19585) + status_.ToString() + global::aju.lbq(19654), status_, responseData_, headers_, null);
                                }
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
                if (disposeClient_)
                    client_.Dispose();
            }
        }

        /// <exception cref="Jalvavel.Processes.Base.BackendApi.ApiException">A server side error occurred.</exception>
		public async global::System.Threading.Tasks.Task<global::ZalneBex.Stock.TrackingLabelsGenerationResultDto> GenerateLabelsAsync(global::ZalneBex.Stock.GenerateTrackingLabelsArgsDto args, global::System.Threading.CancellationToken cancellationToken)
        {
            if (args == null)
                throw new System.ArgumentNullException("args");

            var client_ = _httpClient;
            var disposeClient_ = false;
            try
            {
                using (var request_ = new global::System.Net.Http.HttpRequestMessage())
                {
                    var json_ = Newtonsoft.Json.JsonConvert.SerializeObject(args, _settings.Value);
                    var content_ = new global::System.Net.Http.StringContent(json_);
                    content_.Headers.ContentType = global::System.Net.Http.Headers.MediaTypeHeaderValue.Parse(global::aju.lbq(19172));
                    request_.Content = content_;
                    request_.Method = new global::System.Net.Http.HttpMethod(global::aju.lbq(19166));
                    request_.Headers.Accept.Add(global::System.Net.Http.Headers.MediaTypeWithQualityHeaderValue.Parse(global::aju.lbq(19137)));

                    var url_ = global::aju.lbq(19169);
                    request_.RequestUri = new global::System.Uri(url_, global::System.UriKind.RelativeOrAbsolute);

                    var response_ = await client_.SendAsync(request_, global::System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false);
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
                        switch (status_)
                        {
                            case 200:
                                {
                                    var objectResponse_ = await ReadObjectResponseAsync<global::ZalneBex.Stock.TrackingLabelsGenerationResultDto>(response_, headers_, cancellationToken).ConfigureAwait(false);
                                    if (objectResponse_.Object == null)
                                    {
                                        throw new ApiException(global::aju.lbq(19184), status_, objectResponse_.Text, headers_, null);
                                    }
                                    return objectResponse_.Object;
                                }

                            case 404:
                                {
                                    var objectResponse_ = await ReadObjectResponseAsync<string>(response_, headers_, cancellationToken).ConfigureAwait(false);
                                    if (objectResponse_.Object == null)
                                    {
                                        throw new ApiException(global::aju.lbq(19184), status_, objectResponse_.Text, headers_, null);
                                    }
                                    throw new ApiException<string>(global::aju.lbq(19798), status_, objectResponse_.Text, headers_, objectResponse_.Object, null);
                                }

                            case 500:
                                {
                                    var objectResponse_ = await ReadObjectResponseAsync<global::ZalneBex.Exceptions.ErrorResponse>(response_, headers_, cancellationToken).ConfigureAwait(false);
                                    if (objectResponse_.Object == null)
                                    {
                                        throw new ApiException(global::aju.lbq(19184), status_, objectResponse_.Text, headers_, null);
                                    }
                                    throw new ApiException<global::ZalneBex.Exceptions.ErrorResponse>(global::aju.lbq(19798), status_, objectResponse_.Text, headers_, objectResponse_.Object, null);
                                }

                            default:
                                {
                                    var responseData_ = response_.Content == null ? null : await response_.Content.ReadAsStringAsync().ConfigureAwait(false);
                                    throw new ApiException(global::aju.lbq(19585) + status_.ToString() + global::aju.lbq(19654), status_, responseData_, headers_, null);
                                }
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
                if (disposeClient_)
                    client_.Dispose();
            }
        }

    }
}
