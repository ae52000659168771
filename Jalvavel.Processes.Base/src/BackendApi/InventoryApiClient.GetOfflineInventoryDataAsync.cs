namespace Jalvavel.Processes.Base.BackendApi
{
    using System = global::System;
    public partial class InventoryApiClient : Jalvavel.Processes.Base.BackendApi.BackendApiClientBase
    {
        /// <returns>Success</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        public async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.OfflineInventoryDataDto>> GetOfflineInventoryDataAsync(int companyId, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(global::aju.lbq(63724));
            urlBuilder_.Append(System.Uri.EscapeDataString(global::aju.lbq(63618)) + global::aju.lbq(63653)).Append(System.Uri.EscapeDataString(ConvertToString(companyId, global::System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(63728));
            if (urlBuilder_.Length > 0)
                urlBuilder_.Length--;
            var client_ = this._httpClient;
            var disposeClient_ = false;
            try
            {
                using (var request_ = new System.Net.Http.HttpRequestMessage())
                {
                    request_.Method = new System.Net.Http.HttpMethod(global::aju.lbq(64256));
                    string url_ = urlBuilder_.ToString();
                    request_.RequestUri = new System.Uri(url_, System.UriKind.RelativeOrAbsolute);
                    request_.Headers.Accept.Add(System.Net.Http.Headers.MediaTypeWithQualityHeaderValue.Parse(global::aju.lbq(64316)));
                    var response_ = await client_.SendAsync(request_, System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false);
                    try
                    {
                        var headers_ = System.Linq.Enumerable.ToDictionary(response_.Headers, h_ => h_.Key, h_ => h_.Value);
                        if (response_.Content != null && response_.Content.Headers != null)
                        {
                            foreach (var item_ in response_.Content.Headers)
                                headers_[item_.Key] = item_.Value;
                        }
                        int status__ = (int)response_.StatusCode;
                        var status_ = response_.StatusCode;
                        if (status_ == System.Net.HttpStatusCode.OK)
                        {
                            var objectResponse_ = await this.ReadObjectResponseAsync<System.Collections.Generic.IEnumerable<ZalneBex.Stock.OfflineInventoryDataDto>>(response_, headers_, cancellationToken).ConfigureAwait(false);
                            if (objectResponse_.Object == null)
                            {
                                throw new ApiException(global::aju.lbq(64299), status__, objectResponse_.Text, headers_, null);
                            }
                            return objectResponse_.Object;
                        }
                        else if (status_ == System.Net.HttpStatusCode.InternalServerError)
                        {
                            var objectResponse_ = await this.ReadObjectResponseAsync<ZalneBex.Exceptions.ErrorResponse>(response_, headers_, cancellationToken).ConfigureAwait(false);
                            if (objectResponse_.Object == null)
                            {
                                throw new ApiException(global::aju.lbq(64299), status__, objectResponse_.Text, headers_, null);
                            }
                            throw new ApiException<ZalneBex.Exceptions.ErrorResponse>(global::aju.lbq(64321), status__, objectResponse_.Text, headers_, objectResponse_.Object, null);
                        }
                        else
                        {
                            var responseData_ = response_.Content == null ? null : await response_.Content.ReadAsStringAsync().ConfigureAwait(false);
                            throw new ApiException(global::aju.lbq(64355) + status__ + global::aju.lbq(64427), status__, responseData_, headers_, null);
                        }
                    }
                    finally
                    {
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

        /// <returns>Success</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        public async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.InventoryDto>> GetAll3Async(int companyId, System.Nullable<System.DateTimeOffset> inventoryDate, System.Nullable<bool> processAllProfileStock, System.Nullable<bool> processAllProductStock, System.Nullable<bool> processAllPlateStock, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(global::aju.lbq(63724));
            urlBuilder_.Append(global::aju.lbq(64371)).Append(ConvertToString(companyId, global::System.Globalization.CultureInfo.InvariantCulture)).Append(global::aju.lbq(64421)).Append(System.Uri.EscapeDataString(ConvertToString(inventoryDate, global::System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(64745)).Append(System.Uri.EscapeDataString(ConvertToString(processAllProfileStock, global::System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(64712)).Append(System.Uri.EscapeDataString(ConvertToString(processAllProductStock, global::System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(64670)).Append(System.Uri.EscapeDataString(ConvertToString(processAllPlateStock, global::System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(64728));
            if (urlBuilder_.Length > 0)
                urlBuilder_.Length--;
            var client_ = this._httpClient;
            var disposeClient_ = false;
            try
            {
                using (var request_ = new System.Net.Http.HttpRequestMessage())
                {
                    request_.Method = new System.Net.Http.HttpMethod(global::aju.lbq(64256));
                    string url_ = urlBuilder_.ToString();
                    request_.RequestUri = new System.Uri(url_, System.UriKind.RelativeOrAbsolute);
                    request_.Headers.Accept.Add(System.Net.Http.Headers.MediaTypeWithQualityHeaderValue.Parse(global::aju.lbq(64316)));

                    var response_ = await client_.SendAsync(request_, System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false);
                    try
                    {
                        var headers_ = System.Linq.Enumerable.ToDictionary(response_.Headers, h_ => h_.Key, h_ => h_.Value);
                        if (response_.Content != null && response_.Content.Headers != null)
                        {
                            foreach (var item_ in response_.Content.Headers)
                                headers_[item_.Key] = item_.Value;
                        }
                        int status__ = (int)response_.StatusCode;
                        var status_ = response_.StatusCode;
                        if (status_ == System.Net.HttpStatusCode.OK)
                        {
                            var objectResponse_ = await this.ReadObjectResponseAsync<System.Collections.Generic.IEnumerable<ZalneBex.Stock.InventoryDto>>(response_, headers_, cancellationToken).ConfigureAwait(false);
                            if (objectResponse_.Object == null)
                            {
                                throw new ApiException(global::aju.lbq(64299), status__, objectResponse_.Text, headers_, null);
                            }
                            return objectResponse_.Object;
                        }
                        else if (status_ == System.Net.HttpStatusCode.BadRequest)
                        {
                            var objectResponse_ = await this.ReadObjectResponseAsync<string>(response_, headers_, cancellationToken).ConfigureAwait(false);
                            if (objectResponse_.Object == null)
                            {
                                throw new ApiException(global::aju.lbq(64299), status__, objectResponse_.Text, headers_, null);
                            }
                            throw new ApiException<string>(global::aju.lbq(64963), status__, objectResponse_.Text, headers_, objectResponse_.Object, null);
                        }
                        else if (status_ == System.Net.HttpStatusCode.InternalServerError)
                        {
                            var objectResponse_ = await this.ReadObjectResponseAsync<ZalneBex.Exceptions.ErrorResponse>(response_, headers_, cancellationToken).ConfigureAwait(false);
                            if (objectResponse_.Object == null)
                            {
                                throw new ApiException(global::aju.lbq(64299), status__, objectResponse_.Text, headers_, null);
                            }
                            throw new ApiException<ZalneBex.Exceptions.ErrorResponse>(global::aju.lbq(64321), status__, objectResponse_.Text, headers_, objectResponse_.Object, null);
                        }
                        else
                        {
                            var responseData_ = response_.Content == null ? null : await response_.Content.ReadAsStringAsync().ConfigureAwait(false);
                            throw new ApiException(global::aju.lbq(64355) + status__ + global::aju.lbq(64427), status__, responseData_, headers_, null);
                        }
                    }
                    finally
                    {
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
