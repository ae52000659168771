using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using RestSharp;
using VelviLor.EMS5.Client;
using VelviLor.EMS5.Model;

namespace VelviLor.EMS5.Api
{
  /// <summary>
  /// Represents a collection of functions to interact with the API endpoints
  /// </summary>
  public partial class DownloadApi : IDownloadApi, IApiAccessor
  {
    /// <summary>
    /// Replace associates an entitlement, product, or license key in EMS to an ELD Download record.
    /// </summary>
    /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="downloadId">Download's unique identifier.</param>
    /// <param name="body">Product, License Key or Entitlement Names to associated with the download.</param>
    public void ReplaceAssociatedProduct (string downloadId, AssociatedProducts body)
    {
         // The status and headers from the response are discarded, and failures surface only as
         // exceptions from the exception factory.
         ReplaceAssociatedProductWithHttpInfo(downloadId, body);
    }

    /// <summary>
    /// Replace associates an entitlement, product, or license key in EMS to an ELD Download record.
    /// </summary>
    /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="downloadId">Download's unique identifier.</param>
    /// <param name="body">Product, License Key or Entitlement Names to associated with the download.</param>
    /// <returns>ApiResponse of Object(void)</returns>
    public ApiResponse<object> ReplaceAssociatedProductWithHttpInfo (string downloadId, AssociatedProducts body)
    {
      // verify the required parameter 'downloadId' is set
      if (downloadId == null)
        throw new ApiException(400, "Missing required parameter 'downloadId' when calling DownloadApi->ReplaceAssociatedProduct");
      // verify the required parameter 'body' is set
      if (body == null)
        throw new ApiException(400, "Missing required parameter 'body' when calling DownloadApi->ReplaceAssociatedProduct");

    
      var path = "/downloads/{downloadId}/associatedproducts";
      var pathParams = new Dictionary<String, String>();
      var queryParams = new List<KeyValuePair<String, String>>();
      // The header dictionary is copied from DefaultHeader, so headers added for this call do not
      // leak into the shared configuration. Adding the Accept header below throws if DefaultHeader
      // already holds the same key.
      var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
      var formParams = new Dictionary<String, String>();
      var fileParams = new Dictionary<String, FileParameter>();
      Object postBody = null;

      // to determine the Content-Type header
      String[] contentTypes = new String[] {
          "CONTENT_TYPE_1",
          "CONTENT_TYPE_2",
          "CONTENT_TYPE_3"
      };
      // The Content-Type is picked from this list by the client, and changing the order may change
      // which type is sent.
      String contentType = Configuration.ApiClient.SelectHeaderContentType(contentTypes);

      // to determine the Accept header
      String[] accepts = new String[] {
          "CONTENT_TYPE_1",
          "CONTENT_TYPE_2"
      };
      // When no Accept value is selected, no Accept header is added and the server falls back to
      // its own default.
      String accept = Configuration.ApiClient.SelectHeaderAccept(accepts);
      if (accept != null)
        headerParams.Add("ACCEPT_HEADER", accept);
    
      if (downloadId != null)
        pathParams.Add("downloadId", Configuration.ApiClient.ParameterToString(downloadId)); // path parameter
      // The model is serialized unless it is already a byte array, in which case it is sent as
      // given. Since body is typed AssociatedProducts and has been null-checked, the serialize
      // branch is the one that runs.
      if (body != null && body.GetType() != typeof(byte[]))
        postBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
      else
        postBody = body; // byte array
    
      // authentication (usermgmt) required
      if (!String.IsNullOrEmpty(this.Configuration.Username) || !String.IsNullOrEmpty(this.Configuration.Password))
      {
        // The credentials are joined as username, colon, password before encoding, so a user
        // "admin" with password "x" sends the Base64 form of "admin:x". The header is set by index
        // rather than with Add, so an Authorization entry copied from DefaultHeader is overwritten
        // instead of causing a duplicate-key error.
        headerParams["Authorization"] = "Basic " + VelviLor.EMS5.Client.ApiClient.Base64Encode(this.Configuration.Username + ":" + this.Configuration.Password);
      }
      

      // make the HTTP request
      IRestResponse response = (IRestResponse) Configuration.ApiClient.CallApi(path,
        Method.PUT, queryParams, postBody, headerParams, formParams, fileParams, pathParams, 
        contentType);

      // The status is captured before any error check, so it is available for the response even
      // when no exception factory is set.
      int statusCode = (int) response.StatusCode;
      
      if (ExceptionFactory != null)
      {
        Exception exception = ExceptionFactory("ReplaceAssociatedProduct", response);
        if (exception != null)
           throw exception;
      }

       // This operation has no response model, so Data is always null and only the status code and
       // headers are passed back.
       return new ApiResponse<object>(statusCode,
           response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
           null);
            
    }

#if EMS5_REPEATED_MEMBERS // repeats the member of the same name in Download.Api.cs; one copy is built
        /// <summary>
        /// Replace associates an entitlement, product, or license key in EMS to an ELD Download record.
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="downloadId">Download's unique identifier.</param>
        /// <param name="body">Product, License Key or Entitlement Names to associated with the download.</param>
        /// <returns>Task of void</returns>
        public async System.Threading.Tasks.Task ReplaceAssociatedProductAsync (string downloadId, AssociatedProducts body)
        {
             // The response details are dropped, so callers who need the status code should call
             // the WithHttpInfo variant instead.
             await ReplaceAssociatedProductAsyncWithHttpInfo(downloadId, body);

        }
#endif

#if EMS5_REPEATED_MEMBERS // repeats the member of the same name in Download.Api.cs; one copy is built
        /// <summary>
        /// Replace associates an entitlement, product, or license key in EMS to an ELD Download record.
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="downloadId">Download's unique identifier.</param>
        /// <param name="body">Product, License Key or Entitlement Names to associated with the download.</param>
        /// <returns>Task of ApiResponse</returns>
        public async System.Threading.Tasks.Task<ApiResponse<object>> ReplaceAssociatedProductAsyncWithHttpInfo (string downloadId, AssociatedProducts body)
        {
            // verify the required parameter 'downloadId' is set
            if (downloadId == null)
                throw new ApiException(400, "Missing required parameter 'downloadId' when calling DownloadApi->ReplaceAssociatedProduct");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling DownloadApi->ReplaceAssociatedProduct");

    
            var path = "/downloads/{downloadId}/associatedproducts";
            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            // This is a copy of DefaultHeader, so per-call headers stay local to the call, and the
            // Accept header's Add fails if the defaults already contain that key.
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            // to determine the Content-Type header
            String[] contentTypes = new String[] {
                "CONTENT_TYPE_1",
                "CONTENT_TYPE_2",
                "CONTENT_TYPE_3"
            };
            String contentType = Configuration.ApiClient.SelectHeaderContentType(contentTypes);

            // to determine the Accept header
            String[] accepts = new String[] {
                "CONTENT_TYPE_1",
                "CONTENT_TYPE_2"
            };
            String accept = Configuration.ApiClient.SelectHeaderAccept(accepts);
            if (accept != null)
                headerParams.Add("ACCEPT_HEADER", accept);
    
        if (downloadId != null) pathParams.Add("downloadId", Configuration.ApiClient.ParameterToString(downloadId)); // path parameter
        // Any non-byte-array body is serialized, and because the null check above has already
        // thrown on a null body, this branch always serializes here.
        if (body != null && body.GetType() != typeof(byte[]))
            postBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
        else
            postBody = body; // byte array
    
          // authentication (usermgmt) required
          if (!String.IsNullOrEmpty(this.Configuration.Username) || !String.IsNullOrEmpty(this.Configuration.Password))
          {
            // The header is set by index rather than with Add, so an Authorization value taken
            // from DefaultHeader is replaced rather than raising a duplicate-key error.
            headerParams["Authorization"] = "Basic " + VelviLor.EMS5.Client.ApiClient.Base64Encode(this.Configuration.Username + ":" + this.Configuration.Password);
          }
          

      // make the HTTP request
            IRestResponse response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path, 
                Method.PUT, queryParams, postBody, headerParams, formParams, fileParams, pathParams, 
                contentType);

