using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace Jalvavel.Processes.Base.BackendApi
{
    public partial class PurchaseRequestApiClient : BackendApiClientBase
    {

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        public async System.Threading.Tasks.Task<ZalneBex.Stock.PurchaseRequestDto> GetApiAsync(int companyId, string number, ZalneBex.Enums.Stock.PurchaseRequestExpandMode? purchaseRequestExpandMode, ZalneBex.Enums.Stock.PurchaseRequestDetailExpandMode? purchaseRequestDetailExpandMode, ZalneBex.Enums.Stock.ImportStatus? detailImportStatus, ZalneBex.Enums.Stock.StockArticleExpandMode? stockArticleExpandMode, ZalneBex.Enums.Base.ProductExpandMode? productExpandMode, System.Threading.CancellationToken cancellationToken)
        {
            var httpClient = HttpClientPublic;
            var disposeClient = false;
            try
            {
                using (var request = new System.Net.Http.HttpRequestMessage())
                {
                    var urlBuilder_ = new System.Text.StringBuilder();
                    // 177 answers a purchase request by its number on purchaserequestnumber (the route written here was another version's).
                    urlBuilder_.Append("api/sp/backend/stock/purchaserequestnumber?");
                    urlBuilder_.Append(System.Uri.EscapeDataString("companyId")).Append("=").Append(System.Uri.EscapeDataString(ConvertToString(companyId, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
                    urlBuilder_.Append(System.Uri.EscapeDataString("number")).Append("=").Append(System.Uri.EscapeDataString(number == null ? "" : ConvertToString(number, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
                    if (purchaseRequestExpandMode != null)
                        urlBuilder_.Append(System.Uri.EscapeDataString("purchaseRequestExpandMode")).Append("=").Append(System.Uri.EscapeDataString(ConvertToString(purchaseRequestExpandMode, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
                    if (purchaseRequestDetailExpandMode != null)
                        urlBuilder_.Append(System.Uri.EscapeDataString("purchaseRequestDetailExpandMode")).Append("=").Append(System.Uri.EscapeDataString(ConvertToString(purchaseRequestDetailExpandMode, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
                    if (detailImportStatus != null)
                        urlBuilder_.Append(System.Uri.EscapeDataString("detailImportStatus")).Append("=").Append(System.Uri.EscapeDataString(ConvertToString(detailImportStatus, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
                    if (stockArticleExpandMode != null)
                        urlBuilder_.Append(System.Uri.EscapeDataString("stockArticleExpandMode")).Append("=").Append(System.Uri.EscapeDataString(ConvertToString(stockArticleExpandMode, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
                    if (productExpandMode != null)
                        urlBuilder_.Append(System.Uri.EscapeDataString("productExpandMode")).Append("=").Append(System.Uri.EscapeDataString(ConvertToString(productExpandMode, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
                    urlBuilder_.Length--;
                    request.Method = new System.Net.Http.HttpMethod("GET");
                    request.Headers.Accept.Add(System.Net.Http.Headers.MediaTypeWithQualityHeaderValue.Parse("application/json"));
                    var url_ = urlBuilder_.ToString();
                    request.RequestUri = new System.Uri(url_, System.UriKind.RelativeOrAbsolute);

                    var response_ = await httpClient.SendAsync(request, System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false);
                    var disposeResponse_ = true;
                    try
                    {
                        var headers_ = System.Linq.Enumerable.ToDictionary(response_.Headers, h_ => h_.Key, h_ => h_.Value);
                        if (response_.Content != null && response_.Content.Headers != null)
                        {
                            foreach (var item_ in response_.Content.Headers)
                                headers_[item_.Key] = item_.Value;
                        }

                        var status_ = (int)response_.StatusCode;
                        switch (status_)
                        {
                            case 200:
                                var objectResponse_ = await ReadObjectResponseAsync<ZalneBex.Stock.PurchaseRequestDto>(response_, headers_, cancellationToken).ConfigureAwait(false);
                                if (objectResponse_.Object == null)
                                {
                                    throw new ApiException(ja.ojn[44], status_, objectResponse_.Text, headers_, null);
                                }
                                return objectResponse_.Object;
                            case 404:
                                var objectResponse2_ = await ReadObjectResponseAsync<string>(response_, headers_, cancellationToken).ConfigureAwait(false);
                                if (objectResponse2_.Object == null)
                                {
                                    throw new ApiException(ja.ojn[44], status_, objectResponse2_.Text, headers_, null);
                                }
                                throw new ApiException<string>(ja.ojn[88], status_, objectResponse2_.Text, headers_, objectResponse2_.Object, null);
                            default:
                                var responseData_ = response_.Content == null ? null : await response_.Content.ReadAsStringAsync().ConfigureAwait(false);
                                throw new ApiException(ja.ojn[89] + status_.ToString() + ja.ojn[16], status_, responseData_, headers_, null);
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
                if (disposeClient)
                    httpClient.Dispose();
            }
        }
    }
}
