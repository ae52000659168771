using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using RestSharp;
using VelviLor.EMS5.Client;
using VelviLor.EMS5.Model;

namespace VelviLor.EMS5.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public partial class PartnerApi : IPartnerApi, IApiAccessor
    {
        /// <summary>
        /// Deletes the specified partner user. Login as Administrator.
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="partnerId">Partner id</param>
        /// <param name="userId">partner user identifier</param>
        /// <param name="comments">user comments (optional)</param>
        /// <param name="executedBy">name of the user performing this action (optional)</param>
        /// <returns></returns>
        public async Task DeletePartnerUserAsync(string partnerId, string userId, string comments = null, string executedBy = null)
        {
            // The ApiResponse is discarded, so success is signalled only by the absence of an
            // exception.
            await DeletePartnerUserAsyncWithHttpInfo(partnerId, userId, comments, executedBy);
            
        }

        /// <summary>
        /// Deletes the specified partner user. Login as Administrator.
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="partnerId">Partner id</param>
        /// <param name="userId">partner user identifier</param>
        /// <param name="comments">user comments (optional)</param>
        /// <param name="executedBy">name of the user performing this action (optional)</param>
        /// <returns>ApiResponse of Object(void)</returns>
        public async System.Threading.Tasks.Task<Client.ApiResponse<Object>> DeletePartnerUserAsyncWithHttpInfo (string partnerId, string userId, string comments = null, string executedBy = null)
        {
            // verify the required parameter 'partnerId' is set
            if (partnerId == null)
                throw new VelviLor.EMS5.Client.ApiException(400, "Missing required parameter 'partnerId' when calling PartnerApi->DeletePartnerUser");
            // verify the required parameter 'userId' is set
            if (userId == null)
                throw new VelviLor.EMS5.Client.ApiException(400, "Missing required parameter 'userId' when calling PartnerApi->DeletePartnerUser");
            
            var path_ = "/partners/{partnerId}/users/{userId}";

            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            // Copying DefaultHeader gives each call its own header set, so adding Accept or
            // Authorization below never alters the shared configuration.
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            // to determine the Accept header
            String[] http_header_accepts = new String[] {
                "application/json", 
                "text/xml"
            };
            var http_header_accept = Configuration.ApiClient.SelectHeaderAccept(http_header_accepts);
            // Accept is added only when SelectHeaderAccept returns a value; Add would throw if
            // DefaultHeader already held an Accept entry.
            if (http_header_accept != null)
                headerParams.Add("Accept", http_header_accept);

            // to determine the Content-Type header
            String[] http_header_content_type = new String[] {
                "application/json", 
                "text/xml", 
                "application/xml"
            };
            // The content type is selected even though a GET sends no body, because CallApiAsync
            // takes it as a required argument.
            String http_header_content = Configuration.ApiClient.SelectHeaderContentType(http_header_content_type);

            // The null checks repeat the guards above and always pass here; the path placeholders
            // {partnerId} and {userId} must match these keys exactly or the template is left
            // unfilled.
            if (partnerId != null) pathParams.Add("partnerId", Configuration.ApiClient.ParameterToString(partnerId));
            if (userId != null) pathParams.Add("userId", Configuration.ApiClient.ParameterToString(userId));
            // Optional values are sent as query parameters only when non-null, so an empty string
            // is still sent while null omits the parameter entirely.
            if (comments != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "comments", comments));
            if (executedBy != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "executedBy", executedBy));

            // The header is sent when either the username or the password is non-empty, so a blank
            // password still produces "user:" encoded; a caller-supplied Authorization in
            // DefaultHeader is overwritten here rather than rejected.
            if (!String.IsNullOrEmpty(Configuration.Username) || !String.IsNullOrEmpty(Configuration.Password))
                headerParams["Authorization"] = "Basic " + ApiClient.Base64Encode(Configuration.Username + ":" + Configuration.Password);

            // make the HTTP request
            IRestResponse response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path_, 
                Method.DELETE, queryParams, postBody, headerParams, formParams, fileParams, pathParams, http_header_content);

            // The status is captured before error handling so it is available to the returned
            // ApiResponse whether or not the request succeeded.
            int statusCode = (int) response.StatusCode;

            // Without an ExceptionFactory no status code is checked, so a failed request returns
            // normally with its status code instead of throwing.
            if (ExceptionFactory != null)
            {
                // The operation name passed here is what the factory sees when it builds the
                // exception message.
                Exception exception = ExceptionFactory("DeletePartnerUser", response);
                if (exception != null) throw exception;
            }

            // A delete returns no body, so Data is always null; callers should read the status
            // code and headers.
            return new ApiResponse<Object>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                null);
                                
        }
        /// <summary>
        /// Get partner information. Login as Administrator.
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="partnerId"></param>
        /// <returns>Partner</returns>
        public async System.Threading.Tasks.Task<Partner> GetPartnerAsync (string partnerId)
        {
             // Only the deserialized Partner is returned; use the WithHttpInfo form to see status
             // code and headers.
             ApiResponse<Partner> localVarResponse = await GetPartnerAsyncWithHttpInfo(partnerId);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Get partner information. Login as Administrator.
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="partnerId"></param>
        /// <returns>ApiResponse of Partner</returns>
        public async System.Threading.Tasks.Task<Client.ApiResponse<Partner>> GetPartnerAsyncWithHttpInfo (string partnerId)
        {
            // verify the required parameter 'partnerId' is set
            if (partnerId == null)
                throw new VelviLor.EMS5.Client.ApiException(400, "Missing required parameter 'partnerId' when calling PartnerApi->GetPartner");
            
            var path_ = "/partners/{partnerId}";

            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            // to determine the Accept header
            String[] http_header_accepts = new String[] {
                "application/json", 
                "text/xml"
            };
            var http_header_accept = Configuration.ApiClient.SelectHeaderAccept(http_header_accepts);
            if (http_header_accept != null)
                headerParams.Add("Accept", http_header_accept);

            // to determine the Content-Type header
            String[] http_header_content_type = new String[] {
                "application/json", 
                "text/xml", 
                "application/xml"
            };
            String http_header_content = Configuration.ApiClient.SelectHeaderContentType(http_header_content_type);

            if (partnerId != null) pathParams.Add("partnerId", Configuration.ApiClient.ParameterToString(partnerId));

            // Same rule as for deletion: credentials are attached whenever either part is
            // non-empty.
            if (!String.IsNullOrEmpty(Configuration.Username) || !String.IsNullOrEmpty(Configuration.Password))
                headerParams["Authorization"] = "Basic " + ApiClient.Base64Encode(Configuration.Username + ":" + Configuration.Password);

            // make the HTTP request
            IRestResponse response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path_, 
                Method.GET, queryParams, postBody, headerParams, formParams, fileParams, pathParams, http_header_content);

            int statusCode = (int) response.StatusCode;

            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("GetPartner", response);
                if (exception != null) throw exception;
            }

            // Deserialize runs only after the factory declines to throw, so an error body is not
            // parsed as a Partner in that case.
            return new ApiResponse<Partner>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (Partner) Configuration.ApiClient.Deserialize(response, typeof(Partner)));
            
        }
        /// <summary>
        /// Get information of specified partner user. Login as Administrator.
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="partnerId">Partner id</param>
        /// <param name="userId">partner user identifier</param>
        /// <returns>PartnerUser</returns>
        public async System.Threading.Tasks.Task<PartnerUser> GetPartnerUserAsync(string partnerId, string userId)
        {
             // Null partnerId or userId makes the underlying call throw ApiException with code 400
             // before any request is sent.
             ApiResponse<PartnerUser> localVarResponse = await GetPartnerUserAsyncWithHttpInfo(partnerId, userId);
             return localVarResponse.Data;

        }
    }
}
