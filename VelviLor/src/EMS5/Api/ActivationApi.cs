using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Mime;
using RestSharp;
using VelviLor.EMS5.Client;
using VelviLor.EMS5.Model;
namespace VelviLor.EMS5.Api
{
    public partial class ActivationApi : IActivationApi, IApiAccessor
    {
        public ApiResponse<Activation> PartialUpdateActivationWithHttpInfo(string activationId, Activation body, string comments = null, string executedBy = null, bool? returnResource = null){
            // Missing required arguments are rejected locally with a 400 before any request is
            // built, so no network call is made for them.
            if (activationId == null)
                throw new ApiException(400,
                    afl.kcm(52758));

            if (body == null)
                throw new ApiException(400,
                    afl.kcm(52873));

            var localVarPath = afl.kcm(52964);
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // Each call copies the configured default headers into a fresh dictionary, so headers
            // added below never leak into the shared configuration or into concurrent calls.
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
                afl.kcm(49431),
                afl.kcm(49154),
                afl.kcm(49170)
            };
            // The client chooses one of the listed content types; the body serialized below has to
            // match the type it picks.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                    afl.kcm(49431),
                    afl.kcm(49154)
            };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            // No Accept header is added when the client picks none. Add would throw if the default
            // headers already held the same key.
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add(afl.kcm(49214), localVarHttpHeaderAccept);

            // The ID goes into the path template rather than the query; activationId is already
            // known to be non-null at this point.
            if (activationId != null) localVarPathParams.Add(afl.kcm(49207), Configuration.ApiClient.ParameterToString(activationId)); // path parameter
            // Optional query values are only sent when non-null, so the server applies its own
            // defaults for omitted ones, for example returning no resource when returnResource is
            // left out.
            if (comments != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs(afl.kcm(62331), afl.kcm(49266), comments)); // query parameter
            if (executedBy != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs(afl.kcm(62331), afl.kcm(49289), executedBy)); // query parameter
            if (returnResource != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs(afl.kcm(62331), afl.kcm(49310), returnResource)); // query parameter
            // A byte array body is passed through unchanged as raw content; any other object goes
            // through the client serializer. Body is already known to be non-null here, so the
            // null check only guards the byte array branch.
            if (body != null && body.GetType() != typeof(byte[]))
            {
                localVarPostBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                localVarPostBody = body; // byte array
            }

