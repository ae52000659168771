namespace Jalvavel.Processes.Base.BackendApi
{
	using System = global::System;
	
	public partial class BaseInfosApiClient : BackendApiClientBase
	{
		public async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Base.PaintingDto>> SavePaintingInfosIfNewAsync(System.Collections.Generic.IEnumerable<ZalneBex.Base.PaintingSaveDto> paintingToSaveList, System.Threading.CancellationToken cancellationToken)
		{
			var urlBuilder = new System.Text.StringBuilder();
			urlBuilder.Append(global::aju.lbq(47653));
			
			var client = _httpClient;
			
			bool disposeClient = false;
			try
			{
				var request = new System.Net.Http.HttpRequestMessage();
				try
				{
					var content = new System.Net.Http.StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(paintingToSaveList, _settings.Value));
					content.Headers.ContentType = System.Net.Http.Headers.MediaTypeHeaderValue.Parse(global::aju.lbq(47746));
					request.Content = content;
					request.Method = new System.Net.Http.HttpMethod(global::aju.lbq(47793));
					
					var url = urlBuilder.ToString();
					request.RequestUri = new System.Uri(url, System.UriKind.RelativeOrAbsolute);
					request.Headers.Accept.Add(System.Net.Http.Headers.MediaTypeWithQualityHeaderValue.Parse(global::aju.lbq(47746)));
					
					var response = await client.SendAsync(request, System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false);
					var disposeResponse = true;
					try
					{
						var headers = System.Linq.Enumerable.ToDictionary(response.Headers, h_ => h_.Key, h_ => h_.Value);
						if (response.Content != null && response.Content.Headers != null)
						{
							foreach (var item in response.Content.Headers)
								headers[item.Key] = item.Value;
						}
						
						var status = (int)response.StatusCode;
						
						var statusCode = response.StatusCode;
						if (statusCode == System.Net.HttpStatusCode.OK)
						{
							var objectResponse = await ReadObjectResponseAsync<System.Collections.Generic.IEnumerable<ZalneBex.Base.PaintingDto>>(response, headers, cancellationToken).ConfigureAwait(false);
							if (objectResponse.Object == null)
							{
								throw new ApiException(global::aju.lbq(47788), status, objectResponse.Text, headers, null);
							}
							
							return objectResponse.Object;
							
						}
						
						if (statusCode == System.Net.HttpStatusCode.NotFound)
						{
							var notFoundResponse = await ReadObjectResponseAsync<string>(response, headers, cancellationToken).ConfigureAwait(false);
							if (notFoundResponse.Object == null)
							{
								throw new ApiException(global::aju.lbq(47788), status, notFoundResponse.Text, headers, null);
							}
							else
							{
								throw new ApiException<string>(global::aju.lbq(47810), status, notFoundResponse.Text, headers, notFoundResponse.Object, null);
							}
						}
						else if (statusCode == System.Net.HttpStatusCode.InternalServerError)
						{
							var errorResponse = await ReadObjectResponseAsync<ZalneBex.Exceptions.ErrorResponse>(response, headers, cancellationToken).ConfigureAwait(false);
							if (errorResponse.Object == null)
							{
								throw new ApiException(global::aju.lbq(47788), status, errorResponse.Text, headers, null);
							}
							else
							{
								throw new ApiException<ZalneBex.Exceptions.ErrorResponse>(global::aju.lbq(47810), status, errorResponse.Text, headers, errorResponse.Object, null);
							}
						}
						else if (response.Content != null)
						{
							var responseText = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
							throw new ApiException(global::aju.lbq(48386) + status + global::aju.lbq(48454), status, responseText, headers, null);
						}
						else
							throw new ApiException(global::aju.lbq(48386) + status + global::aju.lbq(48454), status, null, headers, null);
					}
					finally
					{
						if (disposeResponse)
							((System.IDisposable)response).Dispose();
					}
				}
				finally
				{
					((System.IDisposable)request)?.Dispose();
				}
			}
			finally
			{
				if (disposeClient)
					((System.IDisposable)client)?.Dispose();
			}
		}
		public async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Base.StorageDto>> SaveStorageInfosIfNewAsync(System.Collections.Generic.IEnumerable<ZalneBex.Base.StorageDto> storages, System.Threading.CancellationToken cancellationToken)
		{
			var urlBuilder = new System.Text.StringBuilder();
			urlBuilder.Append(global::aju.lbq(48470));
			
			var client = _httpClient;
			
			bool disposeClient = false;
			try
			{
				var request = new System.Net.Http.HttpRequestMessage();
				try
				{
					var content = new System.Net.Http.StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(storages, _settings.Value));
					content.Headers.ContentType = System.Net.Http.Headers.MediaTypeHeaderValue.Parse(global::aju.lbq(47746));
					request.Content = content;
					request.Method = new System.Net.Http.HttpMethod(global::aju.lbq(47793));
					
					var url = urlBuilder.ToString();
					request.RequestUri = new System.Uri(url, System.UriKind.RelativeOrAbsolute);
					request.Headers.Accept.Add(System.Net.Http.Headers.MediaTypeWithQualityHeaderValue.Parse(global::aju.lbq(47746)));
					
					var response = await client.SendAsync(request, System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false);
					var disposeResponse = true;
					try
					{
						var headers = System.Linq.Enumerable.ToDictionary(response.Headers, h_ => h_.Key, h_ => h_.Value);
						if (response.Content != null && response.Content.Headers != null)
						{
							foreach (var item in response.Content.Headers)
								headers[item.Key] = item.Value;
						}
						
						var status = (int)response.StatusCode;
						
						var statusCode = response.StatusCode;
						if (statusCode == System.Net.HttpStatusCode.OK)
						{
							var objectResponse = await ReadObjectResponseAsync<System.Collections.Generic.IEnumerable<ZalneBex.Base.StorageDto>>(response, headers, cancellationToken).ConfigureAwait(false);
							if (objectResponse.Object == null)
							{
								throw new ApiException(global::aju.lbq(47788), status, objectResponse.Text, headers, null);
							}
							else
							{
								return objectResponse.Object;
							}
						}
						else if (statusCode == System.Net.HttpStatusCode.NotFound)
						{
							var notFoundResponse = await ReadObjectResponseAsync<string>(response, headers, cancellationToken).ConfigureAwait(false);
							if (notFoundResponse.Object == null)
							{
								throw new ApiException(global::aju.lbq(47788), status, notFoundResponse.Text, headers, null);
							}
							else
							{
								throw new ApiException<string>(global::aju.lbq(47810), status, notFoundResponse.Text, headers, notFoundResponse.Object, null);
							}
						}
						else if (statusCode == System.Net.HttpStatusCode.InternalServerError)
						{
							var errorResponse = await ReadObjectResponseAsync<ZalneBex.Exceptions.ErrorResponse>(response, headers, cancellationToken).ConfigureAwait(false);
							if (errorResponse.Object == null)
							{
								throw new ApiException(global::aju.lbq(47788), status, errorResponse.Text, headers, null);
							}
							else
							{
								throw new ApiException<ZalneBex.Exceptions.ErrorResponse>(global::aju.lbq(47810), status, errorResponse.Text, headers, errorResponse.Object, null);
							}
						}
						else if (response.Content != null)
						{
							var responseText = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
							throw new ApiException(global::aju.lbq(48386) + status + global::aju.lbq(48454), status, responseText, headers, null);
						}
						else
						{
							throw new ApiException(global::aju.lbq(48386) + status + global::aju.lbq(48454), status, null, headers, null);
						}
					}
					finally
					{
						if (disposeResponse)
						{
							response.Dispose();
						}
					}
				}
				finally
				{
					((System.IDisposable)request)?.Dispose();
				}
			}
			finally
			{
				if (disposeClient)
					((System.IDisposable)client)?.Dispose();
			}
		}
    }
}
