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
    public partial class CustomerApi : ICustomerApi
    {
#if EMS5_REPEATED_MEMBERS // repeats the member of the same name in CustomerApi.UpdateCustomerContactsAsync.cs; one copy is built
        /// <summary>
        /// Add contacts for an existing  Customer 
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="customerId">Identifier of an existing Customer</param>
        /// <param name="body">customerContacts entity to be added</param>
        /// <param name="comments"> (optional)</param>
        /// <returns>Task of ApiResponse (void)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<object>> UpdateCustomerContactsAsyncWithHttpInfo (string customerId, CustomerContacts body, string comments = null)
        {
            // verify the required parameter 'customerId' is set
            if (customerId == null)
                throw new ApiException(400, EncryptedStrings.Get(57886));
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, EncryptedStrings.Get(58005));

            var localVarPath = EncryptedStrings.Get(58020);

            // Copying the defaults keeps the per-call Accept and authorization entries out of
            // Configuration.DefaultHeader, so they do not leak into later calls.
            var headerParams = new Dictionary<string, string>(this.Configuration.DefaultHeader);
            Dictionary<string, string> formParams = new Dictionary<string, string>();
            Dictionary<string, FileParameter> fileParams = new Dictionary<string, FileParameter>();
            object postBody = null;

            var localVarPathParams = new Dictionary<string, string>();
            // customerId is substituted into the path template. Any non-null value, including an
            // empty string, passes the earlier check.
            if (customerId != null) localVarPathParams.Add(EncryptedStrings.Get(58036), this.Configuration.ApiClient.ParameterToString(customerId)); // path parameter

            // header params
            // HTTP header `Accept`
            String[] localVarHttpHeaderAccepts = new String[] {
                EncryptedStrings.Get(58674)
            };
            string localVarHttpHeaderAccept = this.Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            // Dictionary.Add throws ArgumentException if DefaultHeader already holds this key, so
            // a default Accept header makes this call fail before any request is sent.
            if (localVarHttpHeaderAccept != null)
                headerParams.Add(EncryptedStrings.Get(58665), localVarHttpHeaderAccept);
            // HTTP header `Content-Type`
            String[] localVarHttpHeaderContentTypes = new String[] {
                EncryptedStrings.Get(58679)
            };
            string localVarHttpHeaderContentType = this.Configuration.ApiClient.SelectHeaderContentType(localVarHttpHeaderContentTypes);

            List<KeyValuePair<string, string>> localVarQueryParams = new List<KeyValuePair<string, string>>();
            // An empty comments string is still added to the query. Only null omits it.
            if (comments != null) localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs(EncryptedStrings.Get(57886), EncryptedStrings.Get(58685), comments));

            // A byte array would pass through unchanged as the raw body, and any other object is
            // serialized. The earlier null check means the byte-array branch never receives null
            // here.
            if (body != null && body.GetType() != typeof(byte[]))
            {
                postBody = this.Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                postBody = body; // byte array
            }

            // authentication (username, password) required
            if (!String.IsNullOrEmpty(this.Configuration.Username) || !String.IsNullOrEmpty(this.Configuration.Password))
            {
                // The indexer assignment replaces any authorization entry copied from
                // DefaultHeader instead of throwing on a duplicate key. The header is sent when
                // either the username or the password is non-empty. A null part is concatenated as
                // an empty string, so the encoded credentials can carry an empty name or password.
                headerParams[EncryptedStrings.Get(58301)] = EncryptedStrings.Get(58312) + ApiClient.Base64Encode(this.Configuration.Username + EncryptedStrings.Get(58879) + this.Configuration.Password);
            }

            // make the HTTP request (PUT)
            IRestResponse localVarResponse = (IRestResponse) await this.Configuration.ApiClient.CallApiAsync(localVarPath,
                Method.PUT, localVarQueryParams, postBody, headerParams, formParams, fileParams,
                localVarPathParams, localVarHttpHeaderContentType);

            // The cast keeps codes the HttpStatusCode enum does not name. A transport failure with
            // no reply typically yields 0.
            int localVarStatusCode = (int) localVarResponse.StatusCode;

            // Only ExceptionFactory turns an error status into an exception. When it is null or
            // returns null, a failed call still returns an ApiResponse carrying the status code.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory(EncryptedStrings.Get(58878), localVarResponse);
                if (exception != null) throw exception;
            }

            // ToDictionary throws ArgumentException if the response repeats a header name.
            return new ApiResponse<object>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (object) this.Configuration.ApiClient.Deserialize(localVarResponse, typeof(object)));
        }