            // Basic credentials are added when either the user name or the password is non-empty,
            // so a user with an empty password still sends a header. Assigning by key replaces any
            // authorization header copied from the default headers instead of throwing on a
            // duplicate key.
            if (!String.IsNullOrEmpty(Configuration.Username) || !String.IsNullOrEmpty(Configuration.Password))
                localVarHeaderParams[afl.kcm(49383)] = afl.kcm(49804) + ApiClient.Base64Encode(Configuration.Username + afl.kcm(49813) + Configuration.Password);

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                Method.PATCH, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);

            // The status code is read before the exception factory runs, so a factory that returns
            // null lets any status, including error codes, come back as a normal response with
            // possibly empty data.
            int localVarStatusCode = (int) localVarResponse.StatusCode;

            // ExceptionFactory is optional; when it is unset no status is treated as an error here
            // and the caller must inspect StatusCode itself.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory(afl.kcm(49855), localVarResponse);
                if (exception != null) throw exception;
            }

            // Header names are used as dictionary keys, so a response carrying the same header
            // name twice makes ToDictionary throw instead of returning.
            return new ApiResponse<Activation>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (Activation)Configuration.ApiClient.Deserialize(localVarResponse, typeof(Activation)));
        }

        /// <summary>
        /// Partial update of an activation Partial updates of an existing activation.
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="activationId">System generated ID of this Activation</param>
        /// <param name="body"></param>
        /// <param name="comments">Comments (optional)</param>
        /// <param name="executedBy">Email address of the person who executed the operation (optional)</param>
        /// <param name="returnResource">Specify if the response should contain the updated resource. If true, responds with the updated resource otherwise a 204 No Content response is returned. (optional, default to false)</param>
        /// <returns>Task of Activation</returns>
        public async System.Threading.Tasks.Task<Activation> PartialUpdateActivationAsync (string activationId, Activation body, string comments = null, string executedBy = null, bool? returnResource = null)
        {
             // Only the data is returned, so status and headers are dropped; with returnResource
             // false the server may answer with no content and the result can be null.
             ApiResponse<Activation> localVarResponse = await PartialUpdateActivationAsyncWithHttpInfo(activationId, body, comments, executedBy, returnResource);
             return localVarResponse.Data;
        }
        
        /// <summary>
        /// Partial update of an activation Partial updates of an existing activation.
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="activationId">System generated ID of this Activation</param>
        /// <param name="body"></param>
        /// <param name="comments">Comments (optional)</param>
        /// <param name="executedBy">Email address of the person who executed the operation (optional)</param>
        /// <param name="returnResource">Specify if the response should contain the updated resource. If true, responds with the updated resource otherwise a 204 No Content response is returned. (optional, default to false)</param>
        /// <returns>Task of ApiResponse (Activation)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<Activation>> PartialUpdateActivationAsyncWithHttpInfo (string activationId, Activation body, string comments = null, string executedBy = null, bool? returnResource = null)
        {
            // verify the required parameter 'activationId' is set
            if (activationId == null)
                throw new ApiException(400, afl.kcm(62465));
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, afl.kcm(62480));

            var localVarPath = afl.kcm(62639);
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
                afl.kcm(62502)
            };
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                    afl.kcm(62509),
                    afl.kcm(62529)
            };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add(afl.kcm(62539), localVarHttpHeaderAccept);

            if (activationId != null) localVarPathParams.Add(afl.kcm(62516), Configuration.ApiClient.ParameterToString(activationId)); // path parameter
            if (comments != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs(afl.kcm(62523), afl.kcm(62544), comments)); // query parameter
            if (executedBy != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs(afl.kcm(62523), afl.kcm(62561), executedBy)); // query parameter
            if (returnResource != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs(afl.kcm(62523), afl.kcm(62578), returnResource)); // query parameter
            // As in the blocking version, a byte array is sent as is and any other body is
            // serialized.
            if (body != null && body.GetType() != typeof(byte[]))
            {
                localVarPostBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                localVarPostBody = body; // byte array
            }

            // Credentials are sent when either part is set, and the indexer overwrites any default
            // authorization header.
            if (!String.IsNullOrEmpty(Configuration.Username) || !String.IsNullOrEmpty(Configuration.Password))
                localVarHeaderParams[afl.kcm(62590)] = afl.kcm(62599) + ApiClient.Base64Encode(Configuration.Username + afl.kcm(62603) + Configuration.Password);

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                Method.PATCH, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);

            int localVarStatusCode = (int) localVarResponse.StatusCode;

            // Without an exception factory, error statuses are returned to the caller rather than
            // thrown.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory(afl.kcm(62615), localVarResponse);
                if (exception != null) throw exception;
            }

            // Duplicate response header names would make ToDictionary throw here.
            return new ApiResponse<Activation>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (Activation)Configuration.ApiClient.Deserialize(localVarResponse, typeof(Activation)));
            
        }

        /// <summary>
        /// Reject a revocation Rejecting a revocation of an activation.
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="activationId">System generated ID of this Activation</param>
        /// <param name="sendNotification">Specify if an email notification with action details is to be sent. When false, an email notification won&#x27;t be sent. When true and an email notification template for the action exists, an email notification will be sent to the email address via the template configuration. If a template doesn&#x27;t exist for the action, the notification will not be sent. (optional, default to true)</param>
        /// <param name="comments">Comments (optional)</param>
        /// <param name="executedBy">Email address of the person who executed the operation (optional)</param>
        /// <returns></returns>
        public void RejectRevocation(string activationId, bool? sendNotification = null, string comments = null, string executedBy = null)
        {
             // The response from the detailed call is discarded; failures surface only as
             // exceptions from the exception factory.
             RejectRevocationWithHttpInfo(activationId, sendNotification, comments, executedBy);
        }

        /// <summary>
        /// Reject a revocation Rejecting a revocation of an activation.
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="activationId">System generated ID of this Activation</param>
        /// <param name="sendNotification">Specify if an email notification with action details is to be sent. (optional, default to true)</param>
        /// <param name="comments">Comments (optional)</param>
        /// <param name="executedBy">Email address of the person who executed the operation (optional)</param>
        /// <returns>ApiResponse of Object(void)</returns>
        public ApiResponse<Object> RejectRevocationWithHttpInfo(string activationId, bool? sendNotification = null, string comments = null, string executedBy = null)
        {
            // verify the required parameter 'activationId' is set
            if (activationId == null)
                throw new ApiException(400, afl.kcm(56602));

            var localVarPath = afl.kcm(56732);
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            // Rejecting a revocation sends no body; every value travels in the path or the query
            // string.
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
                afl.kcm(56787),
                afl.kcm(56818),
                afl.kcm(56322)
            };
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                    afl.kcm(56787),
                    afl.kcm(56818)
            };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add(afl.kcm(56382), localVarHttpHeaderAccept);

            if (activationId != null) localVarPathParams.Add(afl.kcm(56375), Configuration.ApiClient.ParameterToString(activationId)); // path parameter
            // sendNotification is only sent when set, so the server default applies when it is
            // null. These query parameters are built with an empty collection format, unlike the
            // other calls.
            if (sendNotification != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", afl.kcm(56394), sendNotification)); // query parameter
            if (comments != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", afl.kcm(56409), comments)); // query parameter
            if (executedBy != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", afl.kcm(56400), executedBy)); // query parameter

            // Credentials are sent when either the user name or the password is non-empty; the
            // header replaces any default authorization entry.
            if (!String.IsNullOrEmpty(Configuration.Username) || !String.IsNullOrEmpty(Configuration.Password))
                localVarHeaderParams[afl.kcm(56421)] = afl.kcm(56520) + ApiClient.Base64Encode(Configuration.Username + afl.kcm(57178) + Configuration.Password);

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);

            int localVarStatusCode = (int) localVarResponse.StatusCode;

            // With no exception factory configured, an error status returns normally and only the
            // status code shows the failure.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory(afl.kcm(57213), localVarResponse);
                if (exception != null) throw exception;
            }

            // There is no payload, so Data is always null and only the status and headers carry
            // information.
            return new ApiResponse<Object>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                null);
        }

        /// <summary>
        /// Reject a revocation Rejecting a revocation of an activation.
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="activationId">System generated ID of this Activation</param>
        /// <param name="sendNotification">Specify if an email notification with action details is to be sent. When false, an email notification won&#x27;t be sent. When true and an email notification template for the action exists, an email notification will be sent to the email address via the template configuration. If a template doesn&#x27;t exist for the action, the notification will not be sent. (optional, default to true)</param>
        /// <param name="comments">Comments (optional)</param>
        /// <param name="executedBy">Email address of the person who executed the operation (optional)</param>
        /// <returns>Task of void</returns>
        public async System.Threading.Tasks.Task RejectRevocationAsync (string activationId, bool? sendNotification = null, string comments = null, string executedBy = null)
        {
             // Awaiting the detailed call lets errors from the exception factory propagate to the
             // caller's task.
             await RejectRevocationAsyncWithHttpInfo(activationId, sendNotification, comments, executedBy);
        }

        /// <summary>
        /// Reject a revocation Rejecting a revocation of an activation.
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="activationId">System generated ID of this Activation</param>
        /// <param name="sendNotification">Specify if an email notification with action details is to be sent. When false, an email notification won&#x27;t be sent. When true and an email notification template for the action exists, an email notification will be sent to the email address via the template configuration. If a template doesn&#x27;t exist for the action, the notification will not be sent. (optional, default to true)</param>
        /// <param name="comments">Comments (optional)</param>
        /// <param name="executedBy">Email address of the person who executed the operation (optional)</param>
        /// <returns>Task of ApiResponse</returns>
        public async System.Threading.Tasks.Task<ApiResponse<Object>> RejectRevocationAsyncWithHttpInfo (string activationId, bool? sendNotification = null, string comments = null, string executedBy = null)
        {
            // verify the required parameter 'activationId' is set
            if (activationId == null)
                throw new ApiException(400, afl.kcm(62625));

            var localVarPath = afl.kcm(62684);
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
            };
            // The content type list is empty because no body is sent, so the selected type depends
            // entirely on how the client handles an empty list.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                    afl.kcm(62658),
                    afl.kcm(62689)
            };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add(afl.kcm(62696), localVarHttpHeaderAccept);

            if (activationId != null) localVarPathParams.Add(afl.kcm(62665), Configuration.ApiClient.ParameterToString(activationId)); // path parameter
            // Optional flags and text are only added to the query when non-null.
            if (sendNotification != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs(afl.kcm(62672), afl.kcm(62710), sendNotification)); // query parameter
            if (comments != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs(afl.kcm(62672), afl.kcm(62725), comments)); // query parameter
            if (executedBy != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs(afl.kcm(62672), afl.kcm(62716), executedBy)); // query parameter

            // Basic credentials are sent when either value is set and overwrite any default
            // authorization header.
            if (!String.IsNullOrEmpty(Configuration.Username) || !String.IsNullOrEmpty(Configuration.Password))
                localVarHeaderParams[afl.kcm(62737)] = afl.kcm(62748) + ApiClient.Base64Encode(Configuration.Username + afl.kcm(62752) + Configuration.Password);

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);

            int localVarStatusCode = (int) localVarResponse.StatusCode;

            // An unset exception factory means failures come back as ordinary responses.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory(afl.kcm(62764), localVarResponse);
                if (exception != null) throw exception;
            }

            return new ApiResponse<Object>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                null);
            
        }

        /// <summary>
        /// Renew activation to extend the license term. Operator would like to extend the term of an activation (subscription license only).
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="activationId">System generated ID of this Activation</param>
        /// <param name="comments">Comments (optional)</param>
        /// <param name="executedBy">Email address of the person who executed the operation (optional)</param>
        /// <returns>Activation</returns>
        public Activation RenewActivation(string activationId, string comments = null, string executedBy = null)
        {
             // Only the renewed activation is returned; status and headers from the detailed call
             // are discarded.
             ApiResponse<Activation> localVarResponse = RenewActivationWithHttpInfo(activationId, comments, executedBy);
             return localVarResponse.Data;
        }
    }
}
