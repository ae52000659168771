using System;
using System.Collections.Generic;
using System.Linq;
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
#if EMS5_REPEATED_MEMBERS // repeats the member of the same name in FingerprintApi.GetFingerprintWithHttpInfo.cs; one copy is built
        /// <summary>
        /// Gets a fingerprint of a customer
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="customerId">The unique id for this customer.</param>
        /// <param name="fingerprintId">The unique id for this fingerprint.</param>
        /// <returns>Task of ApiResponse (Fingerprint)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<Fingerprint>> GetFingerprintAsyncWithHttpInfo(string customerId, string fingerprintId)
        {
            // verify the required parameter 'customerId' is set
            if (customerId == null)
                throw new VelviLor.EMS5.Client.ApiException(400, afl.kcm(109338));
            // verify the required parameter 'fingerprintId' is set
            if (fingerprintId == null)
                throw new VelviLor.EMS5.Client.ApiException(400, afl.kcm(109461));

            // Path template with placeholders for the customer and fingerprint ids, filled in from
            // localVarPathParams.
            var localVarPath = afl.kcm(109085);
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // The header dictionary starts as a copy of Configuration.DefaultHeader, so later Add
            // calls throw if a default header already uses the same key.
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
                afl.kcm(109221),
                afl.kcm(109266),
                afl.kcm(109282)
            };
            // Content-Type is chosen even though GET sends no body; it is still forwarded to
            // CallApiAsync.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                afl.kcm(109221),
                afl.kcm(109266)
            };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            // A null selection leaves the Accept header out rather than sending an empty value.
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add(afl.kcm(109838), localVarHttpHeaderAccept);

            // path (path) parameters
            if (customerId != null)
                localVarPathParams.Add(afl.kcm(109831), Configuration.ApiClient.ParameterToString(customerId)); // path parameter
            // Always true after the null checks above; the path template needs both ids
            // substituted or the request targets an unresolved route.
            if (fingerprintId != null)
                localVarPathParams.Add(afl.kcm(109852), Configuration.ApiClient.ParameterToString(fingerprintId)); // path parameter

            // authentication (basic) required
            // http basic authentication required
            if (!String.IsNullOrEmpty(Configuration.Username) || !String.IsNullOrEmpty(Configuration.Password))
            {
                // Basic credentials are sent when either the username or the password is
                // non-empty, so a blank half is still joined with the separator and encoded. This
                // indexer assignment replaces any Authorization-style entry copied from the
                // default headers instead of throwing on a duplicate key.
                localVarHeaderParams[afl.kcm(109870)] = afl.kcm(109856) + VelviLor.EMS5.Client.ApiClient.Base64Encode(Configuration.Username + afl.kcm(109881) + Configuration.Password);
            }

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);

            // StatusCode is cast to int so the raw HTTP code can be stored, including codes the
            // factory does not treat as errors.
            int localVarStatusCode = (int) localVarResponse.StatusCode;

            // With no ExceptionFactory set, every status code, including error codes, falls
            // through and is returned as a normal response.
            if (ExceptionFactory != null)
            {
                // The operation name passed here identifies this call to the factory, so it should
                // stay unique to this endpoint.
                Exception exception = ExceptionFactory(afl.kcm(109879), localVarResponse);
                if (exception != null) throw exception;
            }

            // Headers are flattened to strings, and ToDictionary throws if the response carries
            // two headers with the same name.
            return new ApiResponse<Fingerprint>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (Fingerprint) Configuration.ApiClient.Deserialize(localVarResponse, typeof(Fingerprint)));
        }
#endif

#if EMS5_REPEATED_MEMBERS // repeats the member of the same name in FingerprintApi.GetFingerprintWithHttpInfo.cs; one copy is built
        /// <summary>
        /// Lists the fingerprints of a product key
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="pkId">The unique id for this product key</param>
        /// <param name="friendlyName">The fingerprint friendly name (optional)</param>
        /// <param name="pageStartIndex">The earliest fingerprint record (optional)</param>
        /// <param name="pageSize">The number of fingerprint records (optional)</param>
        /// <param name="searchPattern">searchPattern (optional)</param>
        /// <param name="sortByAsc">sortByAsc (optional)</param>
        /// <param name="sortByDesc">sortByDesc (optional)</param>
        /// <returns>Task of ProductKeyFingerprints</returns>
        public async System.Threading.Tasks.Task<ProductKeyFingerprints> GetPrdkFingerprintsAsync(string pkId, string friendlyName = null, uint? pageStartIndex = null, uint? pageSize = null, string searchPattern = null, string sortByAsc = null, string sortByDesc = null)
        {
            // Thin wrapper that drops the status code and headers and returns only the
            // deserialized body.
            ApiResponse<ProductKeyFingerprints> localVarResponse = await GetPrdkFingerprintsAsyncWithHttpInfo(pkId, friendlyName, pageStartIndex, pageSize, searchPattern, sortByAsc, sortByDesc);
            // The body may be null when the response carries no content that deserializes.
            return (ProductKeyFingerprints) localVarResponse.Data;

        }
#endif