      // The status is read before the factory check, so it still reaches the returned response
      // when no factory is configured.
      int statusCode = (int) response.StatusCode;
      
      if (ExceptionFactory != null)
      {
        // If the factory returns null, no exception is thrown, and the call completes normally
        // whatever the status was.
        Exception exception = ExceptionFactory("ReplaceAssociatedProduct", response);
        if (exception != null) throw exception;
      }

            // Data is null because this operation returns no model, so only the status code and
            // headers carry information.
            return new ApiResponse<object>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                null);
            
        }
#endif
        /// <summary>
        /// Replaces an ELD Download record.
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="downloadId">Download's unique identifier.</param>
        /// <param name="body">Download to replace.</param>
        /// <param name="returnResource">Determines if Download returns as response Default Value is False (optional)</param>
        /// <returns>Download</returns>
        public Download ReplaceDownload (string downloadId, Download body, bool? returnResource = null)
        {
             ApiResponse<Download> localVarResponse = ReplaceDownloadWithHttpInfo(downloadId, body, returnResource);
             // This returns only the deserialized Download, which can be null when the server
             // returns no resource.
             return localVarResponse.Data;
        }

        /// <summary>
        /// Replaces an ELD Download record.
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="downloadId">Download's unique identifier.</param>
        /// <param name="body">Download to replace.</param>
        /// <param name="returnResource">Determines if Download returns as response Default Value is False (optional)</param>
        /// <returns>ApiResponse of Download</returns>
        public ApiResponse< Download > ReplaceDownloadWithHttpInfo (string downloadId, Download body, bool? returnResource = null)
        {
            // verify the required parameter 'downloadId' is set
            if (downloadId == null)
                throw new ApiException(400, "Missing required parameter 'downloadId' when calling DownloadApi->ReplaceDownload");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling DownloadApi->ReplaceDownload");
    
            var path = "/downloads/{downloadId}";
            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            // Per-call headers go into a copy of DefaultHeader, so the Add of the Accept header
            // throws if that key is already present in the defaults.
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            // to determine the Content-Type header
            String[] contentTypes = new String[] {
                "CONTENT_TYPE_1",
                "CONTENT_TYPE_2",
                "CONTENT_TYPE_3"
            };
            String contentType = Configuration.ApiClient.SelectHeaderContentType(contentTypes);

            // to determine the Accept header
            String[] accepts = new String[] {
                "CONTENT_TYPE_1",
                "CONTENT_TYPE_2"
            };
            String accept = Configuration.ApiClient.SelectHeaderAccept(accepts);
            if (accept != null)
                headerParams.Add("ACCEPT_HEADER", accept);
    
        if (downloadId != null) pathParams.Add("downloadId", Configuration.ApiClient.ParameterToString(downloadId)); // path parameter
        // The query parameter is added only when a value is given, so leaving returnResource null
        // sends no parameter and the server default applies.
        if (returnResource != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "returnResource", returnResource)); // query parameter
        if (body != null && body.GetType() != typeof(byte[]))
            postBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
        else
            postBody = body; // byte array
    
          // authentication (usermgmt) required
          if (!String.IsNullOrEmpty(this.Configuration.Username) || !String.IsNullOrEmpty(this.Configuration.Password))
          {
            // Basic credentials are sent whenever either the username or the password is
            // non-empty, so a blank password still produces "user:" in the encoded value.
            headerParams["Authorization"] = "Basic " + VelviLor.EMS5.Client.ApiClient.Base64Encode(this.Configuration.Username + ":" + this.Configuration.Password);
          }
          

      // make the HTTP request
            IRestResponse response = (IRestResponse) Configuration.ApiClient.CallApi(path,
                Method.PUT, queryParams, postBody, headerParams, formParams, fileParams, pathParams, 
                contentType);

      int statusCode = (int) response.StatusCode;
      
      if (ExceptionFactory != null)
      {
        Exception exception = ExceptionFactory("ReplaceDownload", response);
        if (exception != null)
           throw exception;
      }

       // The body is deserialized as a Download even when returnResource is false or missing, so
       // Data may be null or empty in that case.
       return new ApiResponse<Download>(statusCode,
           response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
        (Download) Configuration.ApiClient.Deserialize(response, typeof(Download)));
            
        }

