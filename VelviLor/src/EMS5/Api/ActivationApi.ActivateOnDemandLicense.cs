using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RestSharp;
using VelviLor.EMS5.Client;
using VelviLor.EMS5.Model;
using Helper = afl; // the hidden-strings piece (afl.kcm) that this piece reads its texts through

namespace VelviLor.EMS5.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public partial class ActivationApi : IActivationApi, IApiAccessor
    {


        /// <summary>
        /// Activate on-demand License(s) Activates On-Demand License(s) from a containing entitlement. 
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="productId">Defines the ID of a product that has on-demand licenses defined. Search parameter: product=&lt;products-parameter-spec&gt; (optional)</param>
        /// <param name="scope">Defines the scope of on-demand license(s) available to be activated.            LICENSABLE: Returns on-demand licenses from entitlements assigned to the customer that are in the AVAILABLE state for activation.            ALL: Returns on-demand licenses from all entitlements (regardless of their state) assigned to the customer. Entitlements not assigned to the customer are omitted. (optional)</param>
        /// <param name="lockingCode">License(s) are locked to.(optional)</param>
        /// <param name="hostIdType">Defines the type of host identifier for the licensing provided.(optional)</param>
        /// <returns>Activations</returns>
        public Activations ActivateOnDemandLicense(string productId = null, string scope = null, LockCodeRequest lockingCode = null, string hostIdType = null)
        {
            // This blocks until the call completes and returns only Data. Null arguments are
            // passed on unchanged for the WithHttpInfo form to handle.
            var localVarResponse = ActivateOnDemandLicenseWithHttpInfo(productId, scope, lockingCode, hostIdType);
            // The Activations result comes straight from Data with no further checks in this
            // method.
            return localVarResponse.Data;
        }




        /// <summary>
        /// Activate On-Demand License(s) Activates On-Demand License(s) from a containing entitlement. 
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="productId">Defines the ID of a product that has on-demand licenses defined. Search parameter: product=&lt;products-parameter-spec&gt; (optional)</param>
        /// <param name="scope">Defines the scope of on-demand license(s) available to be activated.            LICENSABLE: Returns on-demand licenses from entitlements assigned to the customer that are in the AVAILABLE state for activation.            ALL: Returns on-demand licenses from all entitlements (regardless of their state) assigned to the customer. Entitlements not assigned to the customer are omitted. (optional)</param>
        /// <param name="lockingCode">License(s) are locked to.(optional)</param>
        /// <param name="hostIdType">Defines the type of host identifier for the licensing provided.(optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of Activations</returns>
        public async System.Threading.Tasks.Task<Activations> ActivateOnDemandLicenseAsync(string productId = null, string scope = null, LockCodeRequest lockingCode = null, string hostIdType = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            // Only Data is returned from the awaited response, so the status code and headers are
            // lost at this point.
            ApiResponse<Activations> localVarResponse = await ActivateOnDemandLicenseAsyncWithHttpInfo(productId, scope, lockingCode, hostIdType, cancellationToken);
            // The result is the deserialized body as returned by
            // ActivateOnDemandLicenseAsyncWithHttpInfo, with no further checks here.
            return localVarResponse.Data;
        }



        /// <summary>
        /// Cancel Activation(s) Cancel one or more activations. 
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="activationId"></param>
        /// <param name="comments">Reason for cancelling activation.</param>
        /// <param name="executedBy">Username or email id who invoked this API.</param>
        /// <returns></returns>
        public Activation CancelActivation(string activationId, string comments, string executedBy)
        {
            // This blocks the calling thread until the server answers. Only the deserialized
            // activation is kept; status and headers are discarded.
            var localVarResponse = CancelActivationWithHttpInfo(activationId, comments, executedBy);
            // Data is whatever the client deserialized from the body, and it is returned even if
            // the response carried an error status that the exception factory let through.
            return localVarResponse.Data;
        }




        /// <summary>
        /// Cancel Activation(s) Cancel one or more activations. 
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="activationId"></param>
        /// <param name="comments">Reason for cancelling activation.</param>
        /// <param name="executedBy">Username or email id who invoked this API.</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of Activation</returns>
        public async System.Threading.Tasks.Task<Activation> CancelActivationAsync(string activationId, string comments = null, string executedBy = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            // Only Data is returned, so the status code and response headers are dropped. Call
            // CancelActivationAsyncWithHttpInfo when they are needed.
            ApiResponse<Activation> localVarResponse = await CancelActivationAsyncWithHttpInfo(activationId, comments, executedBy);
            // Data is returned as deserialized, so an error status that no exception factory
            // turned into an exception still yields a value here.
            return localVarResponse.Data;
        }



        /// <summary>
        /// Cancel Activation(s) Cancel one or more activations. 
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="activationId"></param>
        /// <param name="comments">Reason for cancelling activation.</param>
        /// <param name="executedBy">Username or email id who invoked this API.</param>
        /// <returns>Task of ApiResponse (Activation)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<Activation>> CancelActivationAsyncWithHttpInfo(string activationId, string comments, string executedBy)
        {
            // verify the required parameter 'activationId' is set
            if (activationId == null)
                throw new ApiException(400, Helper.kcm(65284));

            // The path is a template whose placeholder is filled from localVarPathParams by the
            // client when the request is built.
            var localVarPath = Helper.kcm(65390);
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // This copies DefaultHeader, so the Accept and authorization entries added below stay
            // with this call and never reach the shared Configuration.
            var localVarHeaderParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            // No body is sent with this POST; every input travels in the path or the query string.
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
                Helper.kcm(65409),
                Helper.kcm(65424),
                Helper.kcm(65497)
            };
            // A Content-Type is still chosen from this list even though the body is null.
            // ApiClient decides which entry wins.
            String localVarHttpContentType = this.Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                Helper.kcm(65409),
                Helper.kcm(65424)
            };
            // A null result means no Accept header is added, and the server then picks the
            // response format.
            String localVarHttpHeaderAccept = this.Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            // Dictionary.Add throws ArgumentException on a duplicate key, so DefaultHeader must
            // not already hold the Accept header name. The authorization header further down uses
            // the indexer and has no such limit.
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add(Helper.kcm(65524), localVarHttpHeaderAccept);

            // The id is set in place of its placeholder in the path template instead of being sent
            // in the query. The null test can only pass here, since null was rejected at the top
            // of the method.
            if (activationId != null) localVarPathParams.Add(Helper.kcm(65037), this.Configuration.ApiClient.ParameterToString(activationId)); // path parameter
            // A null comment leaves the query parameter out entirely. An empty string is still
            // sent as an empty value. The empty first argument means no collection format is
            // applied.
            if (comments != null) localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", Helper.kcm(65024), comments)); // query parameter
            // executedBy follows the same rule as comments: null omits the parameter, and any
            // other string is sent as given.
            if (executedBy != null) localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", Helper.kcm(65047), executedBy)); // query parameter

            // authentication (basicAuth) required
            // http basic authentication required
            if (!String.IsNullOrEmpty(this.Configuration.Username) || !String.IsNullOrEmpty(this.Configuration.Password))
            {
                // The header is set through the indexer, so it replaces any entry of the same name
                // copied from DefaultHeader. It is added when either credential is non-empty. A
                // null part joins as an empty string, so Username "ann" with Password null encodes
                // "ann", then the separator, then nothing.
                localVarHeaderParams[Helper.kcm(65068)] = Helper.kcm(65086) + ApiClient.Base64Encode(this.Configuration.Username + Helper.kcm(65079) + this.Configuration.Password);
            }

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse) await this.Configuration.ApiClient.CallApiAsync(localVarPath,
                Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);

            // The status code is read before the exception factory runs, so the caller still gets
            // it on a non-success response when no exception is raised.
            int localVarStatusCode = (int) localVarResponse.StatusCode;

            // Without an ExceptionFactory, or when it returns null, an error status is not thrown
            // here. The response is deserialized and returned as it is, so Data may not be a
            // usable Activation.
            if (ExceptionFactory != null)
            {
                // The operation name is passed so the factory can tell which call produced the
                // response it is judging.
                Exception exception = ExceptionFactory(Helper.kcm(65077), localVarResponse);
                if (exception != null) throw exception;
            }

            // ToDictionary needs each header name to be unique and throws ArgumentException on a
            // repeated name. Each header value is reduced to its string form.
            return new ApiResponse<Activation>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (Activation) this.Configuration.ApiClient.Deserialize(localVarResponse, typeof(Activation)));
        }




        /// <summary>
        /// Search Activations Search for Activation resources. 
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="aId">Defines the ID of activations to filter upon. Comma separated list of activations allowed. Search parameter: id=&lt;list-of-string-spec&gt; (optional)</param>
        /// <param name="externalId">If true then only returns activation of type cloud. Search parameter: externalId=&lt;boolean-parameter-spec&gt; (optional)</param>
        /// <param name="groupActivationId">Defines the ID of group activations. Comma separated list of activations allowed. Search parameter: groupId=&lt;list-of-string-spec&gt; (optional)</param>
        /// <param name="peerActivations">If true then only returns peer activations only. If set to false then group activations are not returned. (optional)</param>
        /// <param name="deviceName">Defines the deviceName of the activations. Search parameter: deviceName = &lt;string-spec&gt; (optional)</param>
        /// <param name="fingerprintFriendlyName">Defines the fingerprintFriendlyName of the activations. Search parameter: fingerprintFriendlyName = &lt;string-spec&gt; (optional)</param>
        /// <param name="lockCode">Defines the lockCode of the activations to filter upon. Comma separated list of activations allowed. Search parameter: lockCode=&lt;list-of-string-spec&gt; (optional)</param>
        /// <param name="creationDateFrom">specify the creation date from which to filter upon.The date should be specified in, e.g. 2015-01-01T13:00:00.000+0500 format Search parameter: creationDateFrom=&lt;date-parameter-spec&gt; (optional)</param>
        /// <param name="creationDateTo">specify creation date from which to filter upon. The date should be specified in, e.g. 2015-01-01T13:00:00.000+0500 format Search parameter: creationDateTo=&lt;date-parameter-spec&gt; (optional)</param>
        /// <param name="eId">Defines the entitlement ID to filter upon. Comma separated list of entitlements allowed. Search parameter: entitlement=&lt;list-of-string-spec&gt; (optional)</param>
        /// <param name="entId">Defines the Entitlement ID of the activations. Search parameter: entId = &lt;string-spec&gt; (optional)</param>
        /// <param name="productId">Defines the Product ID of the activations. Search parameter: productId = &lt;string-spec&gt; (optional)</param>
        /// <param name="productNames">Defines the product names to filter upon. Comma separated list of product names allowed. Search parameter: product=&lt;string-spec&gt; (optional)</param>
        /// <param name="productExternalId">Defines the productExternalId to filter upon. Comma separated list of productExternalId allowed. Search parameter: productExternalId=&lt;list-of-string-spec&gt; (optional)</param>
        /// <param name="productKey">Defines the productKey to filter upon. Comma spearated list of productKeys allowed. Search parameter: productKey=&lt;list-of-string-spec&gt; (optional)</param>
        /// <param name="suiteId">Defines the suiteId of the activations. Search parameter: suiteId = &lt;string-spec&gt; (optional)</param>
        /// <param name="productSuites">Defines the productSuites to filter upon. Comma seperated list of productSuites allowed. Search parameter: product-suites=&lt;list-of-string-spec&gt; (optional)</param>
        /// <param name="namespaceName">Defines the namespace to filter upon. Comma separated list of namespaces allowed. Search parameter: namespace=&lt;list-of-string-spec&gt; (optional)</param>
        /// <param name="customerId">Defines the customer ID to filter upon. Comma separated list of customer ids allowed. Search parameter: customer=&lt;list-of-string-spec&gt; (optional)</param>
        /// <param name="customerName">Defines the customer name to filter upon. Comma separated list of customer names allowed. Search parameter: customername=&lt;string-spec&gt; (optional)</param>
        /// <param name="contactName">Defines the contact name to filter upon. Comma separated list of contact names allowed. Search parameter: contactname=&lt;string-spec&gt; (optional)</param>
        /// <param name="contactEmailId">Defines the email id to filter upon. Comma separated list of email ids allowed. Search parameter:contactemail=&lt;string-spec&gt; (optional)</param>
        /// <param name="state">Defines the state of the activations. Search parameter: state = &lt;string-spec&gt; (optional)</param>
        /// <param name="sortByAsc">If provided then sort by the specified field name in ascending order. Additional sort criteria can be specified by separating field names by commas (leftmost sort field will take precedence). E.g. productKey,productName </param>
        /// <param name="sortByDesc">If provided then sort by the specified field name in descending order. Additional sort criteria can be specified by separating field names by commas (leftmost sort field will take precedence). E.g. productKey,productName </param>
        /// <param name="channelPartner">Defines the channelPartner to filter upon. Comma separated list of channelPartner allowed. Search parameter: customer-channel-partner=&lt;list-of-string-spec&gt; (optional)</param>
        /// <param name="raw">Set to true to display raw values. (optional)</param>
        /// <param name="isTest">Set to true to display only test activations. (optional)</param>
        /// <param name="searchPattern">search for activations wildcard on important fields. Search parameter: query=&lt;string-spec&gt; (optional)</param>
        /// <param name="pageStartIndex">Defines the start index of the page. Search parameter: page=&lt;numeric-spec&gt; (optional)</param>
        /// <param name="pageSize">result size of the results per page. Search parameter: page=&lt;numeric-spec&gt;(optional)</param>
        /// <param name="embed">Provide a comma separated list of associations to embed in the activation(s) that are retrieved. Valid values: license (optional)</param>
        /// <returns>Activations</returns>
        public Activations SearchActivation(string aId = null, string externalId = null, string groupActivationId = null, bool? peerActivations = null, string deviceName = null, string fingerprintFriendlyName = null, string lockCode = null, string creationDateFrom = null, string creationDateTo = null, string eId = null, string entId = null, string productId = null, string productNames = null, string productExternalId = null, string productKey = null, string suiteId = null, string productSuites = null, string namespaceName = null, string customerId = null, string customerName = null, string contactName = null, string contactEmailId = null, string state = null, string sortByAsc = null, string sortByDesc = null, string channelPartner = null, string raw = null, bool? isTest = null, string searchPattern = null, uint? pageStartIndex = null, uint? pageSize = null, string embed = null)
        {
            // All 32 filters are passed positionally in the declared order. Adding or reordering a
            // parameter here must match SearchActivationWithHttpInfo exactly, or values shift into
            // the wrong filters without a compile error wherever neighbouring types match, as most
            // are string.
            var localVarResponse = SearchActivationWithHttpInfo(aId, externalId, groupActivationId, peerActivations, deviceName, fingerprintFriendlyName, lockCode, creationDateFrom, creationDateTo, eId, entId, productId, productNames, productExternalId, productKey, suiteId, productSuites, namespaceName, customerId, customerName, contactName, contactEmailId, state, sortByAsc, sortByDesc, channelPartner, raw, isTest, searchPattern, pageStartIndex, pageSize, embed);
            // Only the Activations page is returned. Status and headers, which may carry paging
            // detail, are discarded.
            return localVarResponse.Data;
        }




        /// <summary>
        /// Search Activations Search for Activation resources. 
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="aId">Defines the ID of activations to filter upon. Comma separated list of activations allowed. Search parameter: id=&lt;list-of-string-spec&gt; (optional)</param>
        /// <param name="externalId">If true then only returns activation of type cloud. Search parameter: externalId=&lt;boolean-parameter-spec&gt; (optional)</param>
        /// <param name="groupActivationId">Defines the ID of group activations. Comma separated list of activations allowed. Search parameter: groupId=&lt;list-of-string-spec&gt; (optional)</param>
        /// <param name="peerActivations">If true then only returns peer activations only. If set to false then group activations are not returned. (optional)</param>
        /// <param name="deviceName">Defines the deviceName of the activations. Search parameter: deviceName = &lt;string-spec&gt; (optional)</param>
        /// <param name="fingerprintFriendlyName">Defines the fingerprintFriendlyName of the activations. Search parameter: fingerprintFriendlyName = &lt;string-spec&gt; (optional)</param>
        /// <param name="lockCode">Defines the lockCode of the activations to filter upon. Comma separated list of activations allowed. Search parameter: lockCode=&lt;list-of-string-spec&gt; (optional)</param>
        /// <param name="creationDateFrom">specify the creation date from which to filter upon.The date should be specified in, e.g. 2015-01-01T13:00:00.000+0500 format Search parameter: creationDateFrom=&lt;date-parameter-spec&gt; (optional)</param>
        /// <param name="creationDateTo">specify creation date from which to filter upon. The date should be specified in, e.g. 2015-01-01T13:00:00.000+0500 format Search parameter: creationDateTo=&lt;date-parameter-spec&gt; (optional)</param>
        /// <param name="eId">Defines the entitlement ID to filter upon. Comma separated list of entitlements allowed. Search parameter: entitlement=&lt;list-of-string-spec&gt; (optional)</param>
        /// <param name="entId">Defines the Entitlement ID of the activations. Search parameter: entId = &lt;string-spec&gt; (optional)</param>
        /// <param name="productId">Defines the Product ID of the activations. Search parameter: productId = &lt;string-spec&gt; (optional)</param>
        /// <param name="productNames">Defines the product names to filter upon. Comma separated list of product names allowed. Search parameter: product=&lt;string-spec&gt; (optional)</param>
        /// <param name="productExternalId">Defines the productExternalId to filter upon. Comma separated list of productExternalId allowed. Search parameter: productExternalId=&lt;list-of-string-spec&gt; (optional)</param>
        /// <param name="productKey">Defines the productKey to filter upon. Comma spearated list of productKeys allowed. Search parameter: productKey=&lt;list-of-string-spec&gt; (optional)</param>
        /// <param name="suiteId">Defines the suiteId of the activations. Search parameter: suiteId = &lt;string-spec&gt; (optional)</param>
        /// <param name="productSuites">Defines the productSuites to filter upon. Comma seperated list of productSuites allowed. Search parameter: product-suites=&lt;list-of-string-spec&gt; (optional)</param>
        /// <param name="namespaceName">Defines the namespace to filter upon. Comma separated list of namespaces allowed. Search parameter: namespace=&lt;list-of-string-spec&gt; (optional)</param>
        /// <param name="customerId">Defines the customer ID to filter upon. Comma separated list of customer ids allowed. Search parameter: customer=&lt;list-of-string-spec&gt; (optional)</param>
        /// <param name="customerName">Defines the customer name to filter upon. Comma separated list of customer names allowed. Search parameter: customername=&lt;string-spec&gt; (optional)</param>
        /// <param name="contactName">Defines the contact name to filter upon. Comma separated list of contact names allowed. Search parameter: contactname=&lt;string-spec&gt; (optional)</param>
        /// <param name="contactEmailId">Defines the email id to filter upon. Comma separated list of email ids allowed. Search parameter:contactemail=&lt;string-spec&gt; (optional)</param>
        /// <param name="state">Defines the state of the activations. Search parameter: state = &lt;string-spec&gt; (optional)</param>
        /// <param name="sortByAsc">If provided then sort by the specified field name in ascending order. Additional sort criteria can be specified by separating field names by commas (leftmost sort field will take precedence). E.g. productKey,productName </param>
        /// <param name="sortByDesc">If provided then sort by the specified field name in descending order. Additional sort criteria can be specified by separating field names by commas (leftmost sort field will take precedence). E.g. productKey,productName </param>
        /// <param name="channelPartner">Defines the channelPartner to filter upon. Comma separated list of channelPartner allowed. Search parameter: customer-channel-partner=&lt;list-of-string-spec&gt; (optional)</param>
        /// <param name="raw">Set to true to display raw values. (optional)</param>
        /// <param name="isTest">Set to true to display only test activations. (optional)</param>
        /// <param name="searchPattern">search for activations wildcard on important fields. Search parameter: query=&lt;string-spec&gt; (optional)</param>
        /// <param name="pageStartIndex">Defines the start index of the page. Search parameter: page=&lt;numeric-spec&gt; (optional)</param>
        /// <param name="pageSize">result size of the results per page. Search parameter: page=&lt;numeric-spec&gt;(optional)</param>
        /// <param name="embed">Provide a comma separated list of associations to embed in the activation(s) that are retrieved. Valid values: license (optional)</param>
        /// <returns>Task of Activations</returns>
        public async System.Threading.Tasks.Task<Activations> SearchActivationAsync(string aId = null, string externalId = null, string groupActivationId = null, bool? peerActivations = null, string deviceName = null, string fingerprintFriendlyName = null, string lockCode = null, string creationDateFrom = null, string creationDateTo = null, string eId = null, string entId = null, string productId = null, string productNames = null, string productExternalId = null, string productKey = null, string suiteId = null, string productSuites = null, string namespaceName = null, string customerId = null, string customerName = null, string contactName = null, string contactEmailId = null, string state = null, string sortByAsc = null, string sortByDesc = null, string channelPartner = null, string raw = null, bool? isTest = null, string searchPattern = null, uint? pageStartIndex = null, uint? pageSize = null, string embed = null)
        {
            // The argument order must match SearchActivationAsyncWithHttpInfo parameter for
            // parameter. Because most filters are strings, a shifted argument still compiles and
            // silently sends the wrong filter.
            ApiResponse<Activations> localVarResponse = await SearchActivationAsyncWithHttpInfo(aId, externalId, groupActivationId, peerActivations, deviceName, fingerprintFriendlyName, lockCode, creationDateFrom, creationDateTo, eId, entId, productId, productNames, productExternalId, productKey, suiteId, productSuites, namespaceName, customerId, customerName, contactName, contactEmailId, state, sortByAsc, sortByDesc, channelPartner, raw, isTest, searchPattern, pageStartIndex, pageSize, embed);
            // Only Data is kept from the awaited response; use the WithHttpInfo form to see the
            // status code or headers.
            return localVarResponse.Data;
        }

    }
}
