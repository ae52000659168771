using System;
using System.Collections.Generic;
using System.Linq;
using VelviLor.EMS5.Client;
using VelviLor.EMS5.Model;
using VelviLor.EMS53;
using VelviLor.EMS53.Customer;
using VelviLor.RMS;
using VelviLor.RMS.Inputs.ReturnCommuter;
using RestSharp;
using System.Threading.Tasks;

namespace VelviLor.EMS5.Api
{
    public partial class ActivationApi : IActivationApi, IApiAccessor
    {
      

#pragma warning restore 1591

        #region IActivationApiAsync Members
    
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="aId">The id of the activation. Example: GS-A-0001656342 (optional)</param>
        /// <param name="externalId">An ID for activations, coming from an upstream system. [Update Not Supported] (optional)</param>
        /// <param name="groupActivationId">An id to access a group activation (optional)</param>
        /// <param name="peerActivations">Specifies if peer activations should be included in the query results. (optional, default to false)</param>
        /// <param name="deviceName">Name of the computer which is locked with activation (optional)</param>
        /// <param name="fingerprintFriendlyName">Friendly name provided for fingerprint [Update Not Supported!] (optional)</param>
        /// <param name="lockCode">Lockcode used at the time of activation [Update Not Supported!] (optional)</param>
        /// <param name="creationDateFrom">Activations will have creation date after this date. Format: yyyy-MM-dd [Update Not Supported!] (optional)</param>
        /// <param name="creationDateTo">Activations will have creation date before this date. Format: yyyy-MM-dd [Update Not Supported!] (optional)</param>
        /// <param name="eId">The id of entitlement. Example: PN-E-1655789379 (optional)</param>
        /// <param name="entId">The id of entitlement. Example: PN-987654321 (optional)</param>
        /// <param name="productId">The id of the product. Example: PN-P-1648192144 (optional)</param>
        /// <param name="productNames">The name of the product. Verbiage change of productName(Multiple values), filter like would be applied on all the multiple values (optional)</param>
        /// <param name="productExternalId">An ID for products, coming from an upstream system. [Update Not Supported] (optional)</param>
        /// <param name="productKey">11-digit product key. Example: JGYYYU0018 (optional)</param>
        /// <param name="suiteId">The id of the suite. Example: 7 (optional)</param>
        /// <param name="productSuites">The names of the product suites. Either productId or productSuites are mandatory. (optional)</param>
        /// <param name="namespaceName">The namespace. [Update Not Supported] (optional)</param>
        /// <param name="customerId">The id of the customer. Example: PN-C-1655789059 (optional)</param>
        /// <param name="customerName">Name of the customer (Multiple values) [Update Not Supported!] (optional)</param>
        /// <param name="contactName">Name of the contact (Multiple values) [Update Not Supported!] (optional)</param>
        /// <param name="contactEmailId">Email id of the contact (optional)</param>
        /// <param name="state">State of the activations. [Update Not Supported!] (optional)</param>
        /// <param name="sortByAsc">Applies an ascending sort to the list (optional)</param>
        /// <param name="sortByDesc">Applies a descending sort to the list (optional)</param>
        /// <param name="channelPartner">The partner through whom were these activations sold. [Update Not Supported!] (optional)</param>
        /// <param name="raw">Include/Exclude Raw license (optional)</param>
        /// <param name="isTest">Specifies if test activations has to included. (optional, default to false)</param>
        /// <param name="searchPattern">Pattern to filter results based on activation id/alias, entitlement id/alias, customer id/alias and device name. The pattern is a specialized regular expression in which &#39;*&#39; matches one or more characters, &#39;.&#39; matches any character and ^ is used to match the beginning of a substring (Multiple values). The searchPattern would take precedence over device name, product and customer parameters (optional)</param>
        /// <param name="pageStartIndex">The start index for the result to be returned. (Default: 1) (optional)</param>
        /// <param name="pageSize">The total number of activations to be returned in the result. (Default: 0 - All Activations) (optional)</param>
        /// <param name="embed">Provide additionally required data  (optional)</param>
        /// <returns>Task of ApiResponse (Activations)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<Activations>> GetActivationsAsyncWithHttpInfo (string aId, string externalId, string groupActivationId, bool? peerActivations, string deviceName, string fingerprintFriendlyName, string lockCode, string creationDateFrom, string creationDateTo, string eId, string entId, string productId, string productNames, string productExternalId, string productKey, string suiteId, string productSuites, string namespaceName, string customerId, string customerName, string contactName, string contactEmailId, string state, string sortByAsc, string sortByDesc, string channelPartner, string raw, bool? isTest, string searchPattern, uint? pageStartIndex, uint? pageSize, string embed)
        {
            // create path and map variables
            var path_ = (new returnCommuter()).getCommuted(182);

            // query params
            var pathParams = new Dictionary<string, string>();
            var queryParams = new List<KeyValuePair<string, string>>();
            // Copied from the default headers so that adding Accept and Authorization below never
            // changes the shared configuration for later calls.
            var headerParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            var formParams = new Dictionary<string, string>();
            var fileParams = new Dictionary<string, FileParameter>();
            Object postBody = null;

            // A null filter is left out of the query entirely, so the server applies its own
            // default. An empty string is not null and is still sent as an empty value. Pairs are
            // appended in the order of these lines, and a key is never replaced.
            if (aId != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "aId", aId)); // query parameter
            if (externalId != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "externalId", externalId)); // query parameter
            if (groupActivationId != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "groupActivationId", groupActivationId)); // query parameter
            // Nullable so that "not given" differs from false. Null omits the parameter and leaves
            // the server default, while false is sent explicitly.
            if (peerActivations != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "peerActivations", peerActivations)); // query parameter
            if (deviceName != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "deviceName", deviceName)); // query parameter
            if (fingerprintFriendlyName != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "fingerprintFriendlyName", fingerprintFriendlyName)); // query parameter
            if (lockCode != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "lockCode", lockCode)); // query parameter
            if (creationDateFrom != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "creationDateFrom", creationDateFrom)); // query parameter
            if (creationDateTo != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "creationDateTo", creationDateTo)); // query parameter
            if (eId != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "eId", eId)); // query parameter
            if (entId != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "entId", entId)); // query parameter
            if (productId != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "productId", productId)); // query parameter
            if (productNames != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "productNames", productNames)); // query parameter
            if (productExternalId != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "productExternalId", productExternalId)); // query parameter
            if (productKey != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "productKey", productKey)); // query parameter
            if (suiteId != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "suiteId", suiteId)); // query parameter
            if (productSuites != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "productSuites", productSuites)); // query parameter
            if (namespaceName != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "namespaceName", namespaceName)); // query parameter
            if (customerId != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "customerId", customerId)); // query parameter
            if (customerName != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "customerName", customerName)); // query parameter
            if (contactName != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "contactName", contactName)); // query parameter
            if (contactEmailId != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "contactEmailId", contactEmailId)); // query parameter
            if (state != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "state", state)); // query parameter
            if (sortByAsc != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "sortByAsc", sortByAsc)); // query parameter
            if (sortByDesc != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "sortByDesc", sortByDesc)); // query parameter
            if (channelPartner != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "channelPartner", channelPartner)); // query parameter
            if (raw != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "raw", raw)); // query parameter
            // As with peerActivations, null omits isTest rather than sending false.
            if (isTest != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "isTest", isTest)); // query parameter
            // Sent alongside the other filters, and the server gives it precedence over device
            // name, product and customer filters.
            if (searchPattern != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "searchPattern", searchPattern)); // query parameter
            // Unsigned, so a negative start index cannot be built. Omitting it leaves the server
            // default, which the parameter docs give as 1.
            if (pageStartIndex != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "pageStartIndex", pageStartIndex)); // query parameter
            // Omitting pageSize, or sending 0, asks for all activations according to the parameter
            // docs. For example, pageStartIndex 11 with pageSize 10 requests the second page of
            // ten.
            if (pageSize != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "pageSize", pageSize)); // query parameter
            if (embed != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "embed", embed)); // query parameter

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
                "application/json"
            };
            // The client picks one entry from this list for the Content-Type, even though this GET
            // sends no body.
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
                "application/json",
                "text/xml"
            };
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            // Dictionary.Add throws if the default headers already hold an Accept entry, so the
            // defaults must not set one.
            if (httpHeaderAccept != null)
                headerParams.Add("Accept", httpHeaderAccept);

            // authentication (basic) required
           

            if (!String.IsNullOrEmpty(Configuration.Username) || !String.IsNullOrEmpty(Configuration.Password))
                headerParams["Authorization"] = "Basic " + ApiClient.Base64Encode(Configuration.Username + ":" + Configuration.Password);
            // make the HTTP request
            IRestResponse response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path_, Method.GET, queryParams, postBody, headerParams, formParams, fileParams, pathParams,
                httpContentType);

            // Read before any error handling, so a response that never reached the server still
            // yields a number here.
            int statusCode = (int) response.StatusCode;
            

            // With no exception factory set, error responses are not thrown. They fall through and
            // are deserialized and returned like a success.
            if (ExceptionFactory != null)
            {
                // The operation name passed here is what the factory sees. It names the short form
                // of this method, not the WithHttpInfo variant.
                Exception exception = ExceptionFactory("GetActivationsAsync", response);
                // A factory returning null means the response is accepted and processing
                // continues.
                if (exception != null) throw exception;
            }

            // ToDictionary throws if the response carries two headers with the same name. Header
            // values are flattened to strings.
            return new ApiResponse<Activations>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (Activations) Configuration.ApiClient.Deserialize(response, typeof(Activations)));
            
        }

        /// <summary>
        /// Revoke the Activation 
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="activationId">The id of the activation. Example: GS-A-0001656342</param>
        /// <param name="body">Body</param>
        /// <param name="comments">Reason for revoking.</param>
        /// <param name="executedBy">Name of the person who is submitting proof.</param>
        /// <returns>Task of void</returns>
        public async System.Threading.Tasks.Task SubmitRevokeProofAsync (string activationId, Body body, string comments, string executedBy)
        {
            // The response is discarded, but any exception thrown by the call still propagates to
            // the caller.
            var response = await SubmitRevokeProofAsyncWithHttpInfo(activationId, body, comments, executedBy);
            return;

        }

        /// <summary>
        ///  Revoke the Activation 
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="activationId">The id of the activation. Example: GS-A-0001656342</param>
        /// <param name="body">Body</param>
        /// <param name="comments">Reason for revoking.</param>
        /// <param name="executedBy">Name of the person who is submitting proof.</param>
        /// <returns>Task of ApiResponse</returns>
        public async System.Threading.Tasks.Task<ApiResponse<object>> SubmitRevokeProofAsyncWithHttpInfo (string activationId, Body body, string comments, string executedBy)
        {
            // create path and map variables
            var path_ = (new returnCommuter()).getCommuted(220) + ApiClient.ParameterToString(activationId);

            // query params
            var pathParams = new Dictionary<string, string>();
            var queryParams = new List<KeyValuePair<string, string>>();
            // Copied from the default headers so that this call's Accept and Authorization headers
            // stay local to this request.
            var headerParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            var formParams = new Dictionary<string, string>();
            var fileParams = new Dictionary<string, FileParameter>();
            Object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
                "application/json-patch+json",
                "application/json",
                "text/json",
                "application/_*+json"
            };
            // The client chooses from these candidates, and json-patch is listed first.
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
                "application/json",
                "text/xml"
            };
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            // Dictionary.Add throws if Accept is already present in the default headers.
            if (httpHeaderAccept != null)
                headerParams.Add("Accept", httpHeaderAccept);

            if (comments != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "comments", comments)); // query parameter
            if (executedBy != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "executedBy", executedBy)); // query parameter

            // The model is serialized here and becomes the request body for the POST. The form
            // and file collections stay empty.
            postBody = (Object) Configuration.ApiClient.Serialize(body); // http body (model) parameter

            

            // authentication (basic) required

            if (!String.IsNullOrEmpty(Configuration.Username) || !String.IsNullOrEmpty(Configuration.Password))
                headerParams["Authorization"] = "Basic " + ApiClient.Base64Encode(Configuration.Username + ":" + Configuration.Password);

            // make the HTTP request
            IRestResponse response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path_, Method.POST, queryParams, postBody, headerParams, formParams, fileParams, pathParams,
                httpContentType);

            // Captured before error handling so the status is available to the caller even when no
            // exception is raised.
            int statusCode = (int) response.StatusCode;
            

            // Without a factory, a failed revoke returns normally, and the caller must check the
            // status code itself.
            if (ExceptionFactory != null)
            {
                // The operation name given to the factory is the short form, matching the
                // activation query's convention.
                Exception exception = ExceptionFactory("SubmitRevokeProofAsync", response);
                if (exception != null) throw exception;
            }

            // No response body is ever deserialized, so the data is always null. Callers get only
            // the status code and the headers, and duplicate header names throw during the
            // dictionary build.
            return new ApiResponse<object>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                null);
            
        }
        #endregion

#pragma warning disable 1591
    }
}
