using System;
using System.Collections.Generic;
using System.Linq;
using RestSharp;
using VelviLor.EMS5.Client;
using VelviLor.EMS5.Model;

namespace VelviLor.EMS5.Api
{
    /// <summary>
    ///     Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public partial class FingerprintApi : IFingerprintApi, IApiAccessor
    {
        #region Asynchronous Operations

        /// <summary>
        ///     Unbind a fingerprint
        /// </summary>
        /// <remarks>
        ///     Unbinds the specified fingerprint from its binding entitlement.
        /// </remarks>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="fingerprintId">The fingerprint identifier.</param>
        /// <param name="comments">A comment to add to the fingerprint&#39;s event history. (optional)</param>
        /// <param name="executedBy">Provides the ability for a user to provide a name for the activity report. This will override the instance authentication. (optional)</param>
        public async System.Threading.Tasks.Task<ApiResponse<object>> UnbindAsyncWithHttpInfo(string entitlementId, string fingerprintId, string comments = null, string executedBy = null)
        {
            // verify the required parameter 'entitlementId' is set
            if (entitlementId == null) throw new ApiException(400, afl.kcm(89006));
            // verify the required parameter 'fingerprintId' is set
            if (fingerprintId == null) throw new ApiException(400, afl.kcm(88584));

            var path_ = afl.kcm(88703);
            var pathParams = new Dictionary<string, string>();
            var queryParams = new List<KeyValuePair<string, string>>();
            // Copying DefaultHeader gives each call its own dictionary, so the per-call headers
            // added below never leak back into the shared configuration.
            var headerParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            var formParams = new Dictionary<string, string>();
            var fileParams = new Dictionary<string, FileParameter>();
            object postBody = null;

            // to determine the Content-Type header
            var httpContentTypes = new String[]
            {
                afl.kcm(89092),
                afl.kcm(89151),
                afl.kcm(89167)
            };
            // A Content-Type is chosen even though postBody stays null and no form or file
            // parameters are added.
            var httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            var httpHeaderAccepts = new String[]
                {
                    afl.kcm(89092),
                    afl.kcm(89151)
                };
            var httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (httpHeaderAccept != null)
            {
                // Add throws if DefaultHeader already holds this key, because headerParams starts
                // as a copy of DefaultHeader.
                headerParams.Add(afl.kcm(89179), httpHeaderAccept);
            }

            // The null checks always pass here because nulls were rejected above; each value fills
            // a placeholder in path_.
            if (entitlementId != null) pathParams.Add(afl.kcm(89172), Configuration.ApiClient.ParameterToString(entitlementId)); // path parameter
            if (fingerprintId != null) pathParams.Add(afl.kcm(89190), Configuration.ApiClient.ParameterToString(fingerprintId)); // path parameter
            // Optional values are sent only when non-null; an empty string is still sent as an
            // empty query value.
            if (comments != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", afl.kcm(89208), comments)); // query parameter
            if (executedBy != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", afl.kcm(89231), executedBy)); // query parameter

            // authentication (basic) required
            if (!String.IsNullOrEmpty(Configuration.Username) || !String.IsNullOrEmpty(Configuration.Password))
            {
                // Basic scheme: the Base64 of username, separator and password is appended to the
                // scheme prefix. The header is set with the indexer rather than Add, so a value
                // already copied from DefaultHeader is overwritten instead of throwing a
                // duplicate-key error.
                headerParams[afl.kcm(89220)] = afl.kcm(89238) + ApiClient.Base64Encode(Configuration.Username + afl.kcm(89263) + Configuration.Password);
            }

            // make the HTTP request
            IRestResponse httpResponse = (IRestResponse)await Configuration.ApiClient.CallApiAsync(path_,
                Method.DELETE, queryParams, postBody, headerParams, formParams, fileParams, pathParams, httpContentType);

            // The enum value is cast straight to int, keeping the numeric HTTP status even when it
            // has no named enum member.
            int statusCode = (int)httpResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                // The factory sees every response, including error statuses, and decides whether
                // to throw; when it is null or returns null, a failed call still returns an
                // ApiResponse carrying that status code.
                Exception exception = ExceptionFactory(afl.kcm(89696), httpResponse);
                if (exception != null) throw exception;
            }

            // A DELETE carries no payload here, so Data is always null; callers read only the
            // status code and headers.
            return new ApiResponse<object>(statusCode,
                httpResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                null);
        }

        /// <summary>
        ///     Get an Entitlement&#39;s Fingerprints
        /// </summary>
        /// <remarks>
        ///     Returns all fingerprints bound to the specified Entitlement. Data is paginated.
        /// </remarks>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="friendlyName">Filter results to only include fingerprints matching this friendly name pattern (optional)</param>
        /// <param name="pageStartIndex">Skip the first &#39;pageStartIndex&#39; Fingerprints in the query. (optional)</param>
        /// <param name="pageSize">Limit the query to a maximum of &#39;pageSize&#39; number of Fingerprints. (optional)</param>
        /// <param name="searchPattern">Filter the results of this query post paginated query to only include Fingerprints matching a specific search pattern. (optional)</param>
        /// <param name="sortByAsc">Sorting fingerprints by one of their properties either in an ascending order (optional)</param>
        /// <param name="sortByDesc">Sorting fingerprints by one of their properties either in a descending order (optional)</param>
        /// <returns>The fingerprints of the entitlement</returns>
        public async System.Threading.Tasks.Task<EntitlementFingerprints> GetEntlFingerprintsAsync(string entitlementId, string friendlyName = null, uint? pageStartIndex = null, uint? pageSize = null, string searchPattern = null, string sortByAsc = null, string sortByDesc = null)
        {
            // Returns only the body; per the XML remarks the call fetches a single page, so
            // collecting every fingerprint takes repeated calls that step pageStartIndex.
            ApiResponse<EntitlementFingerprints> response = await GetEntlFingerprintsAsyncWithHttpInfo(entitlementId, friendlyName, pageStartIndex, pageSize, searchPattern, sortByAsc, sortByDesc);
            return response.Data;
        }

        /// <summary>
        ///     Get an Entitlement&#39;s Fingerprints
        /// </summary>
        /// <remarks>
        ///     Returns all fingerprints bound to the specified Entitlement. Data is paginated.
        /// </remarks>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="friendlyName">Filter results to only include fingerprints matching this friendly name pattern (optional)</param>
        /// <param name="pageStartIndex">Skip the first &#39;pageStartIndex&#39; Fingerprints in the query. (optional)</param>
        /// <param name="pageSize">Limit the query to a maximum of &#39;pageSize&#39; number of Fingerprints. (optional)</param>
        /// <param name="searchPattern">Filter the results of this query post paginated query to only include Fingerprints matching a specific search pattern. (optional)</param>
        /// <param name="sortByAsc">Sorting fingerprints by one of their properties either in an ascending order (optional)</param>
        /// <param name="sortByDesc">Sorting fingerprints by one of their properties either in a descending order (optional)</param>
        public async System.Threading.Tasks.Task<ApiResponse<EntitlementFingerprints>> GetEntlFingerprintsAsyncWithHttpInfo(string entitlementId, string friendlyName = null, uint? pageStartIndex = null, uint? pageSize = null, string searchPattern = null, string sortByAsc = null, string sortByDesc = null)
        {
            // verify the required parameter 'entitlementId' is set
            if (entitlementId == null) throw new ApiException(400, afl.kcm(86931));

            var path_ = afl.kcm(86699);
            var pathParams = new Dictionary<string, string>();
            var queryParams = new List<KeyValuePair<string, string>>();
            // Per-call copy of DefaultHeader; the headers added below stay local to this request.
            var headerParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            var formParams = new Dictionary<string, string>();
            var fileParams = new Dictionary<string, FileParameter>();
            object postBody = null;

            // to determine the Content-Type header
            var httpContentTypes = new String[]
            {
                afl.kcm(87337),
                afl.kcm(87352),
                afl.kcm(87368)
            };
            var httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            var httpHeaderAccepts = new String[]
                {
                    afl.kcm(87337),
                    afl.kcm(87352)
                };
            var httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (httpHeaderAccept != null)
            {
                // Add throws if the same key was already copied in from DefaultHeader.
                headerParams.Add(afl.kcm(87380), httpHeaderAccept);
            }

            // Always true after the check above; the value fills the entitlement placeholder in
            // path_.
            if (entitlementId != null) pathParams.Add(afl.kcm(87405), Configuration.ApiClient.ParameterToString(entitlementId)); // path parameter
            if (friendlyName != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", afl.kcm(87423), friendlyName)); // query parameter
            // Only a non-null value is sent, so leaving the paging arguments null lets the server
            // apply its own defaults; 0 is a real value and is sent.
            if (pageStartIndex != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", afl.kcm(87888), pageStartIndex)); // query parameter
            if (pageSize != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", afl.kcm(87926), pageSize)); // query parameter
            // Optional filters and sort keys go into the query only when non-null. Supplying both
            // sortByAsc and sortByDesc sends both keys; nothing here picks one of them.
            if (searchPattern != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", afl.kcm(87949), searchPattern)); // query parameter
            if (sortByAsc != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", afl.kcm(87967), sortByAsc)); // query parameter
            if (sortByDesc != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", afl.kcm(87957), sortByDesc)); // query parameter

            // authentication (basic) required
            if (!String.IsNullOrEmpty(Configuration.Username) || !String.IsNullOrEmpty(Configuration.Password))
            {
                // Indexer assignment, not Add, so an entry already present from DefaultHeader is
                // replaced rather than raising a duplicate-key exception.
                headerParams[afl.kcm(87978)] = afl.kcm(87996) + ApiClient.Base64Encode(Configuration.Username + afl.kcm(87989) + Configuration.Password);
            }

            // make the HTTP request
            IRestResponse httpResponse = (IRestResponse)await Configuration.ApiClient.CallApiAsync(path_,
                Method.GET, queryParams, postBody, headerParams, formParams, fileParams, pathParams, httpContentType);

            // The numeric HTTP status is kept for the ApiResponse.
            int statusCode = (int)httpResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                // The factory sees every response and may throw; with no factory, an error status
                // still yields an ApiResponse, and its Data is whatever Deserialize makes of the
                // error body.
                Exception exception = ExceptionFactory(afl.kcm(87987), httpResponse);
                if (exception != null) throw exception;
            }

            return new ApiResponse<EntitlementFingerprints>(statusCode,
                httpResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (EntitlementFingerprints)Configuration.ApiClient.Deserialize(httpResponse, typeof(EntitlementFingerprints)));
        }

#if EMS5_REPEATED_MEMBERS // repeats the member of the same name in FingerprintApi.GetFingerprintWithHttpInfo.cs; one copy is built
        /// <summary>
        ///     Get Fingerprint
        /// </summary>
        /// <remarks>
        ///     Returns the specified fingerprint.
        /// </remarks>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="fingerprintId">The fingerprint identifier.</param>
        /// <returns>The fingerprint</returns>
        public async System.Threading.Tasks.Task<VelviLor.EMS5.Model.Fingerprint> GetFingerprintAsync(string customerId, string fingerprintId)
        {
            // Returns only the deserialized body; the status code and headers are dropped, so use
            // the WithHttpInfo variant when they are needed.
            ApiResponse<VelviLor.EMS5.Model.Fingerprint> response = await GetFingerprintAsyncWithHttpInfo(customerId, fingerprintId);
            return response.Data;
        }
#endif

#if EMS5_REPEATED_MEMBERS // repeats the member of the same name in FingerprintApi.GetFingerprintWithHttpInfo.cs; one copy is built
        /// <summary>
        ///     Get Fingerprint
        /// </summary>
        /// <remarks>
        ///     Returns the specified fingerprint.
        /// </remarks>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="fingerprintId">The fingerprint identifier.</param>
        public async System.Threading.Tasks.Task<ApiResponse<VelviLor.EMS5.Model.Fingerprint>> GetFingerprintAsyncWithHttpInfo(string customerId, string fingerprintId)
        {
            // verify the required parameter 'customerId' is set
            if (customerId == null) throw new ApiException(400, afl.kcm(85076));
            // verify the required parameter 'fingerprintId' is set
            if (fingerprintId == null) throw new ApiException(400, afl.kcm(85087));

            var path_ = afl.kcm(87200);
            var pathParams = new Dictionary<string, string>();
            var queryParams = new List<KeyValuePair<string, string>>();
            // Per-call copy of DefaultHeader, so the headers added below stay out of the shared
            // configuration.
            var headerParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            var formParams = new Dictionary<string, string>();
            var fileParams = new Dictionary<string, FileParameter>();
            object postBody = null;

            // to determine the Accept header
            var httpHeaderAccepts = new String[]
                {
                    afl.kcm(87176),
                    afl.kcm(87370),
                    afl.kcm(87555),
                    afl.kcm(87164)
                };
            var httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (httpHeaderAccept != null)
            {
                // Add throws when DefaultHeader already supplies this key, since headerParams
                // begins as its copy.
                headerParams.Add(afl.kcm(87536), httpHeaderAccept);
            }

            // Both checks always pass after the guards above; the two values fill the placeholders
            // in path_.
            if (customerId != null) pathParams.Add(afl.kcm(87574), Configuration.ApiClient.ParameterToString(customerId)); // path parameter
            if (fingerprintId != null) pathParams.Add(afl.kcm(87602), Configuration.ApiClient.ParameterToString(fingerprintId)); // path parameter

            // authentication (basic) required
            if (!String.IsNullOrEmpty(Configuration.Username) || !String.IsNullOrEmpty(Configuration.Password))
            {
                // Indexer assignment replaces any copy of this header taken from DefaultHeader
                // instead of throwing on a duplicate key.
                headerParams[afl.kcm(87618)] = afl.kcm(87636) + ApiClient.Base64Encode(Configuration.Username + afl.kcm(87629) + Configuration.Password);
            }

            // make the HTTP request
            IRestResponse httpResponse = (IRestResponse)await Configuration.ApiClient.CallApiAsync(path_,
                Method.GET, queryParams, postBody, headerParams, formParams, fileParams, pathParams, null);

            // The numeric HTTP status is kept for the ApiResponse.
            int statusCode = (int)httpResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                // The factory sees every response and may throw; with no factory, an error status
                // still yields an ApiResponse and Data holds whatever Deserialize makes of the
                // body.
                Exception exception = ExceptionFactory(afl.kcm(87598), httpResponse);
                if (exception != null) throw exception;
            }

            return new ApiResponse<VelviLor.EMS5.Model.Fingerprint>(statusCode,
                httpResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (VelviLor.EMS5.Model.Fingerprint)Configuration.ApiClient.Deserialize(httpResponse, typeof(VelviLor.EMS5.Model.Fingerprint)));
        }
#endif

        #endregion
    }
}
