/*
 * Sends a tracking list filter to the backend and returns the tracking records it answers with.
 * The two methods follow the same steps and differ only in the endpoint and message strings they
 * look up. Each serializes the filter with Newtonsoft.Json using the client's shared settings and
 * sends it through the shared HTTP client. It then gathers the response and content headers into
 * one dictionary and branches on the status code. A 200 yields the deserialized list, a 404 raises
 * an ApiException<string> with the body as its payload, and any other status raises ApiException
 * with the raw body text.
 */
namespace Jalvavel.Processes.Base.BackendApi
{
  using System = global::System;

  public partial class TrackingApiClient : Jalvavel.Processes.Base.BackendApi.BackendApiClientBase
  {
    /// <exception cref="Jalvavel.Processes.Base.BackendApi.ApiException">A server side error occurred.</exception>
    public async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.TrackingDto>> TrackingListAsync(ZalneBex.Stock.TrackingListFilterDto trackingListFilterDto, System.Threading.CancellationToken cancellationToken)
    {
      // The HTTP client is only borrowed from the instance and is not disposed here; only the
      // request and the response are.
      var client_ = this._httpClient;
      {
        var urlBuilder_ = new System.Text.StringBuilder();
        urlBuilder_.Append(global::aju.lbq(21613));
        string url_ = urlBuilder_.ToString();
        // A null filter still serializes, as the JSON literal null, so the request always has a
        // body.
        var content_ = new System.Net.Http.StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(trackingListFilterDto, this._settings.Value));
        content_.Headers.ContentType = System.Net.Http.Headers.MediaTypeHeaderValue.Parse(global::aju.lbq(21634));
        
        using (var request_ = new System.Net.Http.HttpRequestMessage())
        {
          request_.Content = content_;
          request_.Method = new System.Net.Http.HttpMethod(global::aju.lbq(21719));
          request_.Headers.Accept.Add(System.Net.Http.Headers.MediaTypeWithQualityHeaderValue.Parse(global::aju.lbq(21634)));
          // With UriKind.RelativeOrAbsolute a relative path is accepted here and resolved by
          // HttpClient against its base address when the request is sent.
          request_.RequestUri = new System.Uri(url_, System.UriKind.RelativeOrAbsolute);
          // ResponseHeadersRead returns once the headers arrive and leaves the body unread, so the
          // response must stay undisposed until the switch below has finished reading it.
          var response_ = await client_.SendAsync(request_, System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false);
          try
          {
            // The content headers are merged through the indexer rather than Add, so a name that
            // is already present is overwritten instead of throwing.
            var headers_ = System.Linq.Enumerable.ToDictionary(response_.Headers, (h_) => h_.Key, (h_) => h_.Value);
            if (response_.Content != null && response_.Content.Headers != null)
            {
              foreach (var item_ in response_.Content.Headers)
                headers_[item_.Key] = item_.Value;
            }
            
            var status_ = (int)response_.StatusCode;
            switch (status_)
            {
              case 200:
                var objectResponse_ = await this.ReadObjectResponseAsync<System.Collections.Generic.IEnumerable<ZalneBex.Stock.TrackingDto>>(response_, headers_, cancellationToken).ConfigureAwait(false);
                // A 200 whose body deserializes to no object is raised as an error, so a normal
                // return is never null.
                if (objectResponse_.Object == null)
                {
                  throw new ApiException(global::aju.lbq(22290), status_, objectResponse_.Text, headers_, null);
                }
                return objectResponse_.Object;
              case 404:
                // A 404 body is read as a string and, if present, travels to the caller as the
                // typed payload of ApiException<string>, together with the raw text and headers.
                var objectResponse2_ = await this.ReadObjectResponseAsync<string>(response_, headers_, cancellationToken).ConfigureAwait(false);
                if (objectResponse2_.Object == null)
                {
                  throw new ApiException(global::aju.lbq(22290), status_, objectResponse2_.Text, headers_, null);
                }
                throw new ApiException<string>(global::aju.lbq(22312), status_, objectResponse2_.Text, headers_, objectResponse2_.Object, null);
              default:
                // For any other status the body is read as plain text, or left null when there is
                // no content. The message puts the status between two looked-up strings, so a 500
                // places "500" in the middle.
                var responseData_ = response_.Content == null ? null : await response_.Content.ReadAsStringAsync().ConfigureAwait(false);
                throw new ApiException(global::aju.lbq(22378) + status_.ToString() + global::aju.lbq(22040), status_, responseData_, headers_, null);
            }
          }
          
          finally
          {
            // Disposing in finally releases the connection on every path, whether the switch
            // returns or throws.
            if (response_ != null) ((System.IDisposable)response_).Dispose();
          }
        } 
      }
    }
    
