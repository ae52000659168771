using VelviLor.EMS5.Client;
using VelviLor.EMS5.Model;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
namespace VelviLor.EMS5.Api
{
    public partial class FingerprintApi : IFingerprintApi, IApiAccessor
    {
        /// <summary>
        /// Sends a GET search for the fingerprints of one product variant under pkId and returns
        /// the status code, response headers and deserialized body together. pkId and
        /// productVariant are required; the other filters are left off the query string when null.
        /// </summary>
        public async Task<ApiResponse<ProductVariantFingerprints>> Search_ProductVariant_FingerprintsAsyncWithHttpInfo(string pkId, string productVariant, string friendlyName, uint? pageStartIndex, uint? pageSize, string searchPattern, string sortByAsc, string sortByDesc)
        {
            
            // A null required argument is rejected here with ApiException 400 before any request
            // is built, so no network call is made for it.
            if (pkId == null)
            {
                throw new ApiException(400, "Missing required parameter 'pkId' when calling Search_ProductVariant_Fingerprints");
            }
            if (productVariant == null)
            {
                throw new ApiException(400, "Missing required parameter 'productVariant' when calling Search_ProductVariant_Fingerprints");
            }
            
            byte[] postBody = null;
            var localVarPath = "v5/{pkId}/fingerprints/search";
            Dictionary<string, string> localVarPathParams = new Dictionary<string, string>();
            
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            // The header map starts as a copy of Configuration.DefaultHeader, so the Accept and
            // Authorization entries added below stay with this request and leave the shared
            // defaults untouched.
            Dictionary<string, string> localVarHeaderParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            Dictionary<string, string> localVarFormParams = new Dictionary<string, string>();
            Dictionary<string, FileParameter> localVarFileParams = new Dictionary<string, FileParameter>();
            
            
            
            string[] localVarHttpHeaderAccepts = new string[] {
              "application/hal+json",
              "application/json"
            };
            string localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            // Accept is added only when SelectHeaderAccept returns a value; with null the request
            // goes out without an Accept header.
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add("Accept", localVarHttpHeaderAccept);
            
            var localVarHttpContentTypes = new string[] {
              "application/json",
              "text/json",
              "application/xml"
            };
            var localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);
            
            
            if (pkId != null) localVarPathParams.Add("pkId", Configuration.ApiClient.ParameterToString(pkId)); // path parameter
            if (productVariant != null) localVarPathParams.Add("productVariant", Configuration.ApiClient.ParameterToString(productVariant)); // path parameter
            // Each optional filter becomes a query pair only when non-null. An empty string is
            // still sent, so the server gets an empty value instead of no filter.
            if (friendlyName != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "friendlyName", friendlyName)); // query parameter
            // pageStartIndex and pageSize are uint?, so the type rules out negative paging values;
            // the only way to leave them unset is null.
            if (pageStartIndex != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "pageStartIndex", pageStartIndex)); // query parameter
            if (pageSize != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "pageSize", pageSize)); // query parameter
            if (searchPattern != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "searchPattern", searchPattern)); // query parameter
            if (sortByAsc != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "sortByAsc", sortByAsc)); // query parameter
            if (sortByDesc != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "sortByDesc", sortByDesc)); // query parameter
            
            // authentication (basicAuth) required
            // http basic authentication required
            if (!String.IsNullOrEmpty(this.Configuration.Username) || !String.IsNullOrEmpty(this.Configuration.Password))
            {
                // Basic auth is applied when either Username or Password is non-empty. For
                // example, user "a" with no password encodes "a:" as "Basic YTo=". The indexer
                // replaces any Authorization value copied from the default headers.
                localVarHeaderParams["Authorization"] = "Basic " + ApiClient.Base64Encode(this.Configuration.Username + ":" + this.Configuration.Password);
            }
            
            
            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse)await Configuration.ApiClient.CallApiAsync(localVarPath,
              Method.GET, localVarQueryParams, postBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
              localVarPathParams, localVarHttpContentType);
            
            // The status is read before ExceptionFactory runs, so a factory that returns null lets
            // error statuses come back to the caller inside ApiResponse instead of as an
            // exception.
            int localVarStatusCode = (int)localVarResponse.StatusCode;
            
            if (ExceptionFactory != null)
            {
                // The operation name passed here lets a shared factory tell calls apart; keep it
                // in step with the name used in the ApiException messages.
                Exception exception = ExceptionFactory("Search_ProductVariant_Fingerprints", localVarResponse);
                if (exception != null) throw exception;
            }
            
            // Headers become a name-to-value dictionary; ToDictionary throws if two headers share
            // a name. The body is deserialized as ProductVariantFingerprints whatever the status.
            return new ApiResponse<ProductVariantFingerprints>(localVarStatusCode,
              localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
              (ProductVariantFingerprints)Configuration.ApiClient.Deserialize(localVarResponse, typeof(ProductVariantFingerprints)));
            
        }
        /// <summary>
        /// Convenience overload that returns only the deserialized Fingerprints body and drops the
        /// status and headers.
        /// </summary>
        public async Task<Fingerprints> SearchFingerprintsAsync(string customerId, string friendlyName, string refId1, string refId2, uint? pageStartIndex, uint? pageSize, string searchPattern, string sortByAsc, string sortByDesc)
        {
            var localVarResponse = await SearchFingerprintsAsyncWithHttpInfo(customerId, friendlyName, refId1, refId2, pageStartIndex, pageSize, searchPattern, sortByAsc, sortByDesc);
            return localVarResponse.Data;
        }