#if EMS5_REPEATED_MEMBERS // repeats the member of the same name in Download.Api.cs; one copy is built
        /// <summary>
        /// Replaces an ELD Download record.
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="downloadId">Download's unique identifier.</param>
        /// <param name="body">Download to replace.</param>
        /// <param name="returnResource">Determines if Download returns as response Default Value is False (optional)</param>
        /// <returns>Task of Download</returns>
        public async System.Threading.Tasks.Task<Download> ReplaceDownloadAsync (string downloadId, Download body, bool? returnResource = null)
        {
             ApiResponse<Download> localVarResponse = await ReplaceDownloadAsyncWithHttpInfo(downloadId, body, returnResource);
             // Only Data is returned, and it may be null if no resource comes back in the
             // response.
             return localVarResponse.Data;

        }
#endif

#if EMS5_REPEATED_MEMBERS // repeats the member of the same name in Download.Api.cs; one copy is built
        /// <summary>
        /// Replaces an ELD Download record.
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="downloadId">Download's unique identifier.</param>
        /// <param name="body">Download to replace.</param>
        /// <param name="returnResource">Determines if Download returns as response Default Value is False (optional)</param>
        /// <returns>Task of ApiResponse (Download)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<Download>> ReplaceDownloadAsyncWithHttpInfo (string downloadId, Download body, bool? returnResource = null)
        {
            // verify the required parameter 'downloadId' is set
            if (downloadId == null)
                throw new ApiException(400, "Missing required parameter 'downloadId' when calling DownloadApi->ReplaceDownload");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling DownloadApi->ReplaceDownload");
    
            var path = "/downloads/{downloadId}";
            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            // A fresh copy of DefaultHeader keeps per-call headers out of the shared
            // configuration.
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            // to determine the Content-Type header
            String[] contentTypes = new String[] {
                "CONTENT_TYPE_1",
                "CONTENT_TYPE_2",
                "CONTENT_TYPE_3"
            };
            String contentType = Configuration.ApiClient.SelectHeaderContentType(contentTypes);

            // to determine the Accept header
            String[] accepts = new String[] {
                "CONTENT_TYPE_1",
                "CONTENT_TYPE_2"
            };
            String accept = Configuration.ApiClient.SelectHeaderAccept(accepts);
            if (accept != null)
                headerParams.Add("ACCEPT_HEADER", accept);
    
        if (downloadId != null) pathParams.Add("downloadId", Configuration.ApiClient.ParameterToString(downloadId)); // path parameter
        // A null returnResource adds nothing to the query, leaving the choice to the server
        // default.
        if (returnResource != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "returnResource", returnResource)); // query parameter
        if (body != null && body.GetType() != typeof(byte[]))
            postBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
        else
            postBody = body; // byte array
    
          // authentication (usermgmt) required
          if (!String.IsNullOrEmpty(this.Configuration.Username) || !String.IsNullOrEmpty(this.Configuration.Password))
          {
            // The header is set by index so that an Authorization value carried over from
            // DefaultHeader is overwritten rather than duplicated.
            headerParams["Authorization"] = "Basic " + VelviLor.EMS5.Client.ApiClient.Base64Encode(this.Configuration.Username + ":" + this.Configuration.Password);
          }
          

      // make the HTTP request
            IRestResponse response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path, 
                Method.PUT, queryParams, postBody, headerParams, formParams, fileParams, pathParams, 
                contentType);

      int statusCode = (int) response.StatusCode;
      
      if (ExceptionFactory != null)
      {
        Exception exception = ExceptionFactory("ReplaceDownload", response);
        if (exception != null) throw exception;
      }

            // Deserialization is attempted whatever returnResource was set to, so Data can come
            // back empty when the server sends no resource.
            return new ApiResponse<Download>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
            (Download) Configuration.ApiClient.Deserialize(response, typeof(Download)));
            
        }