    /// <exception cref="Jalvavel.Processes.Base.BackendApi.ApiException">A server side error occurred.</exception>
    public async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.TrackingDto>> StockTrackingListAsync(ZalneBex.Stock.TrackingListFilterDto trackingListFilterDto, System.Threading.CancellationToken cancellationToken)
    {
      var client_ = this._httpClient;
      {
        var urlBuilder_ = new System.Text.StringBuilder();
        urlBuilder_.Append(global::aju.lbq(23455));
        string url_ = urlBuilder_.ToString();
        // Same steps as TrackingListAsync, but with its own endpoint and message strings.
        var content_ = new System.Net.Http.StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(trackingListFilterDto, this._settings.Value));
        content_.Headers.ContentType = System.Net.Http.Headers.MediaTypeHeaderValue.Parse(global::aju.lbq(23233));
        
        using (var request_ = new System.Net.Http.HttpRequestMessage())
        {
          request_.Content = content_;
          request_.Method = new System.Net.Http.HttpMethod(global::aju.lbq(23239));
          request_.Headers.Accept.Add(System.Net.Http.Headers.MediaTypeWithQualityHeaderValue.Parse(global::aju.lbq(23233)));
          request_.RequestUri = new System.Uri(url_, System.UriKind.RelativeOrAbsolute);
          // The body is again left unread here and is consumed inside the switch before the
          // finally block disposes the response.
          var response_ = await client_.SendAsync(request_, System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false);
          try
          {
            var headers_ = System.Linq.Enumerable.ToDictionary(response_.Headers, (h_) => h_.Key, (h_) => h_.Value);
            if (response_.Content != null && response_.Content.Headers != null)
            {
              foreach (var item_ in response_.Content.Headers)
                headers_[item_.Key] = item_.Value;
            }
            
            var status_ = (int)response_.StatusCode;
            switch (status_)
            {
              case 200:
                // As above, a 200 that yields no object throws, so callers receive either a list
                // or an exception.
                var objectResponse_ = await this.ReadObjectResponseAsync<System.Collections.Generic.IEnumerable<ZalneBex.Stock.TrackingDto>>(response_, headers_, cancellationToken).ConfigureAwait(false);
                if (objectResponse_.Object == null)
                {
                  throw new ApiException(global::aju.lbq(23280), status_, objectResponse_.Text, headers_, null);
                }
                return objectResponse_.Object;
              case 404:
                var objectResponse2_ = await this.ReadObjectResponseAsync<string>(response_, headers_, cancellationToken).ConfigureAwait(false);
                if (objectResponse2_.Object == null)
                {
                  throw new ApiException(global::aju.lbq(23280), status_, objectResponse2_.Text, headers_, null);
                }
                // The 404 payload string is handed to the caller inside ApiException<string>
                // rather than returned.
                throw new ApiException<string>(global::aju.lbq(23814), status_, objectResponse2_.Text, headers_, objectResponse2_.Object, null);
              default:
                var responseData_ = response_.Content == null ? null : await response_.Content.ReadAsStringAsync().ConfigureAwait(false);
                // Other statuses carry the raw body text and the merged headers so callers can
                // inspect the failure.
                throw new ApiException(global::aju.lbq(23848) + status_.ToString() + global::aju.lbq(23920), status_, responseData_, headers_, null);
            }
          }
          
          finally
          {
            // The response is disposed here on both the return and throw paths.
            if (response_ != null) ((System.IDisposable)response_).Dispose();
          }
        } 
      }
    }
  }
}
