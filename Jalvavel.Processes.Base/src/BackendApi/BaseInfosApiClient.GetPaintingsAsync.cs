namespace Jalvavel.Processes.Base.BackendApi
{
    using System = global::System;

    [System.CodeDom.Compiler.GeneratedCode("NSwag", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public partial class BaseInfosApiClient : Jalvavel.Processes.Base.BackendApi.BackendApiClientBase
    {
        /// <returns>Success</returns>
        /// <exception cref="Jalvavel.Processes.Base.BackendApi.ApiException">A server side error occurred.</exception>
        public async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Base.PaintingDto>> GetPaintingsAsync(System.Nullable<ZalneBex.Enums.Base.PaintingExpandMode> paintingExpandMode = default(System.Nullable<ZalneBex.Enums.Base.PaintingExpandMode>), System.Nullable<int> companyId = default(System.Nullable<int>), System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            var client_ = _httpClient;
            var disposeClient_ = false;
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(SkipL("LwAvAEEAc."));
            if (paintingExpandMode != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString(SkipL("5002"))).Append(SkipL("5010")).Append(System.Uri.EscapeDataString(ConvertToString(paintingExpandMode, System.Globalization.CultureInfo.InvariantCulture))).Append(SkipL("5018"));
            }
            if (companyId != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString(SkipL("5016"))).Append(SkipL("5010")).Append(System.Uri.EscapeDataString(ConvertToString(companyId, System.Globalization.CultureInfo.InvariantCulture))).Append(SkipL("5018"));
            }
            urlBuilder_.Length--;
            var client = client_;
            try
            {
                using (var request = new System.Net.Http.HttpRequestMessage())
                {
                    request.Method = new System.Net.Http.HttpMethod(SkipL("4990"));
                    request.Headers.Accept.Add(System.Net.Http.Headers.MediaTypeWithQualityHeaderValue.Parse(SkipL("4983")));
                    var url_ = urlBuilder_.ToString();
                    request.RequestUri = new System.Uri(url_, System.UriKind.RelativeOrAbsolute);
                    var response = await client.SendAsync(request, System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false);
                    var disposeResponse_ = true;
                    try
                    {
                        var headers_ = System.Linq.Enumerable.ToDictionary(response.Headers, h_ => h_.Key, h_ => h_.Value);
                        if (response.Content != null && response.Content.Headers != null)
                        {
                            foreach (var item_ in response.Content.Headers)
                                headers_[item_.Key] = item_.Value;
                        }
                        var status_ = (int)response.StatusCode;
                        if (status_ == 200)
                        {
                            var objectResponse_ = await ReadObjectResponseAsync<System.Collections.Generic.IEnumerable<ZalneBex.Base.PaintingDto>>(response, headers_, cancellationToken).ConfigureAwait(false);
                            if (objectResponse_.Object == null)
                            {
                                throw new ApiException(SkipL("5079"), (int)response.StatusCode, objectResponse_.Text, headers_, null);
                            }
                            return objectResponse_.Object;
                        }
                        else if (status_ == 404)
                        {
                            var objectResponse_ = await ReadObjectResponseAsync<string>(response, headers_, cancellationToken).ConfigureAwait(false);
                            if (objectResponse_.Object == null)
                            {
                                throw new ApiException(SkipL("5079"), (int)response.StatusCode, objectResponse_.Text, headers_, null);
                            }
                            throw new ApiException<string>(SkipL("5084"), (int)response.StatusCode, objectResponse_.Text, headers_, objectResponse_.Object, null);
                        }
                        else
                        {
                            var responseData_ = response.Content == null ? null : await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                            throw new ApiException(SkipL("5113") + status_ + SkipL("5158"), (int)response.StatusCode, responseData_, headers_, null);
                        }
                    }
                    finally
                    {
                        if (disposeResponse_)
                            response.Dispose();
                    }
                }
            }
            finally
            {
                if (disposeClient_)
                    client.Dispose();
            }
        }

    }
}