#if EMS5_REPEATED_MEMBERS // repeats the member of the same name in FingerprintApi.SearchFingerprintsAsyncWithHttpInfo.cs; one copy is built
        /// <summary>
        /// Sends a GET search for a customer's fingerprints, optionally filtered by refId1 and
        /// refId2, and returns status, headers and body. customerId is required.
        /// </summary>
        public async Task<ApiResponse<Fingerprints>> SearchFingerprintsAsyncWithHttpInfo(string customerId, string friendlyName, string refId1, string refId2, uint? pageStartIndex, uint? pageSize, string searchPattern, string sortByAsc, string sortByDesc)
        {
            
            // Missing customerId fails fast with ApiException 400 before the request is built.
            if (customerId == null)
            {
                throw new ApiException(400, "Missing required parameter 'customerId' when calling Search_Fingerprints");
            }
            
            byte[] postBody = null;
            var localVarPath = "v5/fingerprints/search";
            Dictionary<string, string> localVarPathParams = new Dictionary<string, string>();
            
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            Dictionary<string, string> localVarHeaderParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            Dictionary<string, string> localVarFormParams = new Dictionary<string, string>();
            Dictionary<string, FileParameter> localVarFileParams = new Dictionary<string, FileParameter>();
            
            
            
            string[] localVarHttpHeaderAccepts = new string[] {
              "application/hal+json",
              "application/json"
            };
            string localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add("Accept", localVarHttpHeaderAccept);
            
            var localVarHttpContentTypes = new string[] {
              "application/json",
              "text/json",
              "application/xml"
            };
            var localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);
            
            if (customerId != null) localVarPathParams.Add("customerId", Configuration.ApiClient.ParameterToString(customerId)); // path parameter
            if (friendlyName != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "friendlyName", friendlyName)); // query parameter
            if (refId1 != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "refId1", refId1)); // query parameter
            if (refId2 != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "refId2", refId2)); // query parameter
            if (pageStartIndex != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "pageStartIndex", pageStartIndex)); // query parameter
            if (pageSize != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "pageSize", pageSize)); // query parameter
            if (searchPattern != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "searchPattern", searchPattern)); // query parameter
            if (sortByAsc != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "sortByAsc", sortByAsc)); // query parameter
            if (sortByDesc != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "sortByDesc", sortByDesc)); // query parameter
            
            // authentication (basicAuth) required
            // http basic authentication required
            if (!String.IsNullOrEmpty(this.Configuration.Username) || !String.IsNullOrEmpty(this.Configuration.Password))
            {
                localVarHeaderParams["Authorization"] = "Basic " + ApiClient.Base64Encode(this.Configuration.Username + ":" + this.Configuration.Password);
            }
            
            
            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse)await Configuration.ApiClient.CallApiAsync(localVarPath,
              Method.GET, localVarQueryParams, postBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
              localVarPathParams, localVarHttpContentType);
            
            int localVarStatusCode = (int)localVarResponse.StatusCode;
            
            // ExceptionFactory, when set, decides which responses become exceptions. When it is
            // not set, nothing here throws on a non-success status.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("Search_Fingerprints", localVarResponse);
                if (exception != null) throw exception;
            }
            
            // The response body is deserialized as Fingerprints; the dictionary built from the
            // headers throws on duplicate header names.
            return new ApiResponse<Fingerprints>(localVarStatusCode,
              localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
              (Fingerprints)Configuration.ApiClient.Deserialize(localVarResponse, typeof(Fingerprints)));
            
        }
#endif
#if EMS5_REPEATED_MEMBERS // repeats the member of the same name in FingerprintApi.SearchFingerprintsAsyncWithHttpInfo.cs; one copy is built
        /// <summary>
        /// Convenience overload that returns only the updated Fingerprint from
        /// UpdateFingerprintAsyncWithHttpInfo, dropping the status code and headers.
        /// </summary>
        public async Task<Fingerprint> UpdateFingerprintAsync(string customerId, string fingerprintId, Updatefingerprint body, string comments, string executedBy, bool? returnResource)
        {
            var localVarResponse = await UpdateFingerprintAsyncWithHttpInfo(customerId, fingerprintId, body, comments, executedBy, returnResource);
            return localVarResponse.Data;
        }
#endif
    }
}
