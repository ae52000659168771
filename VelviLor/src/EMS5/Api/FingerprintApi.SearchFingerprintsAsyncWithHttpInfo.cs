using RestSharp;
using VelviLor.EMS5.Client;
using VelviLor.EMS5.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;

namespace VelviLor.EMS5.Api
{
    public partial class FingerprintApi : IFingerprintApi
    {
        /// <summary>
        /// This runs a GET with no body and no content type. Each filter, paging or sort value goes
        /// on the query string only when it is non-null, so omitted arguments leave the server
        /// defaults in force. The paging values are unsigned, so negative values cannot be sent.
        /// </summary>
        public async Task<ApiResponse<Fingerprints>> SearchFingerprintsAsyncWithHttpInfo(string customerId, string friendlyName = null, string refId1 = null, string refId2 = null, uint? pageStartIndex = null, uint? pageSize = null, string searchPattern = null, string sortByAsc = null, string sortByDesc = null)
        {

            Dictionary<String, String> pathParams = new Dictionary<String, String>();
            List<KeyValuePair<String, String>> queryParams = new List<KeyValuePair<String, String>>();
            // This is a copy of DefaultHeader, so headers added for this call never leak into the
            // shared defaults used by later calls.
            Dictionary<String, String> headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            Dictionary<String, FileParameter> fileParams = new Dictionary<String, FileParameter>();
            Dictionary<String, String> formParams = new Dictionary<String, String>();

            // verify the required parameter 'customerId' is set
            if (customerId == null)
                throw new ApiException(400, "Missing required parameter 'customerId' when calling FingerprintApi->SearchFingerprints");


            // The {customerId} placeholder must match the key added to pathParams below, or it
            // will not be substituted.
            var path_ = "/customer/{customerId}/fingerprints";

            // This is always true here because a null customerId has already thrown. The
            // ApiException with status 400 is raised on the client, and no request is sent.
            if (customerId != null)
                pathParams.Add("customerId", Configuration.ApiClient.ParameterToString(customerId)); // path parameter


            if (friendlyName != null)
                queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "friendlyName", friendlyName)); // query parameter
            if (refId1 != null)
                queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "refId1", refId1)); // query parameter
            if (refId2 != null)
                queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "refId2", refId2)); // query parameter
            // An index of zero is still sent, because only null skips the parameter.
            if (pageStartIndex != null)
                queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "pageStartIndex", pageStartIndex)); // query parameter
            if (pageSize != null)
                queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "pageSize", pageSize)); // query parameter
            if (searchPattern != null)
                queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "searchPattern", searchPattern)); // query parameter
            if (sortByAsc != null)
                queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "sortByAsc", sortByAsc)); // query parameter
            if (sortByDesc != null)
                queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "sortByDesc", sortByDesc)); // query parameter


            // authentication (BasicAuth) required
            if (!String.IsNullOrEmpty(Configuration.Username) || !String.IsNullOrEmpty(Configuration.Password))
            {
                // The indexer overwrites any Authorization entry copied from DefaultHeader. The
                // header is built when either the username or the password is non-empty, so a
                // username "a" with an empty password still sends credentials built from "a:".
                headerParams["Authorization"] = "Basic " + VelviLor.EMS5.Client.ApiClient.Base64Encode(Configuration.Username + ":" + Configuration.Password);
            }

            // make the HTTP request
            IRestResponse response = (IRestResponse)await Configuration.ApiClient.CallApiAsync(path_,
                Method.GET, queryParams, null, headerParams, formParams, fileParams,
                pathParams, null);

            // The status is captured before the exception hook runs, so the returned code is the
            // raw HTTP status.
            HttpStatusCode StatusCode_ = response.StatusCode;


            // A missing ExceptionFactory, or a factory that returns null, lets an error status
            // fall through and come back as a normal ApiResponse. Callers must then check the
            // status code themselves.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("SearchFingerprints", response);
                if (exception != null) throw exception;
            }

            // ToDictionary throws if the response holds two headers with the same name. Data is
            // whatever Deserialize yields for the body, and it is not checked against the status
            // code.
            return new ApiResponse<Fingerprints>((int)StatusCode_,
                        response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                        (Fingerprints)Configuration.ApiClient.Deserialize(response, typeof(Fingerprints)));

        }


        /// <summary>
        /// Update the specified fingerprint within a customer. Update operations only change specified values.
        /// </summary>
        /// <param name="customerId">Unique id for the customer</param>
        /// <param name="fingerprintId">Unique id for the fingerprint</param>
        /// <param name="body"></param>
        /// <param name="comments">Comments for this operation (optional)</param>
        /// <param name="executedBy">Name of the user or company on whose behalf operation is being executed (optional)</param>
        /// <param name="returnResource">If 1, returns fingerprint resource (optional)</param>
        /// <returns>Fingerprint</returns>
        public Fingerprint UpdateFingerprint(string customerId, string fingerprintId, Updatefingerprint body, string comments = null, string executedBy = null, bool? returnResource = null)
        {
            // Only the payload is returned. The status code and headers are dropped, so callers
            // that need them should use UpdateFingerprintWithHttpInfo.
            ApiResponse<Fingerprint> localVarResponse = UpdateFingerprintWithHttpInfo(customerId, fingerprintId, body, comments, executedBy, returnResource);
            return localVarResponse.Data;
        }

        /// <summary>
        /// Update the specified fingerprint within a customer. Update operations only change specified values.
        /// </summary>
        /// <param name="customerId">Unique id for the customer</param>
        /// <param name="fingerprintId">Unique id for the fingerprint</param>
        /// <param name="body"></param>
        /// <param name="comments">Comments for this operation (optional)</param>
        /// <param name="executedBy">Name of the user or company on whose behalf operation is being executed (optional)</param>
        /// <param name="returnResource">If 1, returns fingerprint resource (optional)</param>
        /// <returns>ApiResponse of Fingerprint</returns>
        public ApiResponse<Fingerprint> UpdateFingerprintWithHttpInfo(string customerId, string fingerprintId, Updatefingerprint body, string comments = null, string executedBy = null, bool? returnResource = null)
        {

            // These collections are built fresh on every call, so concurrent calls share only
            // Configuration.
            Dictionary<String, String> pathParams = new Dictionary<String, String>();
            List<KeyValuePair<String, String>> queryParams = new List<KeyValuePair<String, String>>();
            Dictionary<String, String> headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            Dictionary<String, FileParameter> fileParams = new Dictionary<String, FileParameter>();
            Dictionary<String, String> formParams = new Dictionary<String, String>();
            // postBody stays null until one of the branches below assigns it.
            Object postBody = null;

            // verify the required parameter 'customerId' is set
            if (customerId == null)
                throw new ApiException(400, "Missing required parameter 'customerId' when calling FingerprintApi->UpdateFingerprint");
            // verify the required parameter 'fingerprintId' is set
            if (fingerprintId == null)
                throw new ApiException(400, "Missing required parameter 'fingerprintId' when calling FingerprintApi->UpdateFingerprint");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling FingerprintApi->UpdateFingerprint");

            // Both placeholders must match the pathParams keys added below.
            var path_ = "/customer/{customerId}/fingerprints/{fingerprintId}";

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
                "application/json",
                "application/xml",
                "application/x-www-form-urlencoded"
            };
            // The API client picks the request body type from this list, and the choice is passed
            // to CallApi as the content type for the PATCH body.
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
                "application/json",
                "application/xml"
            };
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (httpHeaderAccept != null)
                headerParams.Add("Accept", httpHeaderAccept);

            // This is always true at this point, because every required argument was checked for
            // null above.
            if (customerId != null)
                pathParams.Add("customerId", Configuration.ApiClient.ParameterToString(customerId)); // path parameter
            if (fingerprintId != null)
                pathParams.Add("fingerprintId", Configuration.ApiClient.ParameterToString(fingerprintId)); // path parameter

            // The audit fields comments and executedBy travel on the query string, not in the
            // body.
            if (comments != null)
                queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "comments", comments)); // query parameter
            if (executedBy != null)
                queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "executedBy", executedBy)); // query parameter
            // This is sent only when set, so null and false differ: false is sent explicitly,
            // while null leaves the choice to the server.
            if (returnResource != null)
                queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "returnResource", returnResource)); // query parameter

            if (body != null && body.GetType() != typeof(byte[]))
            {
                // The model is serialized by the API client before sending. Per the summary, only
                // the fields set on body are meant to change on the server.
                postBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                postBody = body; // byte array
            }


            // authentication (BasicAuth) required
            if (!String.IsNullOrEmpty(Configuration.Username) || !String.IsNullOrEmpty(Configuration.Password))
            {
                // This is the same credential rule as the search: either value being non-empty
                // sends a Basic header built from "username:password".
                headerParams["Authorization"] = "Basic " + VelviLor.EMS5.Client.ApiClient.Base64Encode(Configuration.Username + ":" + Configuration.Password);
            }

            // make the HTTP request
            IRestResponse response = (IRestResponse)Configuration.ApiClient.CallApi(path_,
                Method.PATCH, queryParams, postBody, headerParams, formParams, fileParams,
                pathParams, httpContentType);

            HttpStatusCode StatusCode_ = response.StatusCode;


            // The operation name passed here lets the factory label the error. When the hook is
            // absent, a failed PATCH still returns a response.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("UpdateFingerprint", response);
                if (exception != null) throw exception;
            }

            // Data may be empty when the server returns no resource, for example when
            // returnResource is not set.
            return new ApiResponse<Fingerprint>((int)StatusCode_,
                        response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                        (Fingerprint)Configuration.ApiClient.Deserialize(response, typeof(Fingerprint)));

        }

        /// <summary>
        /// Update the specified fingerprint within a customer. Update operations only change specified values.
        /// </summary>
        /// <param name="customerId">Unique id for the customer</param>
        /// <param name="fingerprintId">Unique id for the fingerprint</param>
        /// <param name="body"></param>
        /// <param name="comments">Comments for this operation (optional)</param>
        /// <param name="executedBy">Name of the user or company on whose behalf operation is being executed (optional)</param>
        /// <param name="returnResource">If 1, returns fingerprint resource (optional)</param>
        /// <returns>Task of Fingerprint</returns>
        public async Task<Fingerprint> UpdateFingerprintAsync(string customerId, string fingerprintId, Updatefingerprint body, string comments = null, string executedBy = null, bool? returnResource = null)
        {
            // Awaiting this returns only the payload. Exceptions thrown by the WithHttpInfo call
            // surface here when the task completes.
            ApiResponse<Fingerprint> localVarResponse = await UpdateFingerprintAsyncWithHttpInfo(customerId, fingerprintId, body, comments, executedBy, returnResource);
            return localVarResponse.Data;

        }

        /// <summary>
        /// Update the specified fingerprint within a customer. Update operations only change specified values.
        /// </summary>
        /// <param name="customerId">Unique id for the customer</param>
        /// <param name="fingerprintId">Unique id for the fingerprint</param>
        /// <param name="body"></param>
        /// <param name="comments">Comments for this operation (optional)</param>
        /// <param name="executedBy">Name of the user or company on whose behalf operation is being executed (optional)</param>
        /// <param name="returnResource">If 1, returns fingerprint resource (optional)</param>
        /// <returns>Task of ApiResponse (Fingerprint)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<Fingerprint>> UpdateFingerprintAsyncWithHttpInfo(string customerId, string fingerprintId, Updatefingerprint body, string comments = null, string executedBy = null, bool? returnResource = null)
        {

            // The setup mirrors UpdateFingerprintWithHttpInfo, so changes to the request shape
            // must be made in both methods.
            Dictionary<String, String> pathParams = new Dictionary<String, String>();
            List<KeyValuePair<String, String>> queryParams = new List<KeyValuePair<String, String>>();
            Dictionary<String, String> headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            Dictionary<String, FileParameter> fileParams = new Dictionary<String, FileParameter>();
            Dictionary<String, String> formParams = new Dictionary<String, String>();
            Object postBody = null;

            // verify the required parameter 'customerId' is set
            if (customerId == null)
                throw new ApiException(400, "Missing required parameter 'customerId' when calling FingerprintApi->UpdateFingerprint");
            // verify the required parameter 'fingerprintId' is set
            if (fingerprintId == null)
                throw new ApiException(400, "Missing required parameter 'fingerprintId' when calling FingerprintApi->UpdateFingerprint");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling FingerprintApi->UpdateFingerprint");

            // The route and placeholders must stay identical to the synchronous version.
            var path_ = "/customer/{customerId}/fingerprints/{fingerprintId}";

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
                "application/json",
                "application/xml",
                "application/x-www-form-urlencoded"
            };
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
                "application/json",
                "application/xml"
            };
            // The same Dictionary.Add rule applies: an "Accept" entry in DefaultHeader makes this
            // call throw.
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (httpHeaderAccept != null)
                headerParams.Add("Accept", httpHeaderAccept);

            // This is always true after the required-argument checks above.
            if (customerId != null)
                pathParams.Add("customerId", Configuration.ApiClient.ParameterToString(customerId)); // path parameter
            if (fingerprintId != null)
                pathParams.Add("fingerprintId", Configuration.ApiClient.ParameterToString(fingerprintId)); // path parameter

            if (comments != null)
                queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "comments", comments)); // query parameter
            if (executedBy != null)
                queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "executedBy", executedBy)); // query parameter
            // Null omits the parameter, while false is sent explicitly.
            if (returnResource != null)
                queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "returnResource", returnResource)); // query parameter

            if (body != null && body.GetType() != typeof(byte[]))
            {
                // Serialization happens before the request is awaited, so serializer errors throw
                // before anything is sent.
                postBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                postBody = body; // byte array
            }


            // authentication (BasicAuth) required
            if (!String.IsNullOrEmpty(Configuration.Username) || !String.IsNullOrEmpty(Configuration.Password))
            {
                // This overwrites any default Authorization entry whenever either credential is
                // non-empty.
                headerParams["Authorization"] = "Basic " + VelviLor.EMS5.Client.ApiClient.Base64Encode(Configuration.Username + ":" + Configuration.Password);
            }

            // make the HTTP request
            IRestResponse response = (IRestResponse)await Configuration.ApiClient.CallApiAsync(path_,
                Method.PATCH, queryParams, postBody, headerParams, formParams, fileParams,
                pathParams, httpContentType);

            HttpStatusCode StatusCode_ = response.StatusCode;


            // As in the synchronous path, without a factory or with a null result, error statuses
            // are returned rather than thrown.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("UpdateFingerprint", response);
                if (exception != null) throw exception;
            }

            // The header-to-dictionary conversion throws on duplicate header names, just as in the
            // synchronous method.
            return new ApiResponse<Fingerprint>((int)StatusCode_,
                        response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                        (Fingerprint)Configuration.ApiClient.Deserialize(response, typeof(Fingerprint)));

        }
    }
}
