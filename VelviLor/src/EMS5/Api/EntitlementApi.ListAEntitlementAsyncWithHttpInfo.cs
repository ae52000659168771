using System;
using System.Collections.Generic;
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
    public partial class EntitlementApi : IEntitlementApi
    {
        /// <summary>
        /// Get the JSON representation of an entitlement.
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Id of the entitlement.</param>
        /// <param name="eId">EId of the entitlement. (optional)</param>
        /// <param name="productKey">Product Key of the entitlement. (optional)</param>
        /// <param name="externalId">External Id of the entitlement. (optional)</param>
        /// <param name="refId1">Custom Reference 1 of the entitlement. (optional)</param>
        /// <param name="refId2">Custom Reference 2 of the entitlement. (optional)</param>
        /// <param name="state">State of the entitlement. (optional)</param>
        /// <param name="creationDateFrom">Enter date and time (yyyy-MM-dd hh:mm:ss tt) to search for all items that have been created from the Creation Date. &#x27;yyyy-MM-dd hh:mm:ss tt&#x27; is to be specified in UTC timezone. (optional)</param>
        /// <param name="creationDateTo">Enter date and time (yyyy-MM-dd hh:mm:ss tt) to search for all items that have been created to the Creation Date. &#x27;yyyy-MM-dd hh:mm:ss tt&#x27; is to be specified in UTC timezone. (optional)</param>
        /// <param name="fingerprintFriendlyName">Fingerprint Friendly Name of the entitlement. (optional)</param>
        /// <param name="contactName">Contact Name of the entitlement. (optional)</param>
        /// <param name="contactEmailId">Contact Email Id of the entitlement. (optional)</param>
        /// <param name="customerId">Customer Id of the entitlement. (optional)</param>
        /// <param name="customerName">Customer Name of the entitlement. (optional)</param>
        /// <param name="customerIdentifier">Customer Identifier of the entitlement. (optional)</param>
        /// <param name="partnerName">Partner Name related to customer of the entitlement. (optional)</param>
        /// <param name="partnerIdentifier">Partner Identifier related to customer of the entitlement. (optional)</param>
        /// <param name="featureId">Feature Id related to entitlement. (optional)</param>
        /// <param name="featureName">Feature Name related to entitlement. (optional)</param>
        /// <param name="featureExternalId">Feature External Id related to entitlement. (optional)</param>
        /// <param name="productId">Product Id of the entitlement. (optional)</param>
        /// <param name="productName">Product Name of the entitlement. (optional)</param>
        /// <param name="productVersion">Product Version of the entitlement. (optional)</param>
        /// <param name="productDescription">Product Description of the entitlement. (optional)</param>
        /// <param name="productFamilyId">Product Family ID related to entitlement. (optional)</param>
        /// <param name="productFamilyName">Product Family Name related to entitlement. (optional)</param>
        /// <param name="productExternalId">Product External Id related to entitlement. (optional)</param>
        /// <param name="isTest">Is entitlement for testing only. (optional)</param>
        /// <param name="isAvailableQuantity">Is entitlement with Available Quantity. (optional)</param>
        /// <param name="isOwnerAssigned">Is entitlement with Assignee. (optional)</param>
        /// <param name="excludeExpired">Exclude expired entitlements from search results. (optional)</param>
        /// <param name="lmAttributeName">License Management Attribute Name related to entitlement. (optional)</param>
        /// <param name="lmAttributeValue">License Management Attribute Value related to entitlement. (optional)</param>
        /// <param name="batchJobId">Batch Job Id used to generate the entitlement. (optional)</param>
        /// <param name="raw">Flag to retrieve all the entitlements rows. If set to true then response contains all rows from all pages in the search result. (optional, default to false)</param>
        /// <param name="pageStartIndex">Page start index used for pagination. (optional)</param>
        /// <param name="pageSize">Page size used for pagination. (optional)</param>
        /// <param name="searchPattern">Search pattern used for searching entitlements data based on parameters passed. Search Pattern syntax is &#x60;field1: value1 and field2: value2 OR field3: value3&#x60;. (optional)</param>
        /// <param name="sortByAsc">Sort by column names in ascending order. Multiple column names needs to be comma separated. (optional)</param>
        /// <param name="sortByDesc">Sort by column names in descending order. Multiple column names needs to be comma separated. (optional)</param>
        /// <param name="embed">Embed features/properties in response. ALL -&gt; embed(overlay,properties,assignee) (optional)</param>
        /// <returns>ApiResponse of Entitlements</returns>
        public async Task<ApiResponse<Entitlements>> ListAEntitlementAsyncWithHttpInfo(string id, string eId = null, string productKey = null, string externalId = null, string refId1 = null, string refId2 = null, string state = null, string creationDateFrom = null, string creationDateTo = null, string fingerprintFriendlyName = null, string contactName = null, string contactEmailId = null, string customerId = null, string customerName = null, string customerIdentifier = null, string partnerName = null, string partnerIdentifier = null, string featureId = null, string featureName = null, string featureExternalId = null, string productId = null, string productName = null, string productVersion = null, string productDescription = null, string productFamilyId = null, string productFamilyName = null, string productExternalId = null, bool? isTest = null, bool? isAvailableQuantity = null, bool? isOwnerAssigned = null, bool? excludeExpired = null, string lmAttributeName = null, string lmAttributeValue = null, string batchJobId = null, string raw = null, uint? pageStartIndex = null, uint? pageSize = null, string searchPattern = null, string sortByAsc = null, string sortByDesc = null, string embed = null)
        {
            var localVarPath = "/entitlements";
            var localVarPathParams = new Dictionary<string, string>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            // The header dictionary starts as a copy of the configured default headers. Entries
            // added or replaced for this call, such as Accept and Authorization, do not change the
            // configuration's own defaults.
            var localVarHeaderParams = new Dictionary<string, string>(this.Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<string, string>();
            var localVarFileParams = new Dictionary<string, FileParameter>();
            object localVarPostBody = null;

            // The content-type list is only used to pick the request content type for the client.
            // This GET sends no body, so the list has no effect on the payload.
            string[] localVarHttpContentTypes = new string[] { "application/json", "application/xml", "text/plain" };
            string localVarHttpContentType = this.Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            string[] localVarHttpHeaderAccepts = new string[] { "application/json", "application/xml" };
            string localVarHttpHeaderAccept = this.Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add("Accept", localVarHttpHeaderAccept);

            // Each filter is sent only when it is non-null, so an omitted argument leaves its key
            // out of the query entirely. An empty string is not null, so it is still sent as a key
            // with an empty value. The id is handled the same way even though it has no default
            // value.
            if (id != null) localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "id", id));
            if (eId != null) localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "eId", eId));
            if (productKey != null) localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "productKey", productKey));
            if (externalId != null) localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "externalId", externalId));
            if (refId1 != null) localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "refId1", refId1));
            if (refId2 != null) localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "refId2", refId2));
            if (state != null) localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "state", state));
            if (creationDateFrom != null) localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "creationDateFrom", creationDateFrom));
            if (creationDateTo != null) localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "creationDateTo", creationDateTo));
            if (fingerprintFriendlyName != null) localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "fingerprintFriendlyName", fingerprintFriendlyName));
            if (contactName != null) localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "contactName", contactName));
            if (contactEmailId != null) localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "contactEmailId", contactEmailId));
            if (customerId != null) localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "customerId", customerId));
            if (customerName != null) localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "customerName", customerName));
            if (customerIdentifier != null) localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "customerIdentifier", customerIdentifier));
            if (partnerName != null) localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "partnerName", partnerName));
            if (partnerIdentifier != null) localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "partnerIdentifier", partnerIdentifier));
            if (featureId != null) localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "featureId", featureId));
            if (featureName != null) localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "featureName", featureName));
            if (featureExternalId != null) localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "featureExternalId", featureExternalId));
            if (productId != null) localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "productId", productId));
            if (productName != null) localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "productName", productName));
            if (productVersion != null) localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "productVersion", productVersion));
            if (productDescription != null) localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "productDescription", productDescription));
            if (productFamilyId != null) localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "productFamilyId", productFamilyId));
            if (productFamilyName != null) localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "productFamilyName", productFamilyName));
            if (productExternalId != null) localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "productExternalId", productExternalId));
            // The nullable booleans follow the same rule. False is sent as a value, and only null
            // leaves the key out, so "not a test entitlement" and "no test filter" stay different
            // requests.
            if (isTest != null) localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "isTest", isTest));
            if (isAvailableQuantity != null) localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "isAvailableQuantity", isAvailableQuantity));
            if (isOwnerAssigned != null) localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "isOwnerAssigned", isOwnerAssigned));
            if (excludeExpired != null) localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "excludeExpired", excludeExpired));
            if (lmAttributeName != null) localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "lmAttributeName", lmAttributeName));
            if (lmAttributeValue != null) localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "lmAttributeValue", lmAttributeValue));
            if (batchJobId != null) localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "batchJobId", batchJobId));
            // The raw flag is passed as a string, not a bool, so whatever text the caller gives
            // reaches the service unchanged. Per its parameter documentation, true returns rows
            // from all pages rather than one page.
            if (raw != null) localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "raw", raw));
            // Paging values are unsigned, so the type itself rules out a negative index or size.
            // Zero is still sent when given, and only null leaves the key out.
            if (pageStartIndex != null) localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "pageStartIndex", pageStartIndex));
            if (pageSize != null) localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "pageSize", pageSize));
            if (searchPattern != null) localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "searchPattern", searchPattern));
            // Sort lists are forwarded as single comma-separated strings. Splitting the columns,
            // and checking that they exist, is left to the service.
            if (sortByAsc != null) localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "sortByAsc", sortByAsc));
            if (sortByDesc != null) localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "sortByDesc", sortByDesc));
            if (embed != null) localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "embed", embed));

            // Basic authentication is sent when either the username or the password is non-empty.
            // With only a username set, the encoded value is "user:" with an empty password part.
            // With neither set, no Authorization header is added here, and any Authorization from
            // the default headers is left as it was.
            if (!string.IsNullOrEmpty(this.Configuration.Username) || !string.IsNullOrEmpty(this.Configuration.Password))
            {
                // The indexer assigns rather than adds, so this replaces an Authorization value
                // copied from the default headers instead of throwing on a duplicate key. Example:
                // username "a" and password "b" encode "a:b", giving the header "Basic YTpi".
                localVarHeaderParams["Authorization"] = "Basic " + ApiClient.Base64Encode(this.Configuration.Username + ":" + this.Configuration.Password);
            }

            // The path, query pairs, headers and content type are handed to the shared ApiClient
            // as collected above. This method adds no path, form or file parameters and no body,
            // so those collections stay empty for this GET.
            IRestResponse localVarResponse = (IRestResponse) await this.Configuration.ApiClient.CallApiAsync(localVarPath,
                Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);

            // The status code is taken before the exception factory runs, so the returned
            // ApiResponse carries the HTTP status even for responses that the factory lets
            // through.
            int localVarStatusCode = (int) localVarResponse.StatusCode;

            // When no exception factory is configured, every response, including error statuses,
            // falls through to deserialization. When one is configured, a null result from it
            // means the response is accepted.
            if (ExceptionFactory != null)
            {
                // The operation name passed here identifies this call to the exception factory.
                // Renaming the method without updating this string leaves errors reported under
                // the old name.
                Exception exception = ExceptionFactory("ListAEntitlement", localVarResponse);
                if (exception != null) throw exception;
            }

            // Response headers become a dictionary keyed by name. ToDictionary throws if the
            // response has two headers with the same name. Each value is flattened with ToString.
            return new ApiResponse<Entitlements>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (Entitlements) this.Configuration.ApiClient.Deserialize(localVarResponse, typeof(Entitlements)));
        }

#if EMS5_REPEATED_MEMBERS // repeats the member of the same name in EntitlementApi.SplitOrTransferAnEntitlementWithHttpInfo.cs; one copy is built
        /// <summary>
        /// Split or Transfer an entitlement.  POST /split-transfers/{entitlementId}
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="entitlementId">Id of the entitlement to be split or transfer.</param>
        /// <param name="body">Split or transfer entitlement details.</param>
        /// <param name="comments">Comments regarding performing split or transfer operation on selected entitlement. (optional)</param>
        /// <param name="executedBy">Name of user performing split or transfer operation on selected entitlement. (optional)</param>
        /// <returns>Entitlement</returns>
        public async Task<Entitlement> SplitOrTransferAnEntitlementAsync(string entitlementId, SplitTransfer body, string comments = null, string executedBy = null)
        {
            // This forwards to the WithHttpInfo overload and returns only the deserialized
            // entitlement, dropping the status code and headers. Errors surface through that
            // overload.
            ApiResponse<Entitlement> localVarResponse = await SplitOrTransferAnEntitlementAsyncWithHttpInfo(entitlementId, body, comments, executedBy);
            return localVarResponse.Data;
        }
#endif

    }
}
