using Newtonsoft.Json;
using ValvoNia.Base.Enums;
using ZalneBex.Exceptions;
using ZalneBex.Stock;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
namespace Jalvavel.Processes.Base.BackendApi
{
    public partial class PriceEnquiryApiClient : Jalvavel.Processes.Base.BackendApi.BackendApiClientBase
    {

        /// <returns>Success</returns>
        /// <exception cref="T:Jalvavel.Processes.Base.BackendApi.ApiException">A server side error occurred.</exception>
        public System.Threading.Tasks.Task<ZalneBex.Stock.ImportPriceEnquiryDetailsResponse> ImportPriceEnquiryDetailsAsync(int priceEnquiryId, System.Nullable<int> employeeId, System.Collections.Generic.IEnumerable<int> purchaseRequestDetailIds)
        {
            return ImportPriceEnquiryDetailsAsync(priceEnquiryId, employeeId, purchaseRequestDetailIds, System.Threading.CancellationToken.None);
        }

        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>Success</returns>
        /// <exception cref="T:Jalvavel.Processes.Base.BackendApi.ApiException">A server side error occurred.</exception>
        public async System.Threading.Tasks.Task<ZalneBex.Stock.ImportPriceEnquiryDetailsResponse> ImportPriceEnquiryDetailsAsync(int priceEnquiryId, System.Nullable<int> employeeId, System.Collections.Generic.IEnumerable<int> purchaseRequestDetailIds, System.Threading.CancellationToken cancellationToken)
        {
            var client_ = _httpClient;
            bool disposeClient_ = false;
            try
            {
                {
                    var urlBuilder_0 = new System.Text.StringBuilder();

                    urlBuilder_0.Append("api/PriceEnquiry/ImportPriceEnquiryDetails?");
                    urlBuilder_0.Append(System.Uri.EscapeDataString(nameof(priceEnquiryId))).Append("=").Append(System.Uri.EscapeDataString(ConvertToString(priceEnquiryId, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
                    if (employeeId != null)
                        urlBuilder_0.Append(System.Uri.EscapeDataString(nameof(employeeId))).Append("=").Append(System.Uri.EscapeDataString(ConvertToString(employeeId, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
                    urlBuilder_0.Length--;

                    var client_0 = client_;
                    var disposeClient_0 = disposeClient_;
                    try
                    {
                        using (var request_ = new System.Net.Http.HttpRequestMessage())
                        {
                            var content_ = new System.Net.Http.StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(purchaseRequestDetailIds, _settings.Value));
                            content_.Headers.ContentType = System.Net.Http.Headers.MediaTypeHeaderValue.Parse("application/json");
                            request_.Content = content_;
                            request_.Method = new System.Net.Http.HttpMethod("PUT");
                            request_.Headers.Accept.Add(System.Net.Http.Headers.MediaTypeWithQualityHeaderValue.Parse("application/json"));

                            var url_0 = urlBuilder_0.ToString();
                            request_.RequestUri = new System.Uri(url_0, System.UriKind.RelativeOrAbsolute);

                            var response_0 = await client_0.SendAsync(request_, System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false);
                            var disposeResponse_ = true;
                            try
                            {
                                var headers_ = System.Linq.Enumerable.ToDictionary(response_0.Headers, h_ => h_.Key, h_ => h_.Value);
                                if (response_0.Content != null && response_0.Content.Headers != null)
                                {
                                    foreach (var item_ in response_0.Content.Headers)
                                        headers_[item_.Key] = item_.Value;
                                }

                                var status_ = ((int)response_0.StatusCode).ToString();
                                if (status_ == "200")
                                {
                                    var objectResponse_ = await ReadObjectResponseAsync<ZalneBex.Stock.ImportPriceEnquiryDetailsResponse>(response_0, headers_, cancellationToken).ConfigureAwait(false);
                                    if (objectResponse_.Object == null)
                                    {
                                        throw new ApiException("Response was null which was not expected.", (int)response_0.StatusCode, objectResponse_.Text, headers_, null);
                                    }
                                    return objectResponse_.Object;
                                }
                                else
                                if (status_ == "404")
                                {
                                    var objectResponse_ = await ReadObjectResponseAsync<string>(response_0, headers_, cancellationToken).ConfigureAwait(false);
                                    if (objectResponse_.Object == null)
                                    {
                                        throw new ApiException("Response was null which was not expected.", (int)response_0.StatusCode, objectResponse_.Text, headers_, null);
                                    }
                                    throw new ApiException<string>("The PriceRequest could not be found", (int)response_0.StatusCode, objectResponse_.Text, headers_, objectResponse_.Object, null);
                                }
                                else
                                if (status_ == "500")
                                {
                                    var objectResponse_ = await ReadObjectResponseAsync<ErrorResponse>(response_0, headers_, cancellationToken).ConfigureAwait(false);
                                    if (objectResponse_.Object == null)
                                    {
                                        throw new ApiException("Response was null which was not expected.", (int)response_0.StatusCode, objectResponse_.Text, headers_, null);
                                    }
                                    throw new ApiException<ZalneBex.Exceptions.ErrorResponse>("The PriceRequest could not be found", (int)response_0.StatusCode, objectResponse_.Text, headers_, objectResponse_.Object, null);
                                }
                                else
                                {
                                    var responseData_ = response_0.Content == null ? null : await response_0.Content.ReadAsStringAsync().ConfigureAwait(false);
                                    throw new ApiException("The HTTP status code of the response was not expected (" + (int)response_0.StatusCode + ").", (int)response_0.StatusCode, responseData_, headers_, null);
                                }
                            }
                            finally
                            {
                                if (disposeResponse_)
                                    response_0.Dispose();
                            }
                        }
                    }
                    finally
                    {
                        if (disposeClient_0)
                            client_0.Dispose();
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
        /// <exception cref="T:Jalvavel.Processes.Base.BackendApi.ApiException">A server side error occurred.</exception>
        public System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.PriceResponseImportResultDto>> ImportPricesAsync(int priceEnquiryId, int supplierId, int languageNumber, ValvoNia.Base.Enums.Unite displayUnitSystem, FileParameter fileToUpload)
        {
            return ImportPricesAsync(priceEnquiryId, supplierId, languageNumber, displayUnitSystem, fileToUpload, System.Threading.CancellationToken.None);
        }

        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>Success</returns>
        /// <exception cref="T:Jalvavel.Processes.Base.BackendApi.ApiException">A server side error occurred.</exception>
        public async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.PriceResponseImportResultDto>> ImportPricesAsync(int priceEnquiryId, int supplierId, int languageNumber, ValvoNia.Base.Enums.Unite displayUnitSystem, FileParameter fileToUpload, System.Threading.CancellationToken cancellationToken)
        {
            var client_ = _httpClient;
            bool disposeClient_ = false;
            try
            {
                {
                    var urlBuilder_0 = new System.Text.StringBuilder();

                    urlBuilder_0.Append("api/PriceEnquiry/ImportPrices?");
                    urlBuilder_0.Append(System.Uri.EscapeDataString(nameof(priceEnquiryId))).Append("=").Append(System.Uri.EscapeDataString(ConvertToString(priceEnquiryId, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
                    urlBuilder_0.Append(System.Uri.EscapeDataString(nameof(supplierId))).Append("=").Append(System.Uri.EscapeDataString(ConvertToString(supplierId, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
                    urlBuilder_0.Append(System.Uri.EscapeDataString(nameof(languageNumber))).Append("=").Append(System.Uri.EscapeDataString(ConvertToString(languageNumber, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
                    urlBuilder_0.Append(System.Uri.EscapeDataString(nameof(displayUnitSystem))).Append("=").Append(System.Uri.EscapeDataString(ConvertToString(displayUnitSystem, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
                    urlBuilder_0.Length--;

                    var client_0 = client_;
                    var disposeClient_0 = disposeClient_;
                    try
                    {
                        using (var request_ = new System.Net.Http.HttpRequestMessage())
                        {
                            var content_ = new System.Net.Http.MultipartFormDataContent();

                            if (fileToUpload != null)
                            {
                                content_.Add(new System.Net.Http.StreamContent(fileToUpload.Data), "fileToUpload", fileToUpload.FileName ?? "fileToUpload");
                            }

                            request_.Content = content_;
                            request_.Method = new System.Net.Http.HttpMethod("PUT");
                            request_.Headers.Accept.Add(System.Net.Http.Headers.MediaTypeWithQualityHeaderValue.Parse("application/json"));

                            var url_0 = urlBuilder_0.ToString();
                            request_.RequestUri = new System.Uri(url_0, System.UriKind.RelativeOrAbsolute);

                            var response_0 = await client_0.SendAsync(request_, System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false);
                            var disposeResponse_ = true;
                            try
                            {
                                var headers_ = System.Linq.Enumerable.ToDictionary(response_0.Headers, h_ => h_.Key, h_ => h_.Value);
                                if (response_0.Content != null && response_0.Content.Headers != null)
                                {
                                    foreach (var item_ in response_0.Content.Headers)
                                        headers_[item_.Key] = item_.Value;
                                }

                                var status_ = ((int)response_0.StatusCode).ToString();
                                if (status_ == "200")
                                {
                                    var objectResponse_ = await ReadObjectResponseAsync<System.Collections.Generic.IEnumerable<ZalneBex.Stock.PriceResponseImportResultDto>>(response_0, headers_, cancellationToken).ConfigureAwait(false);
                                    if (objectResponse_.Object == null)
                                    {
                                        throw new ApiException("Response was null which was not expected.", (int)response_0.StatusCode, objectResponse_.Text, headers_, null);
                                    }
                                    return objectResponse_.Object;
                                }
                                else
                                if (status_ == "404")
                                {
                                    var objectResponse_ = await ReadObjectResponseAsync<string>(response_0, headers_, cancellationToken).ConfigureAwait(false);
                                    if (objectResponse_.Object == null)
                                    {
                                        throw new ApiException("Response was null which was not expected.", (int)response_0.StatusCode, objectResponse_.Text, headers_, null);
                                    }
                                    throw new ApiException<string>("The PriceRequest could not be found", (int)response_0.StatusCode, objectResponse_.Text, headers_, objectResponse_.Object, null);
                                }
                                else
                                if (status_ == "500")
                                {
                                    var objectResponse_ = await ReadObjectResponseAsync<ErrorResponse>(response_0, headers_, cancellationToken).ConfigureAwait(false);
                                    if (objectResponse_.Object == null)
                                    {
                                        throw new ApiException("Response was null which was not expected.", (int)response_0.StatusCode, objectResponse_.Text, headers_, null);
                                    }
                                    throw new ApiException<ZalneBex.Exceptions.ErrorResponse>("Something went terribly wrong", (int)response_0.StatusCode, objectResponse_.Text, headers_, objectResponse_.Object, null);
                                }
                                else
                                {
                                    var responseData_ = response_0.Content == null ? null : await response_0.Content.ReadAsStringAsync().ConfigureAwait(false);
                                    throw new ApiException("The HTTP status code of the response was not expected (" + (int)response_0.StatusCode + ").", (int)response_0.StatusCode, responseData_, headers_, null);
                                }
                            }
                            finally
                            {
                                if (disposeResponse_)
                                    response_0.Dispose();
                            }
                        }
                    }
                    finally
                    {
                        if (disposeClient_0)
                            client_0.Dispose();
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
