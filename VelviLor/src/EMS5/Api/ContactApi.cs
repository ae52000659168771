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
    public partial class ContactApi : IContactApi
    {
        /// <summary>
        /// Updates a customer contact Updates a customer contact
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="contactId">The contactId GraphId for the created Contact with in the EMS.</param>
        /// <param name="body">The contact to create</param>
        /// <param name="comments">Comments on the Request (optional)</param>
        /// <param name="executedBy">The user / email id / or some informational field to store in RMSCore History.  Used to track the “command” was originated from. (optional)</param>
        /// <param name="returnResource">Return the created resource instead of just the location header (optional)</param>
        /// <returns>Task of Contact</returns>
        public async System.Threading.Tasks.Task<Contact> UpdateContactAsync(string contactId, Contact body = null, string comments = null, string executedBy = null, bool? returnResource = null)
        {
             // Returns only the deserialized contact; use the WithHttpInfo variant to read status
             // and headers.
             ApiResponse<Contact> localVarResponse = await UpdateContactAsyncWithHttpInfo(contactId, body, comments, executedBy, returnResource);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Updates a customer contact Updates a customer contact
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="contactId">The contactId GraphId for the created Contact with in the EMS.</param>
        /// <param name="body">The contact to create</param>
        /// <param name="comments">Comments on the Request (optional)</param>
        /// <param name="executedBy">The user / email id / or some informational field to store in RMSCore History.  Used to track the “command” was originated from. (optional)</param>
        /// <param name="returnResource">Return the created resource instead of just the location header (optional)</param>
        /// <returns>Task of ApiResponse (Contact)</returns>
        public async System.Threading.Tasks.Task<VelviLor.EMS5.Client.ApiResponse<Contact>> UpdateContactAsyncWithHttpInfo(string contactId, Contact body = null, string comments = null, string executedBy = null, bool? returnResource = null)
        {
            // verify the required parameter 'contactId' is set
            if (contactId == null)
                throw new VelviLor.EMS5.Client.ApiException(400, "Missing required parameter 'contactId' when calling ContactApi->UpdateContact");
            // body is optional in the signature but required here, so callers that omit it get an
            // ApiException with code 400 before any request is sent.
            if (body == null)
                throw new VelviLor.EMS5.Client.ApiException(400, "Missing required parameter 'body' when calling ContactApi->UpdateContact");

            var localVarPath = "/core/contacts/{contactId}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // Starts from a copy of the configured default headers, so adding Accept or
            // Authorization here does not change Configuration.DefaultHeader.
            var localVarHeaderParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
                "application/json;v=1.0",
                "text/json;v=1.0",
                "application/json;v=2.0"
            };
            // Content-Type is chosen from the server-supported list; version 2.0 is accepted for
            // the request body only, not in Accept below.
            String localVarHttpContentType = this.Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            String localVarHttpHeaderAccept = this.Configuration.ApiClient.SelectHeaderAccept(new[] {
                "application/json;v=1.0",
                "text/json;v=1.0"
            });
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add("Accept", localVarHttpHeaderAccept);

            // contactId was checked non-null above, so this always fills the {contactId}
            // placeholder in localVarPath.
            if (!(contactId == null)) localVarPathParams.Add("contactId", this.Configuration.ApiClient.ParameterToString(contactId)); // path parameter

            // Optional query values are added only when supplied, so an omitted argument sends no
            // key at all rather than an empty value.
            if (!(comments == null)) localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "comments", comments)); // query parameter
            if (!(executedBy == null)) localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "executedBy", executedBy)); // query parameter
            if (!(returnResource == null)) localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "returnResource", returnResource)); // query parameter

            Object postBody = null;

            // body is typed Contact, so this check is always true here and the body is always
            // serialized; the byte[] branch below applies only to raw-byte bodies.
            if (body.GetType() != typeof(byte[]))
                {
                    postBody = this.Configuration.ApiClient.Serialize(body); // http body (model) parameter
                }
                else
                {
                    postBody = body; // byte array
                }

            // authentication (BasicAuthentication) required
            if (!String.IsNullOrEmpty(this.Configuration.Username) || !String.IsNullOrEmpty(this.Configuration.Password))
            {
                // Set by index rather than Add, so this replaces any Authorization entry copied
                // from DefaultHeader. Sent when either Username or Password is non-empty; a null
                // part is concatenated as an empty string, so a user "u" with no password encodes
                // "u:".
                localVarHeaderParams["Authorization"] = "Basic " + VelviLor.EMS5.Client.ApiClient.Base64Encode(this.Configuration.Username + ":" + this.Configuration.Password);
            }

            // make the HTTP request
            IRestResponse response = (IRestResponse) await this.Configuration.ApiClient.CallApiAsync(localVarPath,
                RestSharp.Method.PUT, localVarQueryParams, postBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);

            // The status code is kept even for error responses; no exception is raised here unless
            // ExceptionFactory returns one.
            int localVarStatusCode = (int) response.StatusCode;

            if (ExceptionFactory != null)
            {
                // The operation name passed here lets a shared factory decide per call which
                // responses count as failures.
                Exception exception = ExceptionFactory("UpdateContact", response);
                if (exception != null) throw exception;
            }

            // Headers are flattened to strings by name; ToDictionary throws if the response
            // repeats a header name.
            return new VelviLor.EMS5.Client.ApiResponse<Contact>(localVarStatusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (Contact) this.Configuration.ApiClient.Deserialize(response, typeof(Contact)));
            
        }
    }
}
