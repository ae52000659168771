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
    public partial class UserApi : IUserApi, IApiAccessor
    {
        /// <summary>
        /// Disassociates a user¿s role Disassociates a user¿s role
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="userId">The identifier that uniquely identifies this User resource instance on Sentinel EMS. You can specify either the Name or GUID of a user. A Name is a short-hand unique identifier. If there are multiple users with the same name, specify the GUID to identify a user uniquely. </param>
        /// <param name="id">The unique ID assigned to this role.</param>
        /// <param name="comments">Comment string associated with the lock manipulation. Comment length can be up to 254 characters. Please consider that EMS may append additional comments to that provided by the caller to this method.  (optional)</param>
        /// <param name="executedBy">Identifier of the user who is executing this method.  (optional)</param>
        /// <returns>ApiResponse of Object(void)</returns>
        public VelviLor.EMS5.Client.ApiResponse<Object> DeleteUserRolesWithHttpInfo(string userId, string id, string comments = null, string executedBy = null)
        {
            // verify the required parameter 'userId' is set
            if (userId == null)
                throw new VelviLor.EMS5.Client.ApiException(400, "Missing required parameter 'userId' when calling UserApi->DeleteUserRoles");
            // verify the required parameter 'id' is set
            if (id == null)
                throw new VelviLor.EMS5.Client.ApiException(400, "Missing required parameter 'id' when calling UserApi->DeleteUserRoles");

            // This is the path template for the role association; the userId placeholder is filled
            // through pathParams below.
            var path_ = Configuration.KalCode.goo;

            // Path parameters are filled from userId only; the role id travels in the query
            // string.
            var pathParams = new Dictionary<string, string>();
            var queryParams = new List<KeyValuePair<string, string>>();
            // This copies DefaultHeader so that adding Accept and Authorization below never
            // changes the shared configuration. Add throws if DefaultHeader already holds the
            // Accept key, whereas Authorization uses the indexer and overwrites any existing
            // value.
            var headerParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            var formParams = new Dictionary<string, string>();
            var fileParams = new Dictionary<string, FileParameter>();
            Object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
            Configuration.KalCode.gop,
            Configuration.KalCode.goq,
            Configuration.KalCode.gos            };
            // A content type is still chosen even though postBody is null and no body is sent.
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
            Configuration.KalCode.gop,
            Configuration.KalCode.goq            };
            // Candidate order matters to SelectHeaderAccept; the async forms list the same types
            // in reverse order.
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            // When no Accept value is selected, the header is left out rather than sent empty.
            if (httpHeaderAccept != null)
                headerParams.Add(Configuration.KalCode.got, httpHeaderAccept);

            // path parameters
            if (userId != null) pathParams.Add(Configuration.KalCode.gou, Configuration.ApiClient.ParameterToString(userId)); // path parameter
            // query parameters
            if (id != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", Configuration.KalCode.gow, id)); // query parameter
            // Optional values are appended only when non-null. An empty string is still sent as a
            // parameter with an empty value.
            if (comments != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", Configuration.KalCode.gox, comments)); // query parameter
            // The query order follows the call order: id, then comments, then executedBy.
            if (executedBy != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", Configuration.KalCode.goz, executedBy)); // query parameter

            // http basic authentication required
            if (!String.IsNullOrEmpty(Configuration.Username) || !String.IsNullOrEmpty(Configuration.Password))
                headerParams["Authorization"] = "Basic " + VelviLor.EMS5.Client.ApiClient.Base64Encode(Configuration.Username + ":" + Configuration.Password);

            // make the HTTP request
            IRestResponse response = (IRestResponse) Configuration.ApiClient.CallApi(path_,
                Method.DELETE, queryParams, postBody, headerParams, formParams, fileParams,
                pathParams, httpContentType);

            // The enum is cast to its numeric code. RestSharp reports 0 when no HTTP response was
            // received.
            int statusCode = (int) response.StatusCode;

            // Failures reach the caller only through this hook. When ExceptionFactory is null,
            // every response is returned as an ApiResponse whatever its status code, including
            // error codes and transport failures, so callers must then check StatusCode
            // themselves.
            if (ExceptionFactory != null)
            {
                // The hook gets the operation name and the raw response. Returning null accepts
                // the response; returning an exception makes this method throw it.
                Exception exception = ExceptionFactory(Configuration.KalCode.gkp, response);
                if (exception != null) throw exception;
            }

            // There is no response body for this operation, so Data is always null. ToDictionary
            // throws ArgumentException if the response repeats a header name.
            return new VelviLor.EMS5.Client.ApiResponse<Object>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                null);
            
        }

        /// <summary>
        /// Disassociates a user¿s role Disassociates a user¿s role
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="userId">The identifier that uniquely identifies this User resource instance on Sentinel EMS. You can specify either the Name or GUID of a user. A Name is a short-hand unique identifier. If there are multiple users with the same name, specify the GUID to identify a user uniquely. </param>
        /// <param name="id">The unique ID assigned to this role.</param>
        /// <param name="comments">Comment string associated with the lock manipulation. Comment length can be up to 254 characters. Please consider that EMS may append additional comments to that provided by the caller to this method.  (optional)</param>
        /// <param name="executedBy">Identifier of the user who is executing this method.  (optional)</param>
        /// <returns>Task of void</returns>
        public async System.Threading.Tasks.Task DeleteUserRolesAsync(string userId, string id, string comments = null, string executedBy = null)
        {
            // Awaiting makes exceptions from the inner call surface through the returned task. The
            // ApiResponse is discarded.
            await DeleteUserRolesAsyncWithHttpInfo(userId, id, comments, executedBy);

        }

        /// <summary>
        /// Disassociates a user¿s role Disassociates a user¿s role
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="userId">The identifier that uniquely identifies this User resource instance on Sentinel EMS. You can specify either the Name or GUID of a user. A Name is a short-hand unique identifier. If there are multiple users with the same name, specify the GUID to identify a user uniquely. </param>
        /// <param name="id">The unique ID assigned to this role.</param>
        /// <param name="comments">Comment string associated with the lock manipulation. Comment length can be up to 254 characters. Please consider that EMS may append additional comments to that provided by the caller to this method.  (optional)</param>
        /// <param name="executedBy">Identifier of the user who is executing this method.  (optional)</param>
        /// <returns>Task of ApiResponse</returns>
        public async System.Threading.Tasks.Task<VelviLor.EMS5.Client.ApiResponse<Object>> DeleteUserRolesAsyncWithHttpInfo(string userId, string id, string comments = null, string executedBy = null)
        {
            // verify the required parameter 'userId' is set
            if (userId == null)
                throw new VelviLor.EMS5.Client.ApiException(400, "Missing required parameter 'userId' when calling UserApi->DeleteUserRoles");
            // verify the required parameter 'id' is set
            if (id == null)
                throw new VelviLor.EMS5.Client.ApiException(400, "Missing required parameter 'id' when calling UserApi->DeleteUserRoles");

            // This is a path template. Here userId is substituted by string replacement rather
            // than through pathParams, so every occurrence of the placeholder in the template is
            // replaced.
            var path_ = Configuration.KalCode.goo;

            var queryParams = new List<KeyValuePair<string, string>>();
            // This copies DefaultHeader so that adding Accept below never changes the shared
            // configuration.
            var headerParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            var formParams = new Dictionary<string, string>();
            var fileParams = new Dictionary<string, FileParameter>();
            Object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
            Configuration.KalCode.gop,
            Configuration.KalCode.goq,
            Configuration.KalCode.gos            };
            // Both async forms choose the content type from the same helper; only the candidate
            // lists differ.
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
            Configuration.KalCode.goq,
            Configuration.KalCode.gop            };
            // Candidates are listed in the opposite order to the blocking form.
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (httpHeaderAccept != null)
                headerParams.Add(Configuration.KalCode.got, httpHeaderAccept);

            // path parameters
            if (userId != null) path_ = path_.Replace(Configuration.KalCode.gou, Configuration.ApiClient.ParameterToString(userId)); // path parameter
            // query parameters
            if (id != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs(Configuration.KalCode.com, Configuration.KalCode.gow, id)); // query parameter
            // Unlike the blocking form, which passes an empty first argument, each query value
            // here goes through ParameterToKeyValuePairs with the KalCode.com format argument.
            if (comments != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs(Configuration.KalCode.com, Configuration.KalCode.gox, comments)); // query parameter
            if (executedBy != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs(Configuration.KalCode.com, Configuration.KalCode.goz, executedBy)); // query parameter

            // http basic authentication required
            if (!String.IsNullOrEmpty(Configuration.Username) || !String.IsNullOrEmpty(Configuration.Password))
                headerParams["Authorization"] = "Basic " + VelviLor.EMS5.Client.ApiClient.Base64Encode(Configuration.Username + ":" + Configuration.Password);

            // authentication setting, if any
            String[] authSettings = new String[] { Configuration.KalCode.gov };

            // make the HTTP request
            IRestResponse response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path_,
                Method.DELETE, queryParams, postBody, headerParams, formParams, fileParams,
                authSettings, httpContentType);

            // As in the blocking form, this is 0 when the request never produced an HTTP response.
            int statusCode = (int) response.StatusCode;

            if (ExceptionFactory != null)
            {
                // The same operation name is passed here as in the blocking form, so the hook
                // cannot tell the two apart.
                Exception exception = ExceptionFactory(Configuration.KalCode.gkp, response);
                if (exception != null) throw exception;
            }

            // Data is always null; only the status code and headers are carried back to the
            // caller.
            return new VelviLor.EMS5.Client.ApiResponse<Object>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                null);
            
        }

        /// <summary>
        /// Gets the description of a specific user Returns detailed information about the specified user.
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="userId">The identifier that uniquely identifies this User resource instance on Sentinel EMS. You can specify either the Name or GUID of a user. A Name is a short-hand unique identifier. If there are multiple users with the same name, specify the GUID to identify a user uniquely. </param>
        /// <returns>User</returns>
        public User GetUser(string userId)
        {
             // Data can be null when deserialization yields nothing. Callers that need the status
             // code or headers should use GetUserWithHttpInfo.
             ApiResponse<User> localVarResponse = GetUserWithHttpInfo(userId);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Gets the description of a specific user Returns detailed information about the specified user.
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="userId">The identifier that uniquely identifies this User resource instance on Sentinel EMS. You can specify either the Name or GUID of a user. A Name is a short-hand unique identifier. If there are multiple users with the same name, specify the GUID to identify a user uniquely. </param>
        /// <returns>ApiResponse of User</returns>
        public VelviLor.EMS5.Client.ApiResponse< User > GetUserWithHttpInfo(string userId)
        {
            // verify the required parameter 'userId' is set
            if (userId == null)
                throw new VelviLor.EMS5.Client.ApiException(400, "Missing required parameter 'userId' when calling UserApi->GetUser");

            // This is the path template for the user resource; the blocking form fills its
            // placeholder through pathParams.
            var path_ = Configuration.KalCode.gor;

            // These path parameters are handed to CallApi, which does the substitution, instead of
            // the path being rewritten here.
            var pathParams = new Dictionary<string, string>();
            var queryParams = new List<KeyValuePair<string, string>>();
            // This is a copy of the shared default headers, for the same reason as in
            // DeleteUserRolesWithHttpInfo.
            var headerParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            var formParams = new Dictionary<string, string>();
            var fileParams = new Dictionary<string, FileParameter>();
            Object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
            Configuration.KalCode.gop,
            Configuration.KalCode.goq,
            Configuration.KalCode.gos
            };
            // GET sends no body, but a content type is still selected and passed to CallApi.
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
            Configuration.KalCode.gop,
            Configuration.KalCode.goq,
            };
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            // Dictionary.Add throws if the copied defaults already contain the Accept key.
            if (httpHeaderAccept != null)
                headerParams.Add(Configuration.KalCode.got, httpHeaderAccept);

            // path parameters
            if (userId != null) pathParams.Add(Configuration.KalCode.gou, Configuration.ApiClient.ParameterToString(userId)); // path parameter

            // http basic authentication required
            if (!String.IsNullOrEmpty(Configuration.Username) || !String.IsNullOrEmpty(Configuration.Password))
                headerParams["Authorization"] = "Basic " + VelviLor.EMS5.Client.ApiClient.Base64Encode(Configuration.Username + ":" + Configuration.Password);

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(path_,
                Method.GET, queryParams, postBody, headerParams, formParams, fileParams,
                pathParams, httpContentType);

            int statusCode = (int) localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory(Configuration.KalCode.gkp, localVarResponse);
                if (exception != null) throw exception;
            }

            // Deserialization runs only after the hook has accepted the response. With no hook
            // set, an error body is also fed to the deserializer.
            return new VelviLor.EMS5.Client.ApiResponse<User>(statusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (User) Configuration.ApiClient.Deserialize(localVarResponse, typeof(User)));
            
        }

        /// <summary>
        /// Gets the description of a specific user Returns detailed information about the specified user.
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="userId">The identifier that uniquely identifies this User resource instance on Sentinel EMS. You can specify either the Name or GUID of a user. A Name is a short-hand unique identifier. If there are multiple users with the same name, specify the GUID to identify a user uniquely. </param>
        /// <returns>Task of User</returns>
        public async System.Threading.Tasks.Task<User> GetUserAsync(string userId)
        {
             // Same contract as GetUser: only Data is returned, and it may be null.
             ApiResponse<User> localVarResponse = await GetUserAsyncWithHttpInfo(userId);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Gets the description of a specific user Returns detailed information about the specified user.
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="userId">The identifier that uniquely identifies this User resource instance on Sentinel EMS. You can specify either the Name or GUID of a user. A Name is a short-hand unique identifier. If there are multiple users with the same name, specify the GUID to identify a user uniquely. </param>
        /// <returns>Task of ApiResponse (User)</returns>
        public async System.Threading.Tasks.Task<VelviLor.EMS5.Client.ApiResponse<User>> GetUserAsyncWithHttpInfo(string userId)
        {
            // verify the required parameter 'userId' is set
            if (userId == null)
                throw new VelviLor.EMS5.Client.ApiException(400, "Missing required parameter 'userId' when calling UserApi->GetUser");

            // The template's placeholder is replaced by string substitution below rather than
            // through path parameters.
            var path_ = Configuration.KalCode.gor;

            var queryParams = new List<KeyValuePair<string, string>>();
            // This copies DefaultHeader so that adding Accept below never changes the shared
            // configuration.
            var headerParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            var formParams = new Dictionary<string, string>();
            var fileParams = new Dictionary<string, FileParameter>();
            Object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
            };
            // The candidate list is empty here, so the selection has no content types to choose
            // from.
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
            Configuration.KalCode.goq,
            Configuration.KalCode.gop,
            };
            // The Accept candidates are in the reverse order from GetUserWithHttpInfo.
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (httpHeaderAccept != null)
                headerParams.Add(Configuration.KalCode.got, httpHeaderAccept);

            // path parameters
            if (userId != null) path_ = path_.Replace(Configuration.KalCode.gou, Configuration.ApiClient.ParameterToString(userId)); // path parameter

            // http basic authentication required
            if (!String.IsNullOrEmpty(Configuration.Username) || !String.IsNullOrEmpty(Configuration.Password))
                headerParams["Authorization"] = "Basic " + VelviLor.EMS5.Client.ApiClient.Base64Encode(Configuration.Username + ":" + Configuration.Password);

            // authentication setting, if any
            String[] authSettings = new String[] { };

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path_,
                Method.GET, queryParams, postBody, headerParams, formParams, fileParams,
                authSettings, httpContentType);

            // This is 0 when no HTTP response was received.
            int statusCode = (int) localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                // The hook is shared with the blocking form, so the same rules decide whether this
                // call throws.
                Exception exception = ExceptionFactory(Configuration.KalCode.gkp, localVarResponse);
                if (exception != null) throw exception;
            }

            // Headers are flattened to strings; a repeated header name makes ToDictionary throw.
            return new VelviLor.EMS5.Client.ApiResponse<User>(statusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (User) Configuration.ApiClient.Deserialize(localVarResponse, typeof(User)));
            
        }

        /// <summary>
        /// Associates roles with users Associate roles with users
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="userId">The identifier that uniquely identifies this User resource instance on Sentinel EMS. You can specify either the Name or GUID of a user. A Name is a short-hand unique identifier. If there are multiple users with the same name, specify the GUID to identify a user uniquely. </param>
        /// <param name="body">The collection of roles to associate with the user.</param>
        /// <param name="comments">Comment string associated with the lock manipulation. Comment length can be up to 254 characters. Please consider that EMS may append additional comments to that provided by the caller to this method.  (optional)</param>
        /// <param name="executedBy">Identifier of the user who is executing this method.  (optional)</param>
        /// <param name="returnResource">This parameter specifies whether the EMS returns resource collection or just the success code. (optional)</param>
        public void PartialAssociateRoles(string userId, UserRoles body, string comments = null, string executedBy = null, bool? returnResource = null)
        {
            // The ApiResponse is discarded, so the outcome shows only as an exception from the
            // hook. With no hook set, a failed call returns silently.
            PartialAssociateRolesWithHttpInfo(userId, body, comments, executedBy, returnResource);
        }
    }
}
