/*
 * Issues DELETE requests that remove a fingerprint, addressed either by product key and variant or
 * by product key alone, plus a wrapper for a call keyed by entitlement. Each WithHttpInfo method
 * rejects null required arguments and builds path, query and header maps from its arguments and
 * the shared Configuration. It sends them through Configuration.ApiClient.CallApiAsync and lets
 * ExceptionFactory turn the response into an exception; otherwise it returns only the status code
 * and headers. The plain Async methods await those methods and drop the result, so callers see
 * failures only as thrown exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RestSharp;
using VelviLor.EMS5.Client;

namespace VelviLor.EMS5.Api
{
    public partial class FingerprintApi : IFingerprintApi, IApiAccessor
    {
        /// <summary>
        /// Returns once the request completes; the ApiResponse is discarded, so the status code and
        /// headers never reach the caller.
        /// </summary>
        public async Task DeleteFingerprintWithProductKeyVariantAsync(string pkId, string productVariant, string fingerprintId, string comments = null, string executedBy = null)
        {
            await DeleteFingerprintWithProductKeyVariantAsyncWithHttpInfo(pkId, productVariant, fingerprintId, comments, executedBy);
        }

        public async Task<ApiResponse<object>> DeleteFingerprintWithProductKeyVariantAsyncWithHttpInfo(string pkId, string productVariant, string fingerprintId, string comments = null, string executedBy = null)
        {
            // Required arguments are checked before anything is built or sent, so a null throws
            // ApiException with code 400 and no request goes out. An empty string passes this
            // check.
            if (pkId == null)
                throw new ApiException(400, afl.kcm(143929));
            if (productVariant == null)
                throw new ApiException(400, afl.kcm(144062));
            if (fingerprintId == null)
                throw new ApiException(400, afl.kcm(144677));

            var localVarPath = afl.kcm(144786);
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // Starts from a copy of the configured default headers, so entries added below stay
            // with this call and do not change Configuration.DefaultHeader.
            var localVarHeaderParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            var localVarHttpHeaderAccepts = new String[] { afl.kcm(144384), afl.kcm(145262) };
            // SelectHeaderAccept picks from the candidate list; when it yields null, this method
            // adds no Accept entry to the request.
            var localVarHttpHeaderAccept = this.Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add(afl.kcm(145290), localVarHttpHeaderAccept);

            var localVarHttpContentTypes = new String[] { afl.kcm(144384), afl.kcm(145262), afl.kcm(145278) };
            // A content type is chosen even though the body stays null for this DELETE; it is
            // passed to CallApiAsync unchanged.
            var localVarHttpContentType = this.Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // These three values fill placeholders in localVarPath; the null tests always pass
            // here because the checks above have already thrown on null.
            if (pkId != null) localVarPathParams.Add(afl.kcm(145313), this.Configuration.ApiClient.ParameterToString(pkId));
            if (productVariant != null) localVarPathParams.Add(afl.kcm(144949), this.Configuration.ApiClient.ParameterToString(productVariant));
            if (fingerprintId != null) localVarPathParams.Add(afl.kcm(144998), this.Configuration.ApiClient.ParameterToString(fingerprintId));
            // Optional values become query pairs only when non-null; with both null, the query
            // list stays empty.
            if (comments != null) localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", afl.kcm(145034), comments));
            if (executedBy != null) localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", afl.kcm(145069), executedBy));

            // Runs when either credential is set, so a username with an empty password still
            // produces a header. The value is a fixed prefix plus the Base64 of username,
            // separator and password. Assigning by key replaces any same-named default header.
            if (!String.IsNullOrEmpty(this.Configuration.Username) || !String.IsNullOrEmpty(this.Configuration.Password))
                localVarHeaderParams[afl.kcm(145058)] = afl.kcm(133417) + ApiClient.Base64Encode(this.Configuration.Username + afl.kcm(134421) + this.Configuration.Password);

            var localVarResponse = (IRestResponse)await this.Configuration.ApiClient.CallApiAsync(localVarPath,
                Method.DELETE, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams, localVarPathParams, localVarHttpContentType);

            // The status code is read before the exception check so it is ready for the returned
            // ApiResponse.
            int localVarStatusCode = (int)localVarResponse.StatusCode;

            // With no ExceptionFactory, or one that returns null, every status code, including
            // error codes, falls through to a normal return.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory(afl.kcm(134419), localVarResponse);
                if (exception != null) throw exception;
            }

            // Data is null because a delete yields no typed body; callers read only the status
            // code and the header map.
            return new ApiResponse<object>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                null);
        }
        /// <summary>
        /// Same flow as the variant method, but the path takes only the product key and
        /// fingerprint, so one fewer placeholder is filled.
        /// </summary>
        public async Task<ApiResponse<object>> DeleteFingerprintWithProductKeyAsyncWithHttpInfo(string pkId, string fingerprintId, string comments = null, string executedBy = null)
        {
            if (pkId == null)
                throw new ApiException(400, afl.kcm(146553));
            if (fingerprintId == null)
                throw new ApiException(400, afl.kcm(147238));

            var localVarPath = afl.kcm(147396);
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            var localVarHeaderParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            var localVarHttpHeaderAccepts = new String[] { afl.kcm(147026), afl.kcm(147041) };
            var localVarHttpHeaderAccept = this.Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add(afl.kcm(147101), localVarHttpHeaderAccept);

            var localVarHttpContentTypes = new String[] { afl.kcm(147026), afl.kcm(147041), afl.kcm(147057) };
            var localVarHttpContentType = this.Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            if (pkId != null) localVarPathParams.Add(afl.kcm(147110), this.Configuration.ApiClient.ParameterToString(pkId));
            if (fingerprintId != null) localVarPathParams.Add(afl.kcm(147105), this.Configuration.ApiClient.ParameterToString(fingerprintId));
            if (comments != null) localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", afl.kcm(147123), comments));
            if (executedBy != null) localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", afl.kcm(147146), executedBy));

            if (!String.IsNullOrEmpty(this.Configuration.Username) || !String.IsNullOrEmpty(this.Configuration.Password))
                localVarHeaderParams[afl.kcm(147167)] = afl.kcm(147186) + ApiClient.Base64Encode(this.Configuration.Username + afl.kcm(143627) + this.Configuration.Password);

            var localVarResponse = (IRestResponse)await this.Configuration.ApiClient.CallApiAsync(localVarPath,
                Method.DELETE, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams, localVarPathParams, localVarHttpContentType);

            int localVarStatusCode = (int)localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                // The first argument names this operation for ExceptionFactory, which decides from
                // it and the response whether to throw.
                Exception exception = ExceptionFactory(afl.kcm(143625), localVarResponse);
                if (exception != null) throw exception;
            }

            return new ApiResponse<object>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                null);
        }

        /// <summary>
        /// Awaits the entitlement-keyed WithHttpInfo call and discards its response.
        /// </summary>
        public async Task DeleteFingerprintsAsync(string entitlementId, string fingerprintId, string comments = null, string executedBy = null)
        {
            await DeleteFingerprintsAsyncWithHttpInfo(entitlementId, fingerprintId, comments, executedBy);
        }
    }
}