#if EMS5_REPEATED_MEMBERS // repeats the member of the same name in FingerprintApi.GetFingerprintWithHttpInfo.cs; one copy is built
        /// <summary>
        /// Lists the fingerprints of a product key
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="pkId">The unique id for this product key</param>
        /// <param name="friendlyName">The fingerprint friendly name (optional)</param>
        /// <param name="pageStartIndex">The earliest fingerprint record (optional)</param>
        /// <param name="pageSize">The number of fingerprint records (optional)</param>
        /// <param name="searchPattern">searchPattern (optional)</param>
        /// <param name="sortByAsc">sortByAsc (optional)</param>
        /// <param name="sortByDesc">sortByDesc (optional)</param>
        /// <returns>Task of ApiResponse (ProductKeyFingerprints)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<ProductKeyFingerprints>> GetPrdkFingerprintsAsyncWithHttpInfo(string pkId, string friendlyName = null, uint? pageStartIndex = null, uint? pageSize = null, string searchPattern = null, string sortByAsc = null, string sortByDesc = null)
        {
            // verify the required parameter 'pkId' is set
            if (pkId == null)
                throw new VelviLor.EMS5.Client.ApiException(400, afl.kcm(110371));

            // Path template holding the product key placeholder that is filled in from
            // localVarPathParams below.
            var localVarPath = afl.kcm(110570);
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
                afl.kcm(110100),
                afl.kcm(110115),
                afl.kcm(110131)
            };
            // Selected from the same candidates as Accept plus one more, and passed along although
            // the body is null.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                afl.kcm(110100),
                afl.kcm(110115)
            };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            // Add throws ArgumentException if the default headers already hold this key; the
            // Accept header is skipped entirely when no accepted type is selected.
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add(afl.kcm(110175), localVarHttpHeaderAccept);

            // path (path) parameters
            if (pkId != null)
                localVarPathParams.Add(afl.kcm(110168), Configuration.ApiClient.ParameterToString(pkId)); // path parameter
            // query (query) parameters
            if (friendlyName != null)
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs(afl.kcm(222871), afl.kcm(110163), friendlyName)); // query parameter
            // Zero is a valid value and is still sent; only a null index is omitted, leaving
            // paging to the server default.
            if (pageStartIndex != null)
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs(afl.kcm(222871), afl.kcm(110182), pageStartIndex)); // query parameter
            // Only null suppresses the page size; a size of zero is passed through to the server
            // unchanged.
            if (pageSize != null)
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs(afl.kcm(222871), afl.kcm(110220), pageSize)); // query parameter
            // Every filter and sort option is independent; each one is appended only when
            // non-null, so an empty string is still sent as an empty value.
            if (searchPattern != null)
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs(afl.kcm(222871), afl.kcm(107115), searchPattern)); // query parameter
            // Both sort directions may be supplied together, and each is sent as its own query
            // pair.
            if (sortByAsc != null)
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs(afl.kcm(222871), afl.kcm(107133), sortByAsc)); // query parameter
            // Nothing here rejects giving both sortByAsc and sortByDesc; the server decides how
            // they combine.
            if (sortByDesc != null)
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs(afl.kcm(222871), afl.kcm(107123), sortByDesc)); // query parameter

            // authentication (basic) required
            // http basic authentication required
            if (!String.IsNullOrEmpty(Configuration.Username) || !String.IsNullOrEmpty(Configuration.Password))
            {
                // Overwrites rather than adds, so a matching key already present in
                // Configuration.DefaultHeader is replaced and no duplicate-key exception is
                // raised; credentials go out when either the username or the password is set.
                localVarHeaderParams[afl.kcm(107144)] = afl.kcm(107162) + VelviLor.EMS5.Client.ApiClient.Base64Encode(Configuration.Username + afl.kcm(107155) + Configuration.Password);
            }

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);

            int localVarStatusCode = (int) localVarResponse.StatusCode;

            // The factory decides which responses count as failures; returning null lets the
            // response be deserialized and returned as is.
            if (ExceptionFactory != null)
            {
                // Must stay the name of this list operation so the factory can tell it apart from
                // the single-fingerprint call.
                Exception exception = ExceptionFactory(afl.kcm(107153), localVarResponse);
                if (exception != null) throw exception;
            }

            // Same header flattening as the single lookup; a duplicated response header name makes
            // ToDictionary throw before the body is deserialized.
            return new ApiResponse<ProductKeyFingerprints>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (ProductKeyFingerprints) Configuration.ApiClient.Deserialize(localVarResponse, typeof(ProductKeyFingerprints)));
        }
#endif

        /// <summary>
        /// Lists the fingerprints of a product key variant
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="pkId">The unique id for this product key</param>
        /// <param name="productVariant">The product key variant (optional)</param>
        /// <param name="friendlyName">The fingerprint friendly name (optional)</param>
        /// <param name="pageStartIndex">The earliest fingerprint record (optional)</param>
        /// <param name="pageSize">The number of fingerprint records (optional)</param>
        /// <param name="searchPattern">searchPattern (optional)</param>
        /// <param name="sortByAsc">sortByAsc (optional)</param>
        /// <param name="sortByDesc">sortByDesc (optional)</param>
        /// <returns>Task of ProductVariantFingerprints</returns>
        public async System.Threading.Tasks.Task<ProductVariantFingerprints> GetVariantFingerprintsAsync(string pkId, string productVariant = null, string friendlyName = null, uint? pageStartIndex = null, uint? pageSize = null, string searchPattern = null, string sortByAsc = null, string sortByDesc = null)
        {
            // Forwards every filter unchanged; productVariant is optional here, and null is passed
            // through for the full call to handle.
            ApiResponse<ProductVariantFingerprints> localVarResponse = await GetVariantFingerprintsAsyncWithHttpInfo(pkId, productVariant, friendlyName, pageStartIndex, pageSize, searchPattern, sortByAsc, sortByDesc);
            // Only the deserialized body is returned; callers needing status or headers use the
            // WithHttpInfo variant.
            return (ProductVariantFingerprints) localVarResponse.Data;

        }

    }
}
