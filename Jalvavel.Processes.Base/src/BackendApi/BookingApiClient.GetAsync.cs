namespace Jalvavel.Processes.Base.BackendApi
{
#pragma warning disable 108 // Disable "CS0108 '{derivedDto}.ToJson()' hides inherited member '{dtoBase}.ToJson()'. Use the new keyword if hiding was intended."
#pragma warning disable 114 // Disable "CS0114 '{derivedDto}.RaisePropertyChanged(String)' hides inherited member 'dtoBase.RaisePropertyChanged(String)'. To make the current member override that implementation, add the override keyword. Otherwise add the new keyword."
#pragma warning disable 472 // Disable "CS0472 The result of the expression is always 'false' since a value of type 'Int32' is never equal to 'null' of type 'Int32?'
#pragma warning disable 1573 // Disable "CS1573: Parameter '...' has no matching param tag in the XML comment for ...
#pragma warning disable 1591 // Disable "CS1591 Missing XML comment for publicly visible type or member '...'"
#pragma warning disable 8073 // Disable "CS8073 The result of the expression is always 'false' since a value of type 'Int32' is never equal to 'null' of type 'Int32?"
#pragma warning disable 3016 // Disable "CS3016: Arrays as attribute arguments is not CLS-compliant"
#pragma warning disable 8603 // Disable "CS8603: Possible null reference return"

	using ZalneBex.Base;
	using ZalneBex.Stock;
	using ZalneBex.Enums.Stock;
	using ZalneBex.Enums.Base;

	using System = global::System;

	public partial class BookingApiClient : BackendApiClientBase
	{
		/// <summary>SpBooking_Get_BookingViewById</summary>
		/// <returns>OK</returns>
		/// <exception cref="ApiException">A server side error occurred.</exception>
		public System.Threading.Tasks.Task<ZalneBex.Stock.BookingDto> GetAsync(int bookingId, System.Nullable<ZalneBex.Enums.Stock.BookingExpandMode> bookingExpandMode, System.Nullable<ZalneBex.Enums.Stock.StockArticleExpandMode> stockArticleExpandMode, System.Nullable<ZalneBex.Enums.Base.ProductExpandMode> productExpandMode)
		{
			return GetAsync(bookingId, bookingExpandMode, stockArticleExpandMode, productExpandMode, System.Threading.CancellationToken.None);
		}

		/// <summary>SpBooking_Get_BookingViewById</summary>
		/// <returns>OK</returns>
		/// <exception cref="ApiException">A server side error occurred.</exception>
		public async System.Threading.Tasks.Task<ZalneBex.Stock.BookingDto> GetAsync(int bookingId, System.Nullable<ZalneBex.Enums.Stock.BookingExpandMode> bookingExpandMode, System.Nullable<ZalneBex.Enums.Stock.StockArticleExpandMode> stockArticleExpandMode, System.Nullable<ZalneBex.Enums.Base.ProductExpandMode> productExpandMode, System.Threading.CancellationToken cancellationToken)
		{
			System.Text.StringBuilder urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append(System.Uri.EscapeDataString("booking") + "?");
			urlBuilder_.Append(System.Uri.EscapeDataString("bookingId") + "=").Append(System.Uri.EscapeDataString(ConvertToString(bookingId, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
			if (bookingExpandMode is not null)
				urlBuilder_.Append(System.Uri.EscapeDataString("bookingExpandMode") + "=").Append(System.Uri.EscapeDataString(ConvertToString(bookingExpandMode, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
			if (stockArticleExpandMode is not null)
				urlBuilder_.Append(System.Uri.EscapeDataString("stockArticleExpandMode") + "=").Append(System.Uri.EscapeDataString(ConvertToString(stockArticleExpandMode, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
			if (productExpandMode is not null)
				urlBuilder_.Append(System.Uri.EscapeDataString("productExpandMode") + "=").Append(System.Uri.EscapeDataString(ConvertToString(productExpandMode, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
			urlBuilder_.Length--;

			var client_ = _httpClient;
			var disposeClient_ = false;

			try
			{
				using (var request_ = new System.Net.Http.HttpRequestMessage())
				{
					request_.Method = new System.Net.Http.HttpMethod("GET");
					request_.Headers.Accept.Add(System.Net.Http.Headers.MediaTypeWithQualityHeaderValue.Parse("application/json"));

					var url_ = urlBuilder_.ToString();
					request_.RequestUri = new System.Uri(url_, System.UriKind.RelativeOrAbsolute);

					var response_ = await client_.SendAsync(request_, System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false);
					var disposeResponse_ = true;
					try
					{
						var headers_ = System.Linq.Enumerable.ToDictionary(response_.Headers, h_ => h_.Key, h_ => h_.Value);
						if (response_.Content != null && response_.Content.Headers != null)
						{
							foreach (var item_ in response_.Content.Headers)
								headers_[item_.Key] = item_.Value;
						}

						var as_ = response_.StatusCode;

						switch (as_)
						{
							case System.Net.HttpStatusCode.OK:
								var objectResponse_ = await ReadObjectResponseAsync<ZalneBex.Stock.BookingDto>(response_, headers_, cancellationToken).ConfigureAwait(false);
								if (objectResponse_.Object == null)
								{
									throw new ApiException("Response was null which was not expected.", (int)response_.StatusCode, objectResponse_.Text, headers_, null);
								}

								return objectResponse_.Object;
							case System.Net.HttpStatusCode.NotFound:
								var objectResponse2_ = await ReadObjectResponseAsync<string>(response_, headers_, cancellationToken).ConfigureAwait(false);
								if (objectResponse2_.Object == null)
								{
									throw new ApiException("Response was null which was not expected.", (int)response_.StatusCode, objectResponse2_.Text, headers_, null);
								}
								throw new ApiException<string>("OK", (int)response_.StatusCode, objectResponse2_.Text, headers_, objectResponse2_.Object, null);
							default:
							{
								var responseData_ = response_.Content == null ? null : await response_.Content.ReadAsStringAsync().ConfigureAwait(false);
								throw new ApiException("The HTTP status code of the response was not expected (" + ((int)response_.StatusCode).ToString() + ").", (int)response_.StatusCode, responseData_, headers_, null);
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


		/// <summary>SpBooking_Get_BookingView</summary>
		/// <returns>OK</returns>
		/// <exception cref="ApiException">A server side error occurred.</exception>
		public System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.BookingDto>> GetAsync(System.Nullable<int> companyId, System.Nullable<int> contractId, System.Nullable<int> projectId, System.Nullable<int> nestingId, System.Nullable<int> stockArticleId, System.Nullable<double> length, System.Nullable<double> width, System.Nullable<int> plateOffcutId, System.Nullable<int> trackingId, System.Nullable<int> locationId, System.Nullable<ZalneBex.Enums.Stock.BookingStatus> bookingStatus, System.Nullable<ZalneBex.Enums.Stock.BookingExpandMode> bookingExpandMode, System.Nullable<ZalneBex.Enums.Stock.StockArticleExpandMode> stockArticleExpandMode, System.Nullable<ZalneBex.Enums.Base.ProductExpandMode> productExpandMode)
		{
			return GetAsync(companyId, contractId, projectId, nestingId, stockArticleId, length, width, plateOffcutId, trackingId, locationId, bookingStatus, bookingExpandMode, stockArticleExpandMode, productExpandMode, System.Threading.CancellationToken.None);
		}

		/// <summary>SpBooking_Get_BookingView</summary>
		/// <returns>OK</returns>
		/// <exception cref="ApiException">A server side error occurred.</exception>
		public async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.BookingDto>> GetAsync(System.Nullable<int> companyId, System.Nullable<int> contractId, System.Nullable<int> projectId, System.Nullable<int> nestingId, System.Nullable<int> stockArticleId, System.Nullable<double> length, System.Nullable<double> width, System.Nullable<int> plateOffcutId, System.Nullable<int> trackingId, System.Nullable<int> locationId, System.Nullable<ZalneBex.Enums.Stock.BookingStatus> bookingStatus, System.Nullable<ZalneBex.Enums.Stock.BookingExpandMode> bookingExpandMode, System.Nullable<ZalneBex.Enums.Stock.StockArticleExpandMode> stockArticleExpandMode, System.Nullable<ZalneBex.Enums.Base.ProductExpandMode> productExpandMode, System.Threading.CancellationToken cancellationToken)
		{
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append(System.Uri.EscapeDataString("booking") + "?");
			if (companyId is not null)
				urlBuilder_.Append(System.Uri.EscapeDataString("companyId") + "=").Append(System.Uri.EscapeDataString(ConvertToString(companyId, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
			if (contractId is not null)
				urlBuilder_.Append(System.Uri.EscapeDataString("contractId") + "=").Append(System.Uri.EscapeDataString(ConvertToString(contractId, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
			if (projectId is not null)
				urlBuilder_.Append(System.Uri.EscapeDataString("projectId") + "=").Append(System.Uri.EscapeDataString(ConvertToString(projectId, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
			if (nestingId is not null)
				urlBuilder_.Append(System.Uri.EscapeDataString("nestingId") + "=").Append(System.Uri.EscapeDataString(ConvertToString(nestingId, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
			if (stockArticleId is not null)
				urlBuilder_.Append(System.Uri.EscapeDataString("stockArticleId") + "=").Append(System.Uri.EscapeDataString(ConvertToString(stockArticleId, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
			if (length is not null)
				urlBuilder_.Append(System.Uri.EscapeDataString("length") + "=").Append(System.Uri.EscapeDataString(ConvertToString(length, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
			if (width is not null)
				urlBuilder_.Append(System.Uri.EscapeDataString("width") + "=").Append(System.Uri.EscapeDataString(ConvertToString(width, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
			if (plateOffcutId is not null)
				urlBuilder_.Append(System.Uri.EscapeDataString("plateOffcutId") + "=").Append(System.Uri.EscapeDataString(ConvertToString(plateOffcutId, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
			if (trackingId is not null)
				urlBuilder_.Append(System.Uri.EscapeDataString("trackingId") + "=").Append(System.Uri.EscapeDataString(ConvertToString(trackingId, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
			if (locationId is not null)
				urlBuilder_.Append(System.Uri.EscapeDataString("locationId") + "=").Append(System.Uri.EscapeDataString(ConvertToString(locationId, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
			if (bookingStatus is not null)
				urlBuilder_.Append(System.Uri.EscapeDataString("bookingStatus") + "=").Append(System.Uri.EscapeDataString(ConvertToString(bookingStatus, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
			if (bookingExpandMode is not null)
				urlBuilder_.Append(System.Uri.EscapeDataString("bookingExpandMode") + "=").Append(System.Uri.EscapeDataString(ConvertToString(bookingExpandMode, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
			if (stockArticleExpandMode is not null)
				urlBuilder_.Append(System.Uri.EscapeDataString("stockArticleExpandMode") + "=").Append(System.Uri.EscapeDataString(ConvertToString(stockArticleExpandMode, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
			if (productExpandMode is not null)
				urlBuilder_.Append(System.Uri.EscapeDataString("productExpandMode") + "=").Append(System.Uri.EscapeDataString(ConvertToString(productExpandMode, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
			urlBuilder_.Length--;

			var client_ = _httpClient;
			var disposeClient_ = false;
			try
			{
				using (var request_ = new System.Net.Http.HttpRequestMessage())
				{
					request_.Method = new System.Net.Http.HttpMethod("GET");
					request_.Headers.Accept.Add(System.Net.Http.Headers.MediaTypeWithQualityHeaderValue.Parse("application/json"));

					var url_ = urlBuilder_.ToString();
					request_.RequestUri = new System.Uri(url_, System.UriKind.RelativeOrAbsolute);

					var response_ = await client_.SendAsync(request_, System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false);
					var disposeResponse_ = true;
					try
					{
						var headers_ = System.Linq.Enumerable.ToDictionary(response_.Headers, h_ => h_.Key, h_ => h_.Value);
						if (response_.Content != null && response_.Content.Headers != null)
						{
							foreach (var item_ in response_.Content.Headers)
								headers_[item_.Key] = item_.Value;
						}

						var as_ = response_.StatusCode;

						switch (as_)
						{
							case System.Net.HttpStatusCode.OK:
								var objectResponse_ = await ReadObjectResponseAsync<System.Collections.Generic.IEnumerable<ZalneBex.Stock.BookingDto>>(response_, headers_, cancellationToken).ConfigureAwait(false);
								if (objectResponse_.Object == null)
								{
									throw new ApiException("Response was null which was not expected.", (int)response_.StatusCode, objectResponse_.Text, headers_, null);
								}

								return objectResponse_.Object;
							default:
							{
								var responseData_ = response_.Content == null ? null : await response_.Content.ReadAsStringAsync().ConfigureAwait(false);
								throw new ApiException("The HTTP status code of the response was not expected (" + ((int)response_.StatusCode) + ").", (int)response_.StatusCode, responseData_, headers_, null);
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
	#pragma warning restore  114
	#pragma warning restore  162
	#pragma warning restore  219
	#pragma warning restore  467
	#pragma warning restore  472
	#pragma warning restore 1998
	#pragma warning restore 1591
	#pragma warning restore 1573
	#pragma warning restore  8073
	#pragma warning restore  3016
	#pragma warning restore  8603
}
