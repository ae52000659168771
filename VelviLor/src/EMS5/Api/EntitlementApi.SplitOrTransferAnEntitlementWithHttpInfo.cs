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
    public partial class EntitlementApi : IEntitlementApi, IApiAccessor
    {
        /// <summary>
        /// Split or Transfer an Entitlement Perform a split or transfer of an entitlement in addition to
        /// a ...
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="entitlementId">The unique id of the entitlement</param>
        /// <param name="body"></param>
        /// <param name="comments">Any comments you would like to attach to the audit log for this activity (optional)</param>
        /// <param name="executedBy">The user who executed this activity. This is free text. (optional)</param>
        /// <returns>ApiResponse of Entitlement</returns>
        public VelviLor.EMS5.Client.ApiResponse<VelviLor.EMS5.Model.Entitlement> SplitOrTransferAnEntitlementWithHttpInfo (string entitlementId, VelviLor.EMS5.Model.SplitTransfer body, string comments = null, string executedBy = null)
        {
            // verify the required parameter 'entitlementId' is set
            if (entitlementId == null)
                throw new ApiException(400, "Missing required parameter 'entitlementId' when calling EntitlementApi->SplitOrTransferAnEntitlement");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling EntitlementApi->SplitOrTransferAnEntitlement");

            var path_ = "/ems/api/v1/entitlements/split-transfer/{entitlementId}";

            var pathParams = new Dictionary<String, String>();
            // The headers start as a copy of DefaultHeader, so per-call additions such as Accept
            // and Authorization never change the shared configuration. Accept is added with Add
            // below, so a DefaultHeader that already holds Accept makes this call throw on the
            // duplicate key.
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;
            var queryParamsCollection = new List<KeyValuePair<String, String>>();

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
                "application/json",
                "text/html"
            };
            // The client picks one value from the list; a null result leaves Accept to whatever
            // DefaultHeader supplied.
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                headerParams.Add("Accept", localVarHttpHeaderAccept);

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
                "application/json",
                "text/html",
                "text/plain"
            };
            // The chosen content type is passed to CallApi and describes the serialized postBody.
            String localVarHttpHeaderContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // The null check repeats the guard above and is always true here. The value fills the
            // {entitlementId} placeholder in path_.
            if (entitlementId != null)
                pathParams.Add("entitlementId", Configuration.ApiClient.ParameterToString(entitlementId)); // path parameter
            // Comments and executedBy are sent only when non-null, so an empty string still adds
            // an empty query value while null leaves the key out entirely.
            if (comments != null)
                queryParamsCollection.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "comments", comments)); // query parameter
            if (executedBy != null)
                queryParamsCollection.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "executedBy", executedBy)); // query parameter
            
            // Typed models are serialized to JSON text; only a raw byte array is passed through
            // unchanged. Since body is SplitTransfer, the else branch is reached only when body is
            // null, and that case is already rejected above.
            if (body != null && body.GetType() != typeof(byte[]))
            {
                postBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                postBody = body; // byte array
            }

            // authentication (private header) required
            if (!String.IsNullOrEmpty(Configuration.Username) || !String.IsNullOrEmpty(Configuration.Password))
            {
                // Username and password are joined with a colon before encoding, so "alice" and
                // "s3cret" become Base64 of "alice:s3cret". The header is set by index rather than
                // Add, so it replaces any Authorization value copied in from DefaultHeader instead
                // of throwing on a duplicate key.
                headerParams["Authorization"] = "Basic " + ApiClient.Base64Encode(Configuration.Username + ":" + Configuration.Password);
            }

            // make the HTTP request
            IRestResponse response = (IRestResponse) Configuration.ApiClient.CallApi(path_, Method.POST, queryParamsCollection, postBody, headerParams, formParams, fileParams, pathParams, localVarHttpHeaderContentType);

            int statusCode = (int) response.StatusCode;

            // Status codes are not checked here; whether a 4xx or 5xx reply throws depends
            // entirely on ExceptionFactory. With no factory set, an error reply falls through and
            // is deserialized as if it were an Entitlement.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("SplitOrTransferAnEntitlement", response);
                if (exception != null) throw exception;
            }

            // Headers become a dictionary keyed by name, so two response headers with the same
            // name make ToDictionary throw an ArgumentException after the request has already been
            // carried out on the server.
            return new ApiResponse<VelviLor.EMS5.Model.Entitlement>(statusCode,
                response.Headers.ToDictionary (x => x.Name, x => x.Value.ToString ()),
                (VelviLor.EMS5.Model.Entitlement) Configuration.ApiClient.Deserialize(response, typeof(VelviLor.EMS5.Model.Entitlement)));
  
        }

        /// <summary>
        /// Split or Transfer an Entitlement Perform a split or transfer of an entitlement in addition to
        /// a ...
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="entitlementId">The unique id of the entitlement</param>
        /// <param name="body"></param>
        /// <param name="comments">Any comments you would like to attach to the audit log for this activity (optional)</param>
        /// <param name="executedBy">The user who executed this activity. This is free text. (optional)</param>
        /// <returns>Task of Entitlement</returns>
        public async System.Threading.Tasks.Task<VelviLor.EMS5.Model.Entitlement> SplitOrTransferAnEntitlementAsync (string entitlementId, VelviLor.EMS5.Model.SplitTransfer body, string comments = null, string executedBy = null)
        {
             // Awaits the full response and returns only Data, so the status code and headers are
             // dropped.
             ApiResponse<VelviLor.EMS5.Model.Entitlement> localVarResponse = await SplitOrTransferAnEntitlementAsyncWithHttpInfo(entitlementId, body, comments, executedBy);
             // Data can be null when the reply body does not deserialize into an Entitlement.
             return localVarResponse.Data;

        }

        /// <summary>
        /// Split or Transfer an Entitlement Perform a split or transfer of an entitlement in addition to
        /// a ...
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="entitlementId">The unique id of the entitlement</param>
        /// <param name="body"></param>
        /// <param name="comments">Any comments you would like to attach to the audit log for this activity (optional)</param>
        /// <param name="executedBy">The user who executed this activity. This is free text. (optional)</param>
        /// <returns>Task of ApiResponse (Entitlement)</returns>
        public async System.Threading.Tasks.Task<VelviLor.EMS5.Client.ApiResponse<VelviLor.EMS5.Model.Entitlement>> SplitOrTransferAnEntitlementAsyncWithHttpInfo (string entitlementId, VelviLor.EMS5.Model.SplitTransfer body, string comments = null, string executedBy = null)
        {
            // verify the required parameter 'entitlementId' is set
            if (entitlementId == null)
                throw new ApiException(400, "Missing required parameter 'entitlementId' when calling EntitlementApi->SplitOrTransferAnEntitlement");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling EntitlementApi->SplitOrTransferAnEntitlement");

            var path_ = "/ems/api/v1/entitlements/split-transfer/{entitlementId}";

            var pathParams = new Dictionary<String, String>();
            // Starts from a copy of DefaultHeader; because Accept is added with Add, a default
            // Accept entry would raise a duplicate-key exception.
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;
            var queryParamsCollection = new List<KeyValuePair<String, String>>();

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
                "application/json",
                "text/html"
            };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                headerParams.Add("Accept", localVarHttpHeaderAccept);

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
                "application/json",
                "text/html",
                "text/plain"
            };
            String localVarHttpHeaderContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            if (entitlementId != null)
                pathParams.Add("entitlementId", Configuration.ApiClient.ParameterToString(entitlementId)); // path parameter
            // Null omits the key; an empty string sends "comments=" with no value.
            if (comments != null)
                queryParamsCollection.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "comments", comments)); // query parameter
            if (executedBy != null)
                queryParamsCollection.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "executedBy", executedBy)); // query parameter
            
            // A byte array would be sent as-is; every SplitTransfer instance is serialized.
            if (body != null && body.GetType() != typeof(byte[]))
            {
                postBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                postBody = body; // byte array
            }

            // authentication (private header) required
            if (!String.IsNullOrEmpty(Configuration.Username) || !String.IsNullOrEmpty(Configuration.Password))
            {
                // Same as the blocking call: the indexer overwrites an Authorization entry
                // inherited from DefaultHeader, and an empty username with a non-empty password
                // still sends a header, encoding ":password".
                headerParams["Authorization"] = "Basic " + ApiClient.Base64Encode(Configuration.Username + ":" + Configuration.Password);
            }

            // make the HTTP request
            IRestResponse response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path_, Method.POST, queryParamsCollection, postBody, headerParams, formParams, fileParams, pathParams, localVarHttpHeaderContentType);

            int statusCode = (int) response.StatusCode;

            // Errors surface only through ExceptionFactory; if it is null or returns null, the
            // response is treated as success whatever its status.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("SplitOrTransferAnEntitlement", response);
                if (exception != null) throw exception;
            }

            // ToDictionary throws on a repeated header name, even though the split or transfer has
            // already been sent.
            return new ApiResponse<VelviLor.EMS5.Model.Entitlement>(statusCode,
                response.Headers.ToDictionary (x => x.Name, x => x.Value.ToString ()),
                (VelviLor.EMS5.Model.Entitlement) Configuration.ApiClient.Deserialize(response, typeof(VelviLor.EMS5.Model.Entitlement)));
        }

        /// <summary>
        /// Update Customer details associated with an Activation. This operation is now considered
        /// deprecated
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="entitlementId">The unique id of the entitlement</param>
        /// <param name="body"></param>
        /// <param name="comments">Any comments you would like to attach to the audit log for this activity (optional)</param>
        /// <param name="executedBy">The user who executed this activity. This is free text. (optional)</param>
        /// <returns></returns>
        public void UpdateCustomerEntitlement (string entitlementId, VelviLor.EMS5.Model.EntitlementCustomer body, string comments = null, string executedBy = null)
        {
             // The ApiResponse is discarded; errors reach the caller only if ExceptionFactory
             // throws.
             UpdateCustomerEntitlementWithHttpInfo(entitlementId, body, comments, executedBy);
        }

        /// <summary>
        /// Update Customer details associated with an Activation. This operation is now considered
        /// deprecated
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="entitlementId">The unique id of the entitlement</param>
        /// <param name="body"></param>
        /// <param name="comments">Any comments you would like to attach to the audit log for this activity (optional)</param>
        /// <param name="executedBy">The user who executed this activity. This is free text. (optional)</param>
        /// <returns>ApiResponse of Object(void)</returns>
        public VelviLor.EMS5.Client.ApiResponse<Object> UpdateCustomerEntitlementWithHttpInfo (string entitlementId, VelviLor.EMS5.Model.EntitlementCustomer body, string comments = null, string executedBy = null)
        {
            // verify the required parameter 'entitlementId' is set
            if (entitlementId == null)
                throw new ApiException(400, "Missing required parameter 'entitlementId' when calling EntitlementApi->UpdateCustomerEntitlement");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling EntitlementApi->UpdateCustomerEntitlement");

            var path_ = "/ems/api/v1/entitlements/{entitlementId}/customer";

            var pathParams = new Dictionary<String, String>();
            // Copying DefaultHeader keeps per-call headers out of the shared configuration.
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;
            var queryParamsCollection = new List<KeyValuePair<String, String>>();

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
                "application/json",
                "text/html"
            };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                headerParams.Add("Accept", localVarHttpHeaderAccept);

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
                "application/json",
                "text/html",
                "text/plain"
            };
            String localVarHttpHeaderContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            if (entitlementId != null)
                pathParams.Add("entitlementId", Configuration.ApiClient.ParameterToString(entitlementId)); // path parameter
            // An omitted comment leaves the key out of the query; an empty one is still sent.
            if (comments != null)
                queryParamsCollection.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "comments", comments)); // query parameter
            if (executedBy != null)
                queryParamsCollection.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "executedBy", executedBy)); // query parameter
            
            // EntitlementCustomer is never a byte array, so this branch always serializes the
            // model.
            if (body != null && body.GetType() != typeof(byte[]))
            {
                postBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                postBody = body; // byte array
            }

            // authentication (private header) required
            if (!String.IsNullOrEmpty(Configuration.Username) || !String.IsNullOrEmpty(Configuration.Password))
            {
                // The header is sent when either credential is non-empty, so a missing username
                // still produces a Basic header carrying only ":" and the password.
                headerParams["Authorization"] = "Basic " + ApiClient.Base64Encode(Configuration.Username + ":" + Configuration.Password);
            }

            // make the HTTP request
            IRestResponse response = (IRestResponse) Configuration.ApiClient.CallApi(path_, Method.PUT, queryParamsCollection, postBody, headerParams, formParams, fileParams, pathParams, localVarHttpHeaderContentType);

            int statusCode = (int) response.StatusCode;

            // Without an ExceptionFactory a failed PUT returns normally, so callers of
            // UpdateCustomerEntitlement see no sign of the failure.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("UpdateCustomerEntitlement", response);
                if (exception != null) throw exception;
            }

            // The body of the PUT reply is never read; Data is always null, and only the status
            // code and headers reach the caller.
            return new ApiResponse<Object>(statusCode,
                response.Headers.ToDictionary (x => x.Name, x => x.Value.ToString ()),
                null);
        }

        /// <summary>
        /// Update Customer details associated with an Activation. This operation is now considered
        /// deprecated
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="entitlementId">The unique id of the entitlement</param>
        /// <param name="body"></param>
        /// <param name="comments">Any comments you would like to attach to the audit log for this activity (optional)</param>
        /// <param name="executedBy">The user who executed this activity. This is free text. (optional)</param>
        /// <returns>Task of void</returns>
        public async System.Threading.Tasks.Task UpdateCustomerEntitlementAsync (string entitlementId, VelviLor.EMS5.Model.EntitlementCustomer body, string comments = null, string executedBy = null)
        {
             // The awaited result is dropped because this endpoint returns no data.
             await UpdateCustomerEntitlementAsyncWithHttpInfo(entitlementId, body, comments, executedBy);

        }

        /// <summary>
        /// Update Customer details associated with an Activation. This operation is now considered
        /// deprecated
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="entitlementId">The unique id of the entitlement</param>
        /// <param name="body"></param>
        /// <param name="comments">Any comments you would like to attach to the audit log for this activity (optional)</param>
        /// <param name="executedBy">The user who executed this activity. This is free text. (optional)</param>
        /// <returns>Task of ApiResponse</returns>
        public async System.Threading.Tasks.Task<VelviLor.EMS5.Client.ApiResponse<Object>> UpdateCustomerEntitlementAsyncWithHttpInfo (string entitlementId, VelviLor.EMS5.Model.EntitlementCustomer body, string comments = null, string executedBy = null)
        {
            // verify the required parameter 'entitlementId' is set
            if (entitlementId == null)
                throw new ApiException(400, "Missing required parameter 'entitlementId' when calling EntitlementApi->UpdateCustomerEntitlement");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling EntitlementApi->UpdateCustomerEntitlement");

            var path_ = "/ems/api/v1/entitlements/{entitlementId}/customer";

            var pathParams = new Dictionary<String, String>();
            // Per-call copy of DefaultHeader; later Add of Accept fails if the defaults already
            // contain it.
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;
            var queryParamsCollection = new List<KeyValuePair<String, String>>();

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
                "application/json",
                "text/html"
            };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                headerParams.Add("Accept", localVarHttpHeaderAccept);

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
                "application/json",
                "text/html",
                "text/plain"
            };
            String localVarHttpHeaderContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            if (entitlementId != null)
                pathParams.Add("entitlementId", Configuration.ApiClient.ParameterToString(entitlementId)); // path parameter
            // Only non-null audit fields reach the query string.
            if (comments != null)
                queryParamsCollection.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "comments", comments)); // query parameter
            if (executedBy != null)
                queryParamsCollection.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "executedBy", executedBy)); // query parameter
            
            // Serialization always applies to the EntitlementCustomer body; the null case was
            // rejected at entry.
            if (body != null && body.GetType() != typeof(byte[]))
            {
                postBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                postBody = body; // byte array
            }

            // authentication (private header) required
            if (!String.IsNullOrEmpty(Configuration.Username) || !String.IsNullOrEmpty(Configuration.Password))
            {
                // Indexer assignment replaces any Authorization value that came from
                // DefaultHeader; Add would throw there.
                headerParams["Authorization"] = "Basic " + ApiClient.Base64Encode(Configuration.Username + ":" + Configuration.Password);
            }

            // make the HTTP request
            IRestResponse response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path_, Method.PUT, queryParamsCollection, postBody, headerParams, formParams, fileParams, pathParams, localVarHttpHeaderContentType);

            int statusCode = (int) response.StatusCode;

            // Same rule as the blocking call: the factory alone decides whether a non-success
            // status becomes an exception.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("UpdateCustomerEntitlement", response);
                if (exception != null) throw exception;
            }

            // Data is always null here, and duplicate header names make ToDictionary throw after
            // the update has gone through.
            return new ApiResponse<Object>(statusCode,
                response.Headers.ToDictionary (x => x.Name, x => x.Value.ToString ()),
                null);
        }

        /// <summary>
        /// Update an Entitlement Update entitlement properties. The entitlement you are performing this
        /// operation against must not be a licence upgrade entitlement (i.e. it must NOT attach to a
        /// Previously Issued License - PIL but rather a previously issued producti...
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="entitlementId">The unique id of the entitlement</param>
        /// <param name="body"></param>
        /// <param name="comments">Any comments you would like to attach to the audit log for this activity (optional)</param>
        /// <param name="executedBy">The user who executed this activity - this is free text. (optional)</param>
        /// <param name="returnResource">Return the updated metadata information about the entitlement once complete (optional)</param>
        /// <returns></returns>
        public VelviLor.EMS5.Model.Entitlement UpdateEntitlement (string entitlementId, VelviLor.EMS5.Model.Entitlement body, string comments = null, string executedBy = null, bool? returnResource = null)
        {
             // returnResource is passed straight through; when false or null the server may send
             // no body, and Data may then be null.
             ApiResponse<VelviLor.EMS5.Model.Entitlement> localVarResponse = UpdateEntitlementWithHttpInfo(entitlementId, body, comments, executedBy, returnResource);
             // Only the deserialized Entitlement is returned; status and headers are dropped.
             return localVarResponse.Data;
        }
    }
}