#endif
        /// <summary>
        /// Searches the repository table for ELD Download records.
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Download's unique identifier. (optional)</param>
        /// <param name="name">Downloadname, license key name or customer&#39;s email address. (optional)</param>
        /// <param name="version">Download version. (optional)</param>
        /// <param name="productName">Download product name. (optional)</param>
        /// <param name="state">Download state. (optional)</param>
        /// <param name="releaseDate">Download release date. (optional)</param>
        /// <param name="downloadFileName">Download file name. (optional)</param>
        /// <param name="associateDownloadName">Associate download name. (optional)</param>
        /// <param name="associateDownloadVersion">Associate download version. (optional)</param>
        /// <param name="eId">Associate entitlement&#39;s id. (optional)</param>
        /// <param name="entId">Associated entitlement name. (optional)</param>
        /// <param name="lineItemId">Associated order line item id. (optional)</param>
        /// <param name="pkId">Associated product package id. (optional)</param>
        /// <param name="aId">Associate product package id. (optional)</param>
        /// <param name="pageStartIndex">The paging start index for the results. (optional)</param>
        /// <param name="pageSize">The amount of record returned in a request. (optional)</param>
        /// <param name="searchPattern">When set to &#39;matchallpattern&#39;, only the records that exactly match the search condition are returned. When &#39;none&#39; is set, all the records that have any of the search conditions match are returned.(e.g. searchPattern&#x3D;matchallpattern|none) (optional, default to matchallpattern)</param>
        /// <param name="sortByAsc">Sorting based the on specified column by ascending order (optional)</param>
        /// <param name="sortByDesc">Sorts based the on specified column by descending order. (optional)</param>
        /// <param name="embed">(optional)</param>
        /// <param name="creationDateFrom">Restricts creation date range from a specified date. (optional)</param>
        /// <param name="creationDateTo">Restricts creation date range from a specified date. (optional)</param>
        /// <param name="raw">Determines if raw data is returned in the search results. Default Value is True (optional)</param>
        /// <returns>Downloads</returns>
        public Downloads SearchDownloads (string id = null, string name = null, string version = null, string productName = null, string state = null, string releaseDate = null, string downloadFileName = null, string associateDownloadName = null, string associateDownloadVersion = null, string eId = null, string entId = null, string lineItemId = null, string pkId = null, string aId = null, uint? pageStartIndex = null, uint? pageSize = null, string searchPattern = null, string sortByAsc = null, string sortByDesc = null, string embed = null, string creationDateFrom = null, string creationDateTo = null, string raw = null)
        {
             // The arguments are passed on by position, so the order must stay in step with
             // SearchDownloadsWithHttpInfo's parameter list. Unset filters stay null.
             ApiResponse<Downloads> localVarResponse = SearchDownloadsWithHttpInfo(id, name, version, productName, state, releaseDate, downloadFileName, associateDownloadName, associateDownloadVersion, eId, entId, lineItemId, pkId, aId, pageStartIndex, pageSize, searchPattern, sortByAsc, sortByDesc, embed, creationDateFrom, creationDateTo, raw);
             // Status code and headers are discarded, and only the deserialized Downloads result
             // is returned.
             return localVarResponse.Data;
        }
    }
}
