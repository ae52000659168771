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
    public partial class FingerprintApi : IFingerprintApi, IApiAccessor
    {
        /// <summary>
        /// Retrieve a fingerprint 
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="customerId">Customer ID (required)</param>
        /// <param name="fingerprintId">The ID of the fingerprint to view (required)</param>
        /// <returns>ApiResponse of Fingerprint</returns>
        public ApiResponse<Fingerprint> GetFingerprintWithHttpInfo(string customerId, string fingerprintId)
        {
            // verify the required parameter 'customerId' is set
            if (customerId == null)
                throw new ApiException(400, "Missing required parameter 'customerId' when calling FingerprintApi->GetFingerprint");
            // verify the required parameter 'fingerprintId' is set
            if (fingerprintId == null)
                throw new ApiException(400, "Missing required parameter 'fingerprintId' when calling FingerprintApi->GetFingerprint");

            // The braces are placeholders that the client fills from pathParams under matching key
            // names.
            var path = "/customers/{customerId}/fingerprints/{fingerprintId}";

            // Only GET without a body is made here, so the form, file and body holders stay empty
            // and pass through only to fit the CallApi signature.
            var pathParams = new Dictionary<string, string>();
            // A fresh copy of DefaultHeader, so the Authorization and Accept entries added for
            // this call never change the shared configuration.
            var headerParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            var formParams = new Dictionary<string, string>();
            var fileParams = new Dictionary<string, FileParameter>();
            var queryParameters = new List<KeyValuePair<string, string>>();
            object postBody = null;

            // HTTP basic authentication required
            if (!String.IsNullOrEmpty(Configuration.Username) || !String.IsNullOrEmpty(Configuration.Password))
            {
                // Sent only when a username or a password is set. A null part concatenates as
                // empty, so username "a" with password "b" gives "Basic YTpi", the Base64 of
                // "a:b", and a password alone gives the Base64 of ":" plus the password.
                headerParams["Authorization"] = "Basic " + ApiClient.Base64Encode(Configuration.Username + ":" + Configuration.Password);
            }

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
                        "application/json", 
                        "application/xml"
                            };
            // Picks from the offered list. A GET sends no body, so this only affects the
            // Content-Type header.
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
                        "application/json", 
                        "application/xml"
                    };
            // JSON is listed first and XML second. A null choice means no Accept header is sent.
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            // Add, not the indexer, so an Accept already present in DefaultHeader makes this call
            // throw ArgumentException.
            if (httpHeaderAccept != null)
                headerParams.Add("Accept", httpHeaderAccept);

            // The null test always passes, since a null was rejected above. ParameterToString
            // turns the value into the text placed in the path.
            if (customerId != null) pathParams.Add("customerId", Configuration.ApiClient.ParameterToString(customerId)); // path parameter
            if (fingerprintId != null) pathParams.Add("fingerprintId", Configuration.ApiClient.ParameterToString(fingerprintId)); // path parameter
            
            // make the HTTP request
            IRestResponse response = (IRestResponse) Configuration.ApiClient.CallApi(path, 
                RestSharp.Method.GET, queryParameters, postBody, headerParams, formParams, fileParams, pathParams, 
                httpContentType);

            // Kept before the factory runs so the value passed back is the status this response
            // carried.
            HttpStatusCode statusCode = response.StatusCode;

            // Without a factory no status code is treated as an error here, and even a failed
            // request comes back as an ApiResponse.
            if (ExceptionFactory != null)
            {
                // The operation name lets one factory tell the calls of this class apart. A null
                // return means the response is accepted.
                Exception exception = ExceptionFactory("GetFingerprint", response);
                if (exception != null) throw exception;
            }

            // ToDictionary throws ArgumentException if the response repeats a header name, since
            // each name becomes a single key. The body is deserialized whatever the status code
            // whenever no exception was raised above, so Data may be null or partial on a
            // non-success reply.
            return new ApiResponse<Fingerprint>((int)statusCode, response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()), (Fingerprint) Configuration.ApiClient.Deserialize(response, typeof(Fingerprint)));
        }

        /// <summary>
        /// Retrieve a fingerprint 
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="customerId">Customer ID (required)</param>
        /// <param name="fingerprintId">The ID of the fingerprint to view (required)</param>
        /// <returns>Task of Fingerprint</returns>
        public async System.Threading.Tasks.Task<Fingerprint> GetFingerprintAsync(string customerId, string fingerprintId)
        {
             // Returns only the payload. Status code and headers are dropped, so callers needing
             // them use the WithHttpInfo form.
             ApiResponse<Fingerprint> localVarResponse = await GetFingerprintAsyncWithHttpInfo(customerId, fingerprintId);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Retrieve a fingerprint 
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="customerId">Customer ID (required)</param>
        /// <param name="fingerprintId">The ID of the fingerprint to view (required)</param>
        /// <returns>Task of ApiResponse (Fingerprint)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<Fingerprint>> GetFingerprintAsyncWithHttpInfo(string customerId, string fingerprintId)
        {
            // verify the required parameter 'customerId' is set
            if (customerId == null)
                throw new ApiException(400, "Missing required parameter 'customerId' when calling FingerprintApi->GetFingerprint");
            // verify the required parameter 'fingerprintId' is set
            if (fingerprintId == null)
                throw new ApiException(400, "Missing required parameter 'fingerprintId' when calling FingerprintApi->GetFingerprint");

            // Same endpoint as the blocking call, but here the values are put into the path text
            // directly, so pathParams stays empty.
            var path = "/customers/{customerId}/fingerprints/{fingerprintId}";

            // The template has no {format} token, so this replacement leaves the path unchanged.
            path = path.Replace("{format}", "json");
            // Each placeholder name must match its token in the template exactly, or the braces
            // stay in the request path.
            path = path.Replace("{" + "customerId" + "}", Configuration.ApiClient.ParameterToString(customerId));
            path = path.Replace("{" + "fingerprintId" + "}", Configuration.ApiClient.ParameterToString(fingerprintId));

            var pathParams = new Dictionary<string, string>();
            var headerParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            var formParams = new Dictionary<string, string>();
            var fileParams = new Dictionary<string, FileParameter>();
            var queryParameters = new List<KeyValuePair<string, string>>();
            object postBody = null;

            // HTTP basic authentication required
            if (!String.IsNullOrEmpty(Configuration.Username) || !String.IsNullOrEmpty(Configuration.Password))
            {
                headerParams["Authorization"] = "Basic " + ApiClient.Base64Encode(Configuration.Username + ":" + Configuration.Password);
            }

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
                            };
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
                        "application/json", 
                        "application/xml"
                    };
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (httpHeaderAccept != null)
                headerParams.Add("Accept", httpHeaderAccept);
            

            // make the HTTP request
            IRestResponse response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path, 
                RestSharp.Method.GET, queryParameters, postBody, headerParams, formParams, fileParams, pathParams, 
                httpContentType);

            // Read after the await, when the whole response has arrived.
            HttpStatusCode statusCode = response.StatusCode;

            // Same error handling as the blocking call, so both forms fail the same way for a
            // given response.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("GetFingerprint", response);
                if (exception != null) throw exception;
            }

            // Same mapping as the blocking call: status as int, headers as strings, body cast to
            // Fingerprint.
            return new ApiResponse<Fingerprint>((int)statusCode, response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()), (Fingerprint) Configuration.ApiClient.Deserialize(response, typeof(Fingerprint)));
            
        }

        /// <summary>
        /// Retrieve information about the fingerprints issued for a product key 
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="pkId">Product Key ID (required)</param>
        /// <param name="friendlyName">Friendly name (optional)</param>
        /// <param name="pageStartIndex">Start row index (zero-based) to retrieve subset of items. (optional)</param>
        /// <param name="pageSize">Maximum number of items to retrieve in the collection. (optional)</param>
        /// <param name="searchPattern">Search criteria performed by the case-insensitive &#39;like&#39; verb (optional)</param>
        /// <param name="sortByAsc">Sorts in ascending order each criteria separated by comma; sort order priority as specified by criteria order. (optional)</param>
        /// <param name="sortByDesc">Sorts in descending order each criteria separated by comma; sort order priority as specified by criteria order. (optional)</param>
        /// <returns>ProductKeyFingerprints</returns>
        public ProductKeyFingerprints GetPrdkFingerprints(string pkId, string friendlyName = null, uint? pageStartIndex = null, uint? pageSize = null, string searchPattern = null, string sortByAsc = null, string sortByDesc = null)
        {
             // Thin wrapper. Any ApiException from validation or from ExceptionFactory reaches the
             // caller unchanged.
             ApiResponse<ProductKeyFingerprints> localVarResponse = GetPrdkFingerprintsWithHttpInfo(pkId, friendlyName, pageStartIndex, pageSize, searchPattern, sortByAsc, sortByDesc);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Retrieve information about the fingerprints issued for a product key 
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="pkId">Product Key ID (required)</param>
        /// <param name="friendlyName">Friendly name (optional)</param>
        /// <param name="pageStartIndex">Start row index (zero-based) to retrieve subset of items. (optional)</param>
        /// <param name="pageSize">Maximum number of items to retrieve in the collection. (optional)</param>
        /// <param name="searchPattern">Search criteria performed by the case-insensitive &#39;like&#39; verb (optional)</param>
        /// <param name="sortByAsc">Sorts in ascending order each criteria separated by comma; sort order priority as specified by criteria order. (optional)</param>
        /// <param name="sortByDesc">Sorts in descending order each criteria separated by comma; sort order priority as specified by criteria order. (optional)</param>
        /// <returns>ApiResponse of ProductKeyFingerprints</returns>
        public ApiResponse< ProductKeyFingerprints > GetPrdkFingerprintsWithHttpInfo(string pkId, string friendlyName = null, uint? pageStartIndex = null, uint? pageSize = null, string searchPattern = null, string sortByAsc = null, string sortByDesc = null)
        {
            // verify the required parameter 'pkId' is set
            if (pkId == null)
                throw new ApiException(400, "Missing required parameter 'pkId' when calling FingerprintApi->GetPrdkFingerprints");

            // Only pkId is part of the path. Every filter, paging and sort option goes into the
            // query string.
            var path = "/productKeys/{pkId}/fingerprints";

            var pathParams = new Dictionary<string, string>();
            var headerParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            var formParams = new Dictionary<string, string>();
            var fileParams = new Dictionary<string, FileParameter>();
            var queryParameters = new List<KeyValuePair<string, string>>();
            object postBody = null;

            // HTTP basic authentication required
            if (!String.IsNullOrEmpty(Configuration.Username) || !String.IsNullOrEmpty(Configuration.Password))
            {
                headerParams["Authorization"] = "Basic " + ApiClient.Base64Encode(Configuration.Username + ":" + Configuration.Password);
            }

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
                        "application/json", 
                        "application/xml"
                            };
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
                        "application/json", 
                        "application/xml"
                    };
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (httpHeaderAccept != null)
                headerParams.Add("Accept", httpHeaderAccept);

            // pkId is known to be non-null here, so this entry is always added.
            if (pkId != null) pathParams.Add("pkId", Configuration.ApiClient.ParameterToString(pkId)); // path parameter
            // Each optional value becomes a query pair only when given, so null leaves the name
            // out of the URL and the server falls back on its own default.
            if (friendlyName != null) queryParameters.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "friendlyName", friendlyName)); // query parameter
            // Zero-based row index as an unsigned value: 0 starts at the first item and 20 skips
            // the first twenty. It is not a page number.
            if (pageStartIndex != null) queryParameters.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "pageStartIndex", pageStartIndex)); // query parameter
            // Combined with pageStartIndex, a size of 10 from index 20 asks for rows 20 to 29.
            if (pageSize != null) queryParameters.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "pageSize", pageSize)); // query parameter
            if (searchPattern != null) queryParameters.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "searchPattern", searchPattern)); // query parameter
            // Sort criteria are one comma-separated string whose order sets priority, for example
            // "name,created".
            if (sortByAsc != null) queryParameters.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "sortByAsc", sortByAsc)); // query parameter
            if (sortByDesc != null) queryParameters.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "sortByDesc", sortByDesc)); // query parameter
            
            // make the HTTP request
            IRestResponse response = (IRestResponse) Configuration.ApiClient.CallApi(path, 
                RestSharp.Method.GET, queryParameters, postBody, headerParams, formParams, fileParams, pathParams, 
                httpContentType);

            // The HTTP status as returned, kept as the int in ApiResponse.
            HttpStatusCode statusCode = response.StatusCode;

            if (ExceptionFactory != null)
            {
                // The name passed here matches the operation in the exception text above, so the
                // factory sees the same name as the validation errors.
                Exception exception = ExceptionFactory("GetPrdkFingerprints", response);
                if (exception != null) throw exception;
            }

            // The body is cast to ProductKeyFingerprints. A reply of another shape gives whatever
            // Deserialize produces for that type, not a parse error at this point.
            return new ApiResponse<ProductKeyFingerprints>((int)statusCode, response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()), (ProductKeyFingerprints) Configuration.ApiClient.Deserialize(response, typeof(ProductKeyFingerprints)));
        }

        /// <summary>
        /// Retrieve information about the fingerprints issued for a product key 
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="pkId">Product Key ID (required)</param>
        /// <param name="friendlyName">Friendly name (optional)</param>
        /// <param name="pageStartIndex">Start row index (zero-based) to retrieve subset of items. (optional)</param>
        /// <param name="pageSize">Maximum number of items to retrieve in the collection. (optional)</param>
        /// <param name="searchPattern">Search criteria performed by the case-insensitive &#39;like&#39; verb (optional)</param>
        /// <param name="sortByAsc">Sorts in ascending order each criteria separated by comma; sort order priority as specified by criteria order. (optional)</param>
        /// <param name="sortByDesc">Sorts in descending order each criteria separated by comma; sort order priority as specified by criteria order. (optional)</param>
        /// <returns>Task of ProductKeyFingerprints</returns>
        public async System.Threading.Tasks.Task<ProductKeyFingerprints> GetPrdkFingerprintsAsync(string pkId, string friendlyName = null, uint? pageStartIndex = null, uint? pageSize = null, string searchPattern = null, string sortByAsc = null, string sortByDesc = null)
        {
             // Awaits the full response and keeps only the payload, the same as the blocking
             // GetPrdkFingerprints.
             ApiResponse<ProductKeyFingerprints> localVarResponse = await GetPrdkFingerprintsAsyncWithHttpInfo(pkId, friendlyName, pageStartIndex, pageSize, searchPattern, sortByAsc, sortByDesc);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Retrieve information about the fingerprints issued for a product key 
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="pkId">Product Key ID (required)</param>
        /// <param name="friendlyName">Friendly name (optional)</param>
        /// <param name="pageStartIndex">Start row index (zero-based) to retrieve subset of items. (optional)</param>
        /// <param name="pageSize">Maximum number of items to retrieve in the collection. (optional)</param>
        /// <param name="searchPattern">Search criteria performed by the case-insensitive &#39;like&#39; verb (optional)</param>
        /// <param name="sortByAsc">Sorts in ascending order each criteria separated by comma; sort order priority as specified by criteria order. (optional)</param>
        /// <param name="sortByDesc">Sorts in descending order each criteria separated by comma; sort order priority as specified by criteria order. (optional)</param>
        /// <returns>Task of ApiResponse (ProductKeyFingerprints)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<ProductKeyFingerprints>> GetPrdkFingerprintsAsyncWithHttpInfo(string pkId, string friendlyName = null, uint? pageStartIndex = null, uint? pageSize = null, string searchPattern = null, string sortByAsc = null, string sortByDesc = null)
        {
            // verify the required parameter 'pkId' is set
            if (pkId == null)
                throw new ApiException(400, "Missing required parameter 'pkId' when calling FingerprintApi->GetPrdkFingerprints");

            // Same resource as the blocking call. Here pkId is put into the path text before the
            // request is built.
            var path = "/productKeys/{pkId}/fingerprints";

            path = path.Replace("{format}", "json");
            // pkId is already known to be non-null, so ParameterToString always gets a value.
            path = path.Replace("{" + "pkId" + "}", Configuration.ApiClient.ParameterToString(pkId));

            var pathParams = new Dictionary<string, string>();
            var headerParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            var formParams = new Dictionary<string, string>();
            var fileParams = new Dictionary<string, FileParameter>();
            var queryParameters = new List<KeyValuePair<string, string>>();
            object postBody = null;

            queryParameters.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "friendlyName", friendlyName)); // query parameter
 queryParameters.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "pageStartIndex", pageStartIndex)); // query parameter
 queryParameters.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "pageSize", pageSize)); // query parameter
 queryParameters.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "searchPattern", searchPattern)); // query parameter
 queryParameters.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "sortByAsc", sortByAsc)); // query parameter
 queryParameters.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "sortByDesc", sortByDesc)); // query parameter

            // HTTP basic authentication required
            if (!String.IsNullOrEmpty(Configuration.Username) || !String.IsNullOrEmpty(Configuration.Password))
            {
                headerParams["Authorization"] = "Basic " + ApiClient.Base64Encode(Configuration.Username + ":" + Configuration.Password);
            }

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
                            };
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
                        "application/json", 
                        "application/xml"
                    };
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (httpHeaderAccept != null)
                headerParams.Add("Accept", httpHeaderAccept);
            

            // make the HTTP request
            IRestResponse response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path, 
                RestSharp.Method.GET, queryParameters, postBody, headerParams, formParams, fileParams, pathParams, 
                httpContentType);

            HttpStatusCode statusCode = response.StatusCode;

            if (ExceptionFactory != null)
            {
                // A non-null exception ends the call before deserialization, the same as in the
                // blocking form.
                Exception exception = ExceptionFactory("GetPrdkFingerprints", response);
                if (exception != null) throw exception;
            }

            // Status and headers are kept with the payload so callers can read paging or other
            // metadata from the headers.
            return new ApiResponse<ProductKeyFingerprints>((int)statusCode, response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()), (ProductKeyFingerprints) Configuration.ApiClient.Deserialize(response, typeof(ProductKeyFingerprints)));
            
        }

        /// <summary>
        /// Retrieve information about the fingerprints issued for a product variant 
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="pkId">Product Key ID (required)</param>
        /// <param name="productVariant">ProductVariants may be one of the following:   - variant/machine/&lt;machine&gt;      ex. &#39;variants/machine/1234&#39;   - variant/number/&lt;number&gt;      ex. &#39;variants/number/1234&#39;   - variant/hasp/&lt;keyId&gt;       ex. &#39;variants/hasp/123456&#39;   - variant/activation/&lt;activationId&gt;      ex. &#39;variants/activation/-123456&#39;   - variant/vm/&lt;vmid&gt;       ex. &#39;variants/vm/123456&#39;   - variant/usb/&lt;keyID&gt;       ex. &#39;variants/usb/123456&#39;   - variant/online/&lt;serialNumber&gt;       ex. &#39;variants/online/00-0a-b3-44-00&#39;   - variant/offline/&lt;activationKey&gt;       ex. &#39;variants/offline/12345-ABCDE-FGHIJ-KLMNO-P&#39;   - variant/uln/&lt;cis&gt;       ex. &#39;variants/uln/123456&#39;   - variant/named/&lt;name&gt;      ex. &#39;variants/named/1234&#39;   - variant/license/&lt;licenseId&gt;      ex. &#39;variants/license/1234-1&#39;   - variant/serial/&lt;serial&gt;      ex. &#39;variants/serial/1234&#39;   - variant/rms/&lt;locationId&gt;       ex. &#39;variants/rms/123456&#39;   - variant/user/&lt;user&gt;  (required) (default to variant/machine/)</param>
        /// <param name="friendlyName">Friendly name (optional)</param>
        /// <param name="pageStartIndex">Start row index (zero-based) to retrieve subset of items. (optional)</param>
        /// <param name="pageSize">Maximum number of items to retrieve in the collection. (optional)</param>
        /// <param name="searchPattern">Search criteria performed by the case-insensitive &#39;like&#39; verb (optional)</param>
        /// <param name="sortByAsc">Sorts in ascending order each criteria separated by comma; sort order priority as specified by criteria order. (optional)</param>
        /// <param name="sortByDesc">Sorts in descending order each criteria separated by comma; sort order priority as specified by criteria order. (optional)</param>
        /// <returns>ProductVariantFingerprints</returns>
        public ProductVariantFingerprints GetVariantFingerprints(string pkId, string productVariant, string friendlyName = null, uint? pageStartIndex = null, uint? pageSize = null, string searchPattern = null, string sortByAsc = null, string sortByDesc = null)
        {
             // productVariant has no default in the signature, so callers must always pass one, in
             // one of the forms listed in the parameter text.
             ApiResponse<ProductVariantFingerprints> localVarResponse = GetVariantFingerprintsWithHttpInfo(pkId, productVariant, friendlyName, pageStartIndex, pageSize, searchPattern, sortByAsc, sortByDesc);
             return localVarResponse.Data;
        }
    }
}