#endif

        /// <summary>
        /// adds a new Customer
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">customer entity to be added</param>
        /// <param name="comments">comments to be added (optional)
        /// <param name="returnResource">flag to return new entity (optional)</param>
        /// <returns>Customer</returns>
        public async System.Threading.Tasks.Task<Customer> AddCustomerAsync (Customer body, string comments = null, bool? returnResource = null)
        {
             // Only Data is returned, so the status code and headers are dropped. Call
             // AddCustomerAsyncWithHttpInfo when those are needed.
             ApiResponse<Customer> localVarResponse = await AddCustomerAsyncWithHttpInfo(body, comments, returnResource);
             // Data can be null when the reply has no body, for example when no created resource
             // is returned.
             return localVarResponse.Data;

        }

        /// <summary>
        /// adds a new Customer
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">customer entity to be added</param>
        /// <param name="comments">comments to be added (optional)
        /// <param name="returnResource">flag to return new entity (optional)</param>
        /// <returns>Task of ApiResponse (Customer)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<Customer>> AddCustomerAsyncWithHttpInfo (Customer body, string comments = null, bool? returnResource = null)
        {
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, EncryptedStrings.Get(57903));

            var localVarPath = EncryptedStrings.Get(57971);

            var headerParams = new Dictionary<string, string>(this.Configuration.DefaultHeader);
            Dictionary<string, string> formParams = new Dictionary<string, string>();
            Dictionary<string, FileParameter> fileParams = new Dictionary<string, FileParameter>();
            object postBody = null;

            var localVarPathParams = new Dictionary<string, string>();

            // header params
            // HTTP header `Accept`
            String[] localVarHttpHeaderAccepts = new String[] {
                EncryptedStrings.Get(58006), 
                EncryptedStrings.Get(58021)
            };
            string localVarHttpHeaderAccept = this.Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            // Dictionary.Add throws if DefaultHeader already contains this key.
            if (localVarHttpHeaderAccept != null)
                headerParams.Add(EncryptedStrings.Get(58665), localVarHttpHeaderAccept);
            // HTTP header `Content-Type`
            String[] localVarHttpHeaderContentTypes = new String[] {
                EncryptedStrings.Get(58006), 
                EncryptedStrings.Get(58021), 
                EncryptedStrings.Get(58037)
            };
            string localVarHttpHeaderContentType = this.Configuration.ApiClient.SelectHeaderContentType(localVarHttpHeaderContentTypes);

            List<KeyValuePair<string, string>> localVarQueryParams = new List<KeyValuePair<string, string>>();
            // Comments are added to the query only when non-null. An empty string is still sent.
            if (comments != null) localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", EncryptedStrings.Get(58658), comments));
            // A null returnResource is not sent at all, which leaves the server's default in
            // effect. True and false are both sent explicitly.
            if (returnResource != null) localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", EncryptedStrings.Get(58681), returnResource)); // query parameter

            // Models are serialized, and only a byte array would be sent as-is. The body is known
            // to be non-null at this point.
            if (body != null && body.GetType() != typeof(byte[]))
            {
                postBody = this.Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                postBody = body; // byte array
            }

            // authentication (username, password) required
            if (!String.IsNullOrEmpty(this.Configuration.Username) || !String.IsNullOrEmpty(this.Configuration.Password))
            {
                // The indexer assignment overwrites a default header with the same key. The
                // credentials are joined with a separator and Base64-encoded, and a null username
                // or password is added as an empty string.
                headerParams[EncryptedStrings.Get(58698)] = EncryptedStrings.Get(58716) + ApiClient.Base64Encode(this.Configuration.Username + EncryptedStrings.Get(58875) + this.Configuration.Password);
            }

            // make the HTTP request (POST)
            IRestResponse localVarResponse = (IRestResponse) await this.Configuration.ApiClient.CallApiAsync(localVarPath,
                Method.POST, localVarQueryParams, postBody, headerParams, formParams, fileParams,
                localVarPathParams, localVarHttpHeaderContentType);

            // A status of 0 typically means no HTTP reply was received, not a server status.
            int localVarStatusCode = (int)localVarResponse.StatusCode;

            // Without an ExceptionFactory, a non-success status is not thrown. The caller must
            // check StatusCode on the returned response.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory(EncryptedStrings.Get(58873), localVarResponse);
                if (exception != null) throw exception;
            }

            // ToDictionary throws if a header name occurs twice in the response.
            return new ApiResponse<Customer>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (Customer)this.Configuration.ApiClient.Deserialize(localVarResponse, typeof(Customer)));
        }

        /// <summary>
        /// upload a file containing one or more new Customer entities
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="name">Name of the file</param>
        /// <param name="file">File to be uploaded</param>
        /// <param name="comments">comments to be added (optional)
        /// <param name="returnResource">flag to return new entity (optional)</param>
        /// <returns>Batchjob</returns>
        public async System.Threading.Tasks.Task<Batchjob> DataUploadCustomerAsync (string name, System.IO.Stream file, string comments = null, bool? returnResource = null)
        {
             // The status code and headers are discarded here. Use
             // DataUploadCustomerAsyncWithHttpInfo to inspect them.
             ApiResponse<Batchjob> localVarResponse = await DataUploadCustomerAsyncWithHttpInfo(name, file, comments, returnResource);
             // Data can be null if the server returns no batch job body.
             return localVarResponse.Data;

        }

        /// <summary>
        /// upload a file containing one or more new Customer entities
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="name">Name of the file</param>
        /// <param name="file">File to be uploaded</param>
        /// <param name="comments">comments to be added (optional)
        /// <param name="returnResource">flag to return new entity (optional)</param>
        /// <returns>Task of ApiResponse (Batchjob)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<Batchjob>> DataUploadCustomerAsyncWithHttpInfo (string name, System.IO.Stream file, string comments = null, bool? returnResource = null)
        {
            // verify the required parameter 'name' is set
            if (name == null)
                throw new ApiException(400, EncryptedStrings.Get(57878));
            // verify the required parameter 'file' is set
            if (file == null)
                throw new ApiException(400, EncryptedStrings.Get(57894));

            var localVarPath = EncryptedStrings.Get(57925);

            var headerParams = new Dictionary<string, string>(this.Configuration.DefaultHeader);
            Dictionary<string, string> formParams = new Dictionary<string, string>();
            Dictionary<string, FileParameter> fileParams = new Dictionary<string, FileParameter>();
            // No serialized body is sent for the upload. The stream travels only as a file
            // parameter, so postBody stays null.
            string postBody = null;

            var localVarPathParams = new Dictionary<string, string>();
            // The name goes into the request path rather than the query. A non-null name,
            // including an empty string, is substituted as given.
            if (name != null) localVarPathParams.Add(EncryptedStrings.Get(57933), this.Configuration.ApiClient.ParameterToString(name)); // path parameter

            // header params
            // HTTP header `Accept`
            String[] localVarHttpHeaderAccepts = new String[] {
                EncryptedStrings.Get(58027), 
                EncryptedStrings.Get(58042)
            };
            string localVarHttpHeaderAccept = this.Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            // Dictionary.Add throws if DefaultHeader already contains this key.
            if (localVarHttpHeaderAccept != null)
                headerParams.Add(EncryptedStrings.Get(58665), localVarHttpHeaderAccept);
            // HTTP header `Content-Type`
            String[] localVarHttpHeaderContentTypes = new String[] {
                EncryptedStrings.Get(58685)
            };
            string localVarHttpHeaderContentType = this.Configuration.ApiClient.SelectHeaderContentType(localVarHttpHeaderContentTypes);

            List<KeyValuePair<string, string>> localVarQueryParams = new List<KeyValuePair<string, string>>();
            if (comments != null) localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs(EncryptedStrings.Get(58270), EncryptedStrings.Get(58685), comments));
            // Omitted when null, so the server decides whether the created resource comes back.
            if (returnResource != null) localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs(EncryptedStrings.Get(58924), EncryptedStrings.Get(58671), returnResource)); // query parameter
            // The stream is handed over as a file parameter and is not disposed here, so the
            // caller keeps ownership. It must stay open and readable until the awaited call
            // completes.
            if (file != null) fileParams.Add(EncryptedStrings.Get(58918), this.Configuration.ApiClient.ParameterToFile(EncryptedStrings.Get(58918), file));

            // authentication (username, password) required
            if (!String.IsNullOrEmpty(this.Configuration.Username) || !String.IsNullOrEmpty(this.Configuration.Password))
            {
                // The indexer assignment overwrites a default header with the same key.
                // Credentials are sent only when at least one of the username or password is
                // non-empty.
                headerParams[EncryptedStrings.Get(58698)] = EncryptedStrings.Get(56180) + ApiClient.Base64Encode(this.Configuration.Username + EncryptedStrings.Get(58882) + this.Configuration.Password);
            }

            // make the HTTP request (POST)
            IRestResponse localVarResponse = (IRestResponse) await this.Configuration.ApiClient.CallApiAsync(localVarPath,
                Method.POST, localVarQueryParams, postBody, headerParams, formParams, fileParams,
                localVarPathParams, localVarHttpHeaderContentType);

            // A status of 0 typically means no HTTP reply was received.
            int localVarStatusCode = (int)localVarResponse.StatusCode;

            // Without an ExceptionFactory, a failed upload comes back as an ApiResponse and is not
            // thrown.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory(EncryptedStrings.Get(58926), localVarResponse);
                if (exception != null) throw exception;
            }

            // ToDictionary throws on duplicate response header names.
            return new ApiResponse<Batchjob>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (Batchjob)this.Configuration.ApiClient.Deserialize(localVarResponse, typeof(Batchjob)));
        }
    }
}
