using System;
using System.Linq;
using System.Threading.Tasks;
using RestSharp;
using VelviLor.EMS5.Client;
using VelviLor.EMS5.Model;

namespace VelviLor.EMS5.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public partial class EntitlementApi : IEntitlementApi, IApiAccessor
    {
        /// <summary>
        /// Retire line item (activation/commuter/lend) from Entitlement Id.
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="entitlementId">Entitlement ID</param>
        /// <param name="id">Line item id.</param>
        /// <param name="comments"> (optional)</param>
        /// <param name="executedBy"> (optional)</param>
        /// <returns>ApiResponse of Object(void)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<Object>> RetireAsyncWithHttpInfo (string entitlementId, string id, string comments = null, string executedBy = null)
        {
            // verify the required parameter 'entitlementId' is set
            if (entitlementId == null)
                throw new ApiException(400, "Missing required parameter 'entitlementId' when calling EntitlementApi->Retire");
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling EntitlementApi->Retire");

            // {entitlementId} is replaced from pathParams when the request is made.
            var path_ = "/entitlement/{entitlementId}/retire";

            var pathParams = new System.Collections.Generic.Dictionary<String, String>();
            // Building a new dictionary from DefaultHeader means the Accept and Authorization
            // entries added below stay with this call. They never change the shared configuration.
            var headerParams = new System.Collections.Generic.Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new System.Collections.Generic.Dictionary<String, String>();
            var fileParams = new System.Collections.Generic.Dictionary<String, FileParameter>();
            // No body is built here. The id, comments and executedBy values travel in
            // httpClientParams instead.
            String postBody = null;
            var httpClientParams = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<String, String>>();

            // to determine the Accept header
            String[] http_header_accepts = { 
                "application/json", "application/x-www-form-urlencoded" };
            String http_header_accept = Configuration.ApiClient.SelectHeaderAccept(http_header_accepts);
            if (http_header_accept != null)
                headerParams.Add("Accept", http_header_accept);

            // to determine the Content-Type header
            String[] http_header_content_types = {
                "application/json", "application/x-www-form-urlencoded", "multipart/form-data"
            };
            // The chosen Content-Type is passed to CallApiAsync with the other parameters.
            String http_header_content_type = Configuration.ApiClient.SelectHeaderContentType(http_header_content_types);

            // entitlementId has already been checked for null above, so this always adds the path
            // parameter that fills {entitlementId}.
            if (entitlementId != null) pathParams.Add("entitlementId", Configuration.ApiClient.ParameterToString(entitlementId)); // path parameter

            // form parameters
            if (id != null)
            {
                // The empty first argument is passed as the collection format for each parameter.
                // Every value becomes a key/value pair added to the request.
                httpClientParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "id", id));
            }
            // Optional parameters left null are omitted entirely. This is different from sending
            // them as empty values.
            if (comments != null)
            {
                httpClientParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "comments", comments));
            }
            if (executedBy != null)
            {
                httpClientParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "executedBy", executedBy));
            }
            // authentication (emsApiClientId) required
            // http basic authentication required
            if (!String.IsNullOrEmpty(this.Configuration.Username) || !String.IsNullOrEmpty(this.Configuration.Password))
            {
                // Any value already present in DefaultHeader is replaced. The header is sent when
                // either credential is non-empty, so a username "user" with an empty password
                // still encodes "user:".
                headerParams["Authorization"] = "Basic " + ApiClient.Base64Encode(this.Configuration.Username + ":" + this.Configuration.Password);
            }

            // make the HTTP request
            var response = await this.Configuration.ApiClient.CallApiAsync(path_,
                Method.DELETE, httpClientParams, postBody, headerParams, formParams, fileParams, pathParams, http_header_content_type);
            // The numeric status code is taken from the response and cast to int when the
            // ApiResponse is built.
            var statusCode = response.StatusCode;

            // The status code is checked only here. With no ExceptionFactory set, a failed call
            // does not throw: it returns an ApiResponse that carries the error status code.
            if (ExceptionFactory != null)
            {
                // The operation name passed here lets the factory tell calls apart. It should stay
                // in step with the public method name.
                var e = ExceptionFactory("RetireAsync", response);
                if (e != null)
                {
                    throw e;
                }
            }

            // The Data field is always null because the DELETE call returns no payload. Callers
            // can read only the status code and the headers.
            return new ApiResponse<Object>((int)statusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                null);
        }

        /// <summary>
        /// Retrieval of the particular Entitlement group.
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="entitlementId">Entitlement UUID</param>
        /// <returns>Entitlement</returns>
        public async System.Threading.Tasks.Task<Entitlement> GetEntitlementAsync (string entitlementId)
        {
            // Only the deserialized Entitlement is returned. The status code and headers are
            // dropped, so use the WithHttpInfo variant when they are needed.
            ApiResponse<Entitlement> response = await GetEntitlementAsyncWithHttpInfo(entitlementId);
            return response.Data;
        }

        /// <summary>
        /// Retrieval of the particular Entitlement group.
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="entitlementId">Entitlement UUID</param>
        /// <returns>ApiResponse of Entitlement</returns>
        public async System.Threading.Tasks.Task<ApiResponse<Entitlement>> GetEntitlementAsyncWithHttpInfo (string entitlementId)
        {
            // verify the required parameter 'entitlementId' is set
            if (entitlementId == null)
                throw new ApiException(400, "Missing required parameter 'entitlementId' when calling EntitlementApi->GetEntitlement");

            // The {entitlementId} token here must match the key added to pathParams below.
            var path_ = "/entitlement/{entitlementId}";

            var pathParams = new System.Collections.Generic.Dictionary<String, String>();
            var headerParams = new System.Collections.Generic.Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new System.Collections.Generic.Dictionary<String, String>();
            var fileParams = new System.Collections.Generic.Dictionary<String, FileParameter>();
            String postBody = null;
            var httpClientParams = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<String, String>>();

            // to determine the Accept header
            String[] http_header_accepts = { 
                "application/x-www-form-urlencoded", "application/json"};
            // The order of this list differs from the one in RetireAsyncWithHttpInfo.
            String http_header_accept = Configuration.ApiClient.SelectHeaderAccept(http_header_accepts);
            if (http_header_accept != null)
                headerParams.Add("Accept", http_header_accept);


            // to determine the Content-Type header
            String[] http_header_content_types = {
    "application/x-www-form-urlencoded", "application/json", "text/json"

            };
            String http_header_content_type = Configuration.ApiClient.SelectHeaderContentType(http_header_content_types);

            // The value is converted with ParameterToString before it fills {entitlementId} in the
            // path.
            if (entitlementId != null) pathParams.Add("entitlementId", Configuration.ApiClient.ParameterToString(entitlementId)); // path parameter

            // authentication (emsApiClientId) required
            // http basic authentication required
            if (!String.IsNullOrEmpty(this.Configuration.Username) || !String.IsNullOrEmpty(this.Configuration.Password))
            {
                headerParams["Authorization"] = "Basic " + ApiClient.Base64Encode(this.Configuration.Username + ":" + this.Configuration.Password);
            }

            // make the HTTP request
            var response = await this.Configuration.ApiClient.CallApiAsync(path_,
                Method.GET, httpClientParams, postBody, headerParams, formParams, fileParams, pathParams, http_header_content_type);
            var statusCode = response.StatusCode;

            if (ExceptionFactory != null)
            {
                // The factory runs before deserialization. A failed response is therefore turned
                // into an exception and never parsed as an Entitlement.
                var e = ExceptionFactory("GetEntitlementAsync", response);
                if (e != null)
                {
                    throw e;
                }
            }

            // A header name that appears twice in the response makes ToDictionary throw. This
            // applies to every method that builds its header map this way.
            return new ApiResponse<Entitlement>((int)statusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (Entitlement)Configuration.ApiClient.Deserialize(response, typeof(Entitlement)));
            
        }

        /// <summary>
        /// Retrieval of Line Items associated with the Entitlement.
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="pkId">Entitlement ID</param>
        /// <returns>ProductKey</returns>
        public async System.Threading.Tasks.Task<ProductKey> GetLineItemAsync (string pkId)
        {
            // This returns only the ProductKey, which may be whatever Deserialize yields for the
            // response body.
            ApiResponse<ProductKey> response = await GetLineItemAsyncWithHttpInfo(pkId);
            return response.Data;
        }

        /// <summary>
        /// Retrieval of Line Items associated with the Entitlement.
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="pkId">Entitlement ID</param>
        /// <returns>ApiResponse of ProductKey</returns>
        public async System.Threading.Tasks.Task<ApiResponse<ProductKey>> GetLineItemAsyncWithHttpInfo (string pkId)
        {

            // The {entitlementId} token is filled in from pkId on the next lines.
            var path_ = "/entitlement/{entitlementId}/lineItem";
            // This replacement changes the path only when it contains the {format} token.
            path_ = path_.Replace("{format}", "json");
            // The entitlement id is placed into the path here, not through a path-parameter
            // dictionary. The dictionary passed to CallApiAsync below therefore stays empty.
            path_ = path_.Replace("{" + "entitlementId" + "}", Configuration.ApiClient.ParameterToString(pkId)); // path parameter

            var queryParams = new System.Collections.Generic.Dictionary<String, String>();
            var headerParams = new System.Collections.Generic.Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new System.Collections.Generic.Dictionary<String, String>();
            var fileParams = new System.Collections.Generic.Dictionary<String, FileParameter>();
            String postBody = null;
            var httpClientParams = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<String, String>>();

            // to determine the Accept header
            String[] http_header_accepts = { 
                "*/*", "application/json", "text/xml"};
            String http_header_accept = Configuration.ApiClient.SelectHeaderAccept(http_header_accepts);
            if (http_header_accept != null)
                headerParams.Add("Accept", http_header_accept);


            // to determine the Content-Type header
            String[] http_header_content_types = {
    "application/x-www-form-urlencoded", "application/json", "text/json"

            };
            String http_header_content_type = Configuration.ApiClient.SelectHeaderContentType(http_header_content_types);

            // authentication (emsApiClientId) required
            // http basic authentication required
            if (!String.IsNullOrEmpty(this.Configuration.Username) || !String.IsNullOrEmpty(this.Configuration.Password))
            {
                headerParams["Authorization"] = "Basic " + ApiClient.Base64Encode(this.Configuration.Username + ":" + this.Configuration.Password);
            }

            // make the HTTP request
            var response = await this.Configuration.ApiClient.CallApiAsync(path_,
                Method.GET, httpClientParams, postBody, headerParams, formParams, fileParams, queryParams, http_header_content_type);
            var statusCode = response.StatusCode;

            if (ExceptionFactory != null)
            {
                // The factory sees the raw response before it is cast to ProductKey. Throwing here
                // avoids deserializing an error body.
                var e = ExceptionFactory("GetLineItemAsync", response);
                if (e != null)
                {
                    throw e;
                }
            }

            return new ApiResponse<ProductKey>((int)statusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (ProductKey)Configuration.ApiClient.Deserialize(response, typeof(ProductKey)));
            
        }
    }
}
