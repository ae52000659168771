using System;
using System.Linq;
using System.Text;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.Serialization.Json;
using System.Threading;
using System.Threading.Tasks;

namespace Jalvavel.Processes.Base.BackendApi {
	public partial class OrderApiClient : BackendApiClientBase {
		public async System.Threading.Tasks.Task<ZalneBex.Stock.OrderDto> GetOrderWithCompanyAndNumberAsync(int companyId, string number, ZalneBex.Enums.Stock.OrderExpandMode? orderExpandMode = null, ZalneBex.Enums.Stock.OrderDetailExpandMode? orderDetailExpandMode = null, ZalneBex.Enums.Stock.TrackingExpandMode? trackingExpandMode = null, ZalneBex.Enums.Stock.CertificateExpandMode? certificateExpandMode = null, ZalneBex.Enums.Stock.DeliveryExpandMode? deliveryExpandMode = null, ZalneBex.Enums.Stock.DeliveryDetailExpandMode? deliveryDetailExpandMode = null, ZalneBex.Enums.Stock.StockArticleExpandMode? stockArticleExpandMode = null, ZalneBex.Enums.Base.ProductExpandMode? productExpandMode = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken)) {
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append(System.Uri.EscapeDataString("companyId") + global::aju.lbq(3341)).Append(System.Uri.EscapeDataString(ConvertToString(companyId, System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(3411));
			if (number != null)
				urlBuilder_.Append(System.Uri.EscapeDataString("number") + global::aju.lbq(3341)).Append(System.Uri.EscapeDataString(ConvertToString(number, System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(3411));
			if (orderExpandMode != null)
				urlBuilder_.Append(System.Uri.EscapeDataString("orderExpandMode") + global::aju.lbq(3341)).Append(System.Uri.EscapeDataString(ConvertToString(orderExpandMode, System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(3411));
			if (orderDetailExpandMode != null)
				urlBuilder_.Append(System.Uri.EscapeDataString("orderDetailExpandMode") + global::aju.lbq(3341)).Append(System.Uri.EscapeDataString(ConvertToString(orderDetailExpandMode, System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(3411));
			if (trackingExpandMode != null)
				urlBuilder_.Append(System.Uri.EscapeDataString("trackingExpandMode") + global::aju.lbq(3341)).Append(System.Uri.EscapeDataString(ConvertToString(trackingExpandMode, System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(3411));
			if (certificateExpandMode != null)
				urlBuilder_.Append(System.Uri.EscapeDataString("certificateExpandMode") + global::aju.lbq(3341)).Append(System.Uri.EscapeDataString(ConvertToString(certificateExpandMode, System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(3411));
			if (deliveryExpandMode != null)
				urlBuilder_.Append(System.Uri.EscapeDataString("deliveryExpandMode") + global::aju.lbq(3341)).Append(System.Uri.EscapeDataString(ConvertToString(deliveryExpandMode, System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(3411));
			if (deliveryDetailExpandMode != null)
				urlBuilder_.Append(System.Uri.EscapeDataString("deliveryDetailExpandMode") + global::aju.lbq(3341)).Append(System.Uri.EscapeDataString(ConvertToString(deliveryDetailExpandMode, System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(3411));
			if (stockArticleExpandMode != null)
				urlBuilder_.Append(System.Uri.EscapeDataString("stockArticleExpandMode") + global::aju.lbq(3341)).Append(System.Uri.EscapeDataString(ConvertToString(stockArticleExpandMode, System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(3411));
			if (productExpandMode != null)
				urlBuilder_.Append(System.Uri.EscapeDataString("productExpandMode") + global::aju.lbq(3341)).Append(System.Uri.EscapeDataString(ConvertToString(productExpandMode, System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(3411));
			urlBuilder_.Length--;

			var client_ = _httpClient;
			var disposeClient_ = false;
			try {
				using (var request_ = new System.Net.Http.HttpRequestMessage()) {
					request_.Method = new System.Net.Http.HttpMethod(global::aju.lbq(3562));
					request_.Headers.Accept.Add(System.Net.Http.Headers.MediaTypeWithQualityHeaderValue.Parse(global::aju.lbq(3558)));

					var url_ = urlBuilder_.ToString();
					request_.RequestUri = new System.Uri(url_, System.UriKind.RelativeOrAbsolute);

					var response_ = await client_.SendAsync(request_, System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false);
					var disposeResponse_ = true;
					try {
						var headers_ = System.Linq.Enumerable.ToDictionary(response_.Headers, h_ => h_.Key, h_ => h_.Value);
						if (response_.Content != null && response_.Content.Headers != null) {
							foreach (var item_ in response_.Content.Headers)
								headers_[item_.Key] = item_.Value;
						}

						var status_ = (int)response_.StatusCode;
						if (status_ == 200) {
							var objectResponse_ = await ReadObjectResponseAsync<ZalneBex.Stock.OrderDto>(response_, headers_, cancellationToken).ConfigureAwait(false);
							if (objectResponse_.Object == null) {
								throw new ApiException(global::aju.lbq(3093), status_, objectResponse_.Text, headers_, null);
							}
							return objectResponse_.Object;
						}
						else
						if (status_ == 404) {
							var objectResponse_ = await ReadObjectResponseAsync<string>(response_, headers_, cancellationToken).ConfigureAwait(false);
							if (objectResponse_.Object == null) {
								throw new ApiException(global::aju.lbq(3093), status_, objectResponse_.Text, headers_, null);
							}
							throw new ApiException<string>(global::aju.lbq(3115), status_, objectResponse_.Text, headers_, objectResponse_.Object, null);
						}
						else
						{
							var responseText_ = (response_.Content == null) ? null : await response_.Content.ReadAsStringAsync().ConfigureAwait(false);
							throw new ApiException(global::aju.lbq(3183) + status_ + global::aju.lbq(3313), status_, responseText_, headers_, null);
						}
					}
					finally {
						if (disposeResponse_)
							response_.Dispose();
					}
				}
			}
			finally {
				if (disposeClient_)
					client_.Dispose();
			}
		}
	
		public async System.Threading.Tasks.Task<ZalneBex.Stock.OrderDto> GetOrderWithIdAsync(int orderId, ZalneBex.Enums.Stock.OrderExpandMode? orderExpandMode = null, ZalneBex.Enums.Stock.OrderDetailExpandMode? orderDetailExpandMode = null, ZalneBex.Enums.Stock.TrackingExpandMode? trackingExpandMode = null, ZalneBex.Enums.Stock.CertificateExpandMode? certificateExpandMode = null, ZalneBex.Enums.Stock.DeliveryExpandMode? deliveryExpandMode = null, ZalneBex.Enums.Stock.DeliveryDetailExpandMode? deliveryDetailExpandMode = null, ZalneBex.Enums.Stock.StockArticleExpandMode? stockArticleExpandMode = null, ZalneBex.Enums.Base.ProductExpandMode? productExpandMode = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken)) {
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append(global::aju.lbq(2219));
			urlBuilder_.Append(System.Uri.EscapeDataString("orderId") + global::aju.lbq(3341)).Append(System.Uri.EscapeDataString(ConvertToString(orderId, System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(3411));
			if (orderExpandMode != null)
				urlBuilder_.Append(System.Uri.EscapeDataString("orderExpandMode") + global::aju.lbq(3341)).Append(System.Uri.EscapeDataString(ConvertToString(orderExpandMode, System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(3411));
			if (orderDetailExpandMode != null)
				urlBuilder_.Append(System.Uri.EscapeDataString("orderDetailExpandMode") + global::aju.lbq(3341)).Append(System.Uri.EscapeDataString(ConvertToString(orderDetailExpandMode, System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(3411));
			if (trackingExpandMode != null)
				urlBuilder_.Append(System.Uri.EscapeDataString("trackingExpandMode") + global::aju.lbq(3341)).Append(System.Uri.EscapeDataString(ConvertToString(trackingExpandMode, System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(3411));
			if (certificateExpandMode != null)
				urlBuilder_.Append(System.Uri.EscapeDataString("certificateExpandMode") + global::aju.lbq(3341)).Append(System.Uri.EscapeDataString(ConvertToString(certificateExpandMode, System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(3411));
			if (deliveryExpandMode != null)
				urlBuilder_.Append(System.Uri.EscapeDataString("deliveryExpandMode") + global::aju.lbq(3341)).Append(System.Uri.EscapeDataString(ConvertToString(deliveryExpandMode, System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(3411));
			if (deliveryDetailExpandMode != null)
				urlBuilder_.Append(System.Uri.EscapeDataString("deliveryDetailExpandMode") + global::aju.lbq(3341)).Append(System.Uri.EscapeDataString(ConvertToString(deliveryDetailExpandMode, System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(3411));
			if (stockArticleExpandMode != null)
				urlBuilder_.Append(System.Uri.EscapeDataString("stockArticleExpandMode") + global::aju.lbq(3341)).Append(System.Uri.EscapeDataString(ConvertToString(stockArticleExpandMode, System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(3411));
			if (productExpandMode != null)
				urlBuilder_.Append(System.Uri.EscapeDataString("productExpandMode") + global::aju.lbq(3341)).Append(System.Uri.EscapeDataString(ConvertToString(productExpandMode, System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(3411));
			urlBuilder_.Length--;

			var client_ = _httpClient;
			var disposeClient_ = false;
			try {
				using (var request_ = new System.Net.Http.HttpRequestMessage()) {
					request_.Method = new System.Net.Http.HttpMethod(global::aju.lbq(3562));
					request_.Headers.Accept.Add(System.Net.Http.Headers.MediaTypeWithQualityHeaderValue.Parse(global::aju.lbq(3558)));

					var url_ = urlBuilder_.ToString();
					request_.RequestUri = new System.Uri(url_, System.UriKind.RelativeOrAbsolute);

					var response_ = await client_.SendAsync(request_, System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false);
					var disposeResponse_ = true;
					try {
						var headers_ = System.Linq.Enumerable.ToDictionary(response_.Headers, h_ => h_.Key, h_ => h_.Value);
						if (response_.Content != null && response_.Content.Headers != null) {
							foreach (var item_ in response_.Content.Headers)
								headers_[item_.Key] = item_.Value;
						}

						var status_ = (int)response_.StatusCode;
						if (status_ == 200) {
							var objectResponse_ = await ReadObjectResponseAsync<ZalneBex.Stock.OrderDto>(response_, headers_, cancellationToken).ConfigureAwait(false);
							if (objectResponse_.Object == null) {
								throw new ApiException(global::aju.lbq(3093), status_, objectResponse_.Text, headers_, null);
							}
							return objectResponse_.Object;
						}
						else
						if (status_ == 404) {
							var objectResponse_ = await ReadObjectResponseAsync<string>(response_, headers_, cancellationToken).ConfigureAwait(false);
							if (objectResponse_.Object == null) {
								throw new ApiException(global::aju.lbq(3093), status_, objectResponse_.Text, headers_, null);
							}
							throw new ApiException<string>(global::aju.lbq(3115), status_, objectResponse_.Text, headers_, objectResponse_.Object, null);
						}
						else
						{
							var responseText_ = (response_.Content == null) ? null : await response_.Content.ReadAsStringAsync().ConfigureAwait(false);
							throw new ApiException(global::aju.lbq(3183) + status_ + global::aju.lbq(3313), status_, responseText_, headers_, null);
						}
					}
					finally {
						if (disposeResponse_)
							response_.Dispose();
					}
				}
			}
			finally {
				if (disposeClient_)
					client_.Dispose();
			}
		}
	}
}
