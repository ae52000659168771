using System;
using System.Collections.Generic;
using System.Linq;
using RestSharp;
using VelviLor.EMS5.Client;
using VelviLor.EMS5.Model;
using System.Threading.Tasks;

namespace VelviLor.EMS5.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public partial class CustomerApi : ICustomerApi
    {
        /// <summary>
        /// Update Customer Contacts Add Comment
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="customerId">Customer ID</param>
        /// <param name="body">The Contact details that had to be updated. Whatever is left null will not be updated. ReseallerID and CustomerName are read only. </param>
        /// <param name="comments">The Reason why the Customer or Contacts of that Customer were updated.. (optional)</param>
        /// <returns></returns>
        public async System.Threading.Tasks.Task UpdateCustomerContactsAsync(string customerId, CustomerContacts body, string comments)
        {
             // Awaited so any ApiException or factory exception reaches the caller; the status and
             // headers are discarded.
             await UpdateCustomerContactsAsyncWithHttpInfo(customerId, body, comments);

        }

        /// <summary>
        /// Update Customer Contacts Add Comment
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="customerId">Customer ID</param>
        /// <param name="body">The Contact details that had to be updated. Whatever is left null will not be updated. ReseallerID and CustomerName are read only. </param>
        /// <param name="comments">The Reason why the Customer or Contacts of that Customer were updated.. (optional)</param>
        /// <returns>Task of ApiResponse</returns>
        public async System.Threading.Tasks.Task<VelviLor.EMS5.Client.ApiResponse<object>> UpdateCustomerContactsAsyncWithHttpInfo(string customerId, CustomerContacts body, string comments)
        {
            // verify the required parameter 'customerId' is set
            if (customerId == null)
                throw new VelviLor.EMS5.Client.ApiException(400, "Missing required parameter 'customerId' when calling CustomerApi->UpdateCustomerContacts");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new VelviLor.EMS5.Client.ApiException(400, "Missing required parameter 'body' when calling CustomerApi->UpdateCustomerContacts");

            var path = "/customers/{customer_id}/contacts";

            var queryParams = new List<KeyValuePair<string, string>>();
            // Copies the configured default headers so the Accept and Authorization entries added
            // below stay on this request only.
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            var pathParams = new Dictionary<String, String>();
            Object postBody = null;

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
                "application/json",
            "application/errorResult"
            };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                headerParams.Add("Accept", localVarHttpHeaderAccept);

            if (customerId != null) pathParams.Add("customer_id", Configuration.ApiClient.ParameterToString(customerId)); // path parameter
            // The comments query parameter is left out entirely when null, while an empty string
            // is still sent as a parameter.
            if (comments != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "comments", comments)); ; // query parameter

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
                "application/json",
                "application/errorResult",
                "application/x-placeholder"
            };
            // The client picks one of these types for the body; the order of the list matters to
            // that choice.
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // authentication (BasicAuth) required
            // http basic authentication required
            if (!String.IsNullOrEmpty(Configuration.Username) || !String.IsNullOrEmpty(Configuration.Password))
            {
                // Sent whenever either credential is set, so an empty password still yields
                // "user:" and a header; with both empty no Authorization header is added.
                headerParams["Authorization"] = "Basic " + VelviLor.EMS5.Client.ApiClient.Base64Encode(Configuration.Username + ":" + Configuration.Password);
            }
            // make the HTTP request

            if (body != null && body.GetType() != typeof(byte[]))
            {
                // Models are serialized by the client; a byte array would pass through as the raw
                // body, though a CustomerContacts argument always takes this branch.
                postBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                postBody = body; // byte array
            }

            // The PUT carries no form or file parameters, only the path, the optional query string
            // and the body.
            IRestResponse response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path,
                Method.PUT, queryParams, postBody, headerParams, formParams, fileParams,
                pathParams, httpContentType);

            // The HTTP status alone never throws here; only an exception returned by
            // ExceptionFactory aborts, so with no factory set any status, including errors, comes
            // back to the caller.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("UpdateCustomerContacts", response);
                if (exception != null) throw exception;
            }

            
            // The payload is always null, so a successful call returns only the status code and
            // headers; header values are flattened to strings and a duplicate header name would
            // make ToDictionary throw.
            return new VelviLor.EMS5.Client.ApiResponse<object>((int) response.StatusCode,
                response.Headers.ToDictionary(x => x.Name, x => ((Object)x.Value).ToString()),
                null);
        }
    }
}
