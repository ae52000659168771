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
    public partial class EntitlementApi : IEntitlementApi, IApiAccessor
    {
        /// <summary>
        /// Search entitlements based on filter &lt;br&gt;Applicable Entitlement Fields for Search &lt;br&gt;externalId &lt;br&gt;id &lt;br&gt;eId &lt;br&gt;productKey &lt;br&gt;refId1 &lt;br&gt;refId2 &lt;br&gt;state &lt;br&gt;creationDateFrom &lt;br&gt;creationDateTo &lt;br&gt;partnerIdentifier &lt;br&gt;partnerName &lt;br&gt;isOwnerAssigned &lt;br&gt;customerIdentifier &lt;br&gt;customerName &lt;br&gt;customerId &lt;br&gt;isTest &lt;br&gt;fingerprintFriendlyName &lt;br&gt;lmAttributeName &lt;br&gt;lmAttributeValue &lt;br&gt;batchJobId &lt;br&gt;contactName &lt;br&gt;contactEmailId &lt;br&gt;featureId &lt;br&gt;featureName &lt;br&gt;featureExternalId &lt;br&gt;productId &lt;br&gt;productName &lt;br&gt;productVersion &lt;br&gt;productDescription &lt;br&gt;productFamilyId &lt;br&gt;productFamilyName &lt;br&gt;productExternalId
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Entitlement Id (optional)</param>
        /// <param name="eId">External Entitlement Id (optional)</param>
        /// <param name="productKey">Product Key (optional)</param>
        /// <param name="externalId">External Reference Id (optional)</param>
        /// <param name="refId1">Reference Id-1 (optional)</param>
        /// <param name="refId2">Reference Id-2 (optional)</param>
        /// <param name="state">Entitlement State (optional)</param>
        /// <param name="creationDateFrom">Creation Date From (optional)</param>
        /// <param name="creationDateTo">Creation Date To (optional)</param>
        /// <param name="fingerprintFriendlyName">Fingerprint Friendly Name (optional)</param>
        /// <param name="contactName">Contact  Name (optional)</param>
        /// <param name="contactEmailId">Contact Email (optional)</param>
        /// <param name="customerId">Customer Id (optional)</param>
        /// <param name="customerName">Customer Name (optional)</param>
        /// <param name="customerIdentifier">customerIdentifier (optional)</param>
        /// <param name="partnerName">Contact Name (optional)</param>
        /// <param name="partnerIdentifier">Partner Identifier (optional)</param>
        /// <param name="featureId">Feature/PC Id (optional)</param>
        /// <param name="featureName">Feature/PC Name (optional)</param>
        /// <param name="featureExternalId">External Refernce Id of Feature/PC (optional)</param>
        /// <param name="productId">Product Id (optional)</param>
        /// <param name="productName">Product Name (optional)</param>
        /// <param name="productVersion">Product Version (optional)</param>
        /// <param name="productDescription">Product Descriiption (optional)</param>
        /// <param name="productFamilyId">Product Family Id (optional)</param>
        /// <param name="productFamilyName">Product Family Name (optional)</param>
        /// <param name="productExternalId">External Reference Id of Product (optional)</param>
        /// <param name="isTest">Test Flag (optional)</param>
        /// <param name="isAvailableQuantity">Flag to Indicates Negative Quantity (optional, default to false)</param>
        /// <param name="isOwnerAssigned">Ownwer Assigned Status (optional, default to false)</param>
        /// <param name="excludeExpired">Excluded Expired (optional)</param>
        /// <param name="lmAttributeName">License Meta Attribute Name (optional)</param>
        /// <param name="lmAttributeValue">Licemse Meta Attribute Value (optional)</param>
        /// <param name="batchJobId">Batch Job Id (optional)</param>
        /// <param name="raw">Flag to Return Raw Response (optional)</param>
        /// <param name="pageStartIndex">Page Start Index (optional, default to 1)</param>
        /// <param name="pageSize">Page Size (optional, default to 25)</param>
        /// <param name="searchPattern">Search Pattern (optional, default to prefix)</param>
        /// <param name="sortByAsc">Sort By Ascending (optional)</param>
        /// <param name="sortByDesc">Sort By Descending (optional)</param>
        /// <param name="embed">Embedded Object(Limited to feature) (optional)</param>
        /// <returns>Entitlements</returns>
        public VelviLor.EMS5.Client.ApiResponse<VelviLor.EMS5.Model.Entitlements> SearchEntitlementsWithHttpInfo(string id = null, string eId = null, string productKey = null, string externalId = null, string refId1 = null, string refId2 = null, string state = null, string creationDateFrom = null, string creationDateTo = null, string fingerprintFriendlyName = null, string contactName = null, string contactEmailId = null, string customerId = null, string customerName = null, string customerIdentifier = null, string partnerName = null, string partnerIdentifier = null, string featureId = null, string featureName = null, string featureExternalId = null, string productId = null, string productName = null, string productVersion = null, string productDescription = null, string productFamilyId = null, string productFamilyName = null, string productExternalId = null, bool? isTest = null, bool? isAvailableQuantity = null, bool? isOwnerAssigned = null, bool? excludeExpired = null, string lmAttributeName = null, string lmAttributeValue = null, string batchJobId = null, string raw = null, uint? pageStartIndex = null, uint? pageSize = null, string searchPattern = null, string sortByAsc = null, string sortByDesc = null, string embed = null)
        {

            // The path has no placeholders, so the path parameter map stays empty and every filter
            // travels in the query string.
            var localVarPath = "/entitlements";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // A copy of DefaultHeader is taken, so headers added for this call do not leak into
            // the shared configuration.
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
                "application/json", 
                "application/xml",
                "application/md003+json",
            };
            // With a GET and no body, the chosen Content-Type has no payload to describe. It is
            // still passed to CallApi.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                "application/json", 
                "application/xml"
            };
            // SelectHeaderAccept may return null, and in that case no Accept header is sent.
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            // Add throws if DefaultHeader already holds an "Accept" key, so a default Accept must
            // not be configured alongside this call.
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add("Accept", localVarHttpHeaderAccept);

            // Every filter is added only when non-null, so an omitted filter is absent from the
            // query string and the server's default applies. An empty string is not null, so it is
            // still sent as an empty value.
            if (id != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "id", id)); // query parameter
            }
            if (eId != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "eId", eId)); // query parameter
            }
            if (productKey != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "productKey", productKey)); // query parameter
            }
            if (externalId != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "externalId", externalId)); // query parameter
            }
            if (refId1 != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "refId1", refId1)); // query parameter
            }
            if (refId2 != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "refId2", refId2)); // query parameter
            }
            if (state != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "state", state)); // query parameter
            }
            if (creationDateFrom != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "creationDateFrom", creationDateFrom)); // query parameter
            }
            if (creationDateTo != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "creationDateTo", creationDateTo)); // query parameter
            }
            if (fingerprintFriendlyName != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "fingerprintFriendlyName", fingerprintFriendlyName)); // query parameter
            }
            if (contactName != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "contactName", contactName)); // query parameter
            }
            if (contactEmailId != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "contactEmailId", contactEmailId)); // query parameter
            }
            if (customerId != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "customerId", customerId)); // query parameter
            }
            if (customerName != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "customerName", customerName)); // query parameter
            }
            if (customerIdentifier != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "customerIdentifier", customerIdentifier)); // query parameter
            }
            if (partnerName != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "partnerName", partnerName)); // query parameter
            }
            if (partnerIdentifier != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "partnerIdentifier", partnerIdentifier)); // query parameter
            }
            if (featureId != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "featureId", featureId)); // query parameter
            }
            if (featureName != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "featureName", featureName)); // query parameter
            }
            if (featureExternalId != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "featureExternalId", featureExternalId)); // query parameter
            }
            if (productId != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "productId", productId)); // query parameter
            }
            if (productName != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "productName", productName)); // query parameter
            }
            if (productVersion != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "productVersion", productVersion)); // query parameter
            }
            if (productDescription != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "productDescription", productDescription)); // query parameter
            }
            if (productFamilyId != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "productFamilyId", productFamilyId)); // query parameter
            }
            if (productFamilyName != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "productFamilyName", productFamilyName)); // query parameter
            }
            if (productExternalId != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "productExternalId", productExternalId)); // query parameter
            }
            // Nullable flags are sent only when they have a value, so false is sent explicitly,
            // while null leaves the server default in place. How true and false are rendered
            // depends on ParameterToKeyValuePairs.
            if (isTest != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "isTest", isTest)); // query parameter
            }
            if (isAvailableQuantity != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "isAvailableQuantity", isAvailableQuantity)); // query parameter
            }
            if (isOwnerAssigned != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "isOwnerAssigned", isOwnerAssigned)); // query parameter
            }
            if (excludeExpired != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "excludeExpired", excludeExpired)); // query parameter
            }
            if (lmAttributeName != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "lmAttributeName", lmAttributeName)); // query parameter
            }
            if (lmAttributeValue != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "lmAttributeValue", lmAttributeValue)); // query parameter
            }
            if (batchJobId != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "batchJobId", batchJobId)); // query parameter
            }
            if (raw != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "raw", raw)); // query parameter
            }
            // A uint cannot be negative, but zero is still passed through unchanged. When null,
            // the server default start index applies.
            if (pageStartIndex != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "pageStartIndex", pageStartIndex)); // query parameter
            }
            // When null, the server's page size is used. No upper bound is enforced on the client
            // side.
            if (pageSize != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "pageSize", pageSize)); // query parameter
            }
            if (searchPattern != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "searchPattern", searchPattern)); // query parameter
            }
            if (sortByAsc != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "sortByAsc", sortByAsc)); // query parameter
            }
            if (sortByDesc != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "sortByDesc", sortByDesc)); // query parameter
            }
            if (embed != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "embed", embed)); // query parameter
            }
            // Credentials are sent when either the username or the password is non-empty, so a
            // username with an empty password still produces a header, built from "user:" with a
            // trailing colon. When both are null or empty, no Authorization header is added and
            // any value copied in from DefaultHeader is left as it is.
            if (!String.IsNullOrEmpty(Configuration.Username) || !String.IsNullOrEmpty(Configuration.Password))
            {
                // The indexer overwrites an Authorization entry copied from DefaultHeader instead
                // of throwing on a duplicate key. For example, username "user" and password "pass"
                // join to "user:pass", which encodes to "Basic dXNlcjpwYXNz". A colon inside the
                // username would make the split on the server side ambiguous.
                localVarHeaderParams["Authorization"] = "Basic " + VelviLor.EMS5.Client.ApiClient.Base64Encode(Configuration.Username + ":" + Configuration.Password);
            }

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);

            // The cast keeps the numeric HTTP status, and a failed transport may leave it at 0
            // rather than a real status.
            int localVarStatusCode = (int) localVarResponse.StatusCode;

            // The status code is not checked here. Whether a non-success response throws is
            // decided entirely by ExceptionFactory, and when it is null the response is
            // deserialized whatever its status.
            if (ExceptionFactory != null)
            {
                // The operation name passed here is what the factory sees, so it must stay
                // "SearchEntitlements" for any name-based handling to match.
                Exception exception = ExceptionFactory("SearchEntitlements", localVarResponse);
                // A null return from the factory means the response is accepted, and execution
                // continues to deserialization.
                if (exception != null) throw exception;
            }

            // ToDictionary throws if two headers share a name, so a response with repeated headers
            // fails here rather than returning. Header values are flattened to strings.
            return new VelviLor.EMS5.Client.ApiResponse<VelviLor.EMS5.Model.Entitlements>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x=>x.Name,x=>x.Value.ToString()),
                (VelviLor.EMS5.Model.Entitlements) Configuration.ApiClient.Deserialize(localVarResponse, typeof(VelviLor.EMS5.Model.Entitlements)));
            
        }

        /// <summary>
        /// Search entitlements based on filter &lt;br&gt;Applicable Entitlement Fields for Search &lt;br&gt;externalId &lt;br&gt;id &lt;br&gt;eId &lt;br&gt;productKey &lt;br&gt;refId1 &lt;br&gt;refId2 &lt;br&gt;state &lt;br&gt;creationDateFrom &lt;br&gt;creationDateTo &lt;br&gt;partnerIdentifier &lt;br&gt;partnerName &lt;br&gt;isOwnerAssigned &lt;br&gt;customerIdentifier &lt;br&gt;customerName &lt;br&gt;customerId &lt;br&gt;isTest &lt;br&gt;fingerprintFriendlyName &lt;br&gt;lmAttributeName &lt;br&gt;lmAttributeValue &lt;br&gt;batchJobId &lt;br&gt;contactName &lt;br&gt;contactEmailId &lt;br&gt;featureId &lt;br&gt;featureName &lt;br&gt;featureExternalId &lt;br&gt;productId &lt;br&gt;productName &lt;br&gt;productVersion &lt;br&gt;productDescription &lt;br&gt;productFamilyId &lt;br&gt;productFamilyName &lt;br&gt;productExternalId
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Entitlement Id (optional)</param>
        /// <param name="eId">External Entitlement Id (optional)</param>
        /// <param name="productKey">Product Key (optional)</param>
        /// <param name="externalId">External Reference Id (optional)</param>
        /// <param name="refId1">Reference Id-1 (optional)</param>
        /// <param name="refId2">Reference Id-2 (optional)</param>
        /// <param name="state">Entitlement State (optional)</param>
        /// <param name="creationDateFrom">Creation Date From (optional)</param>
        /// <param name="creationDateTo">Creation Date To (optional)</param>
        /// <param name="fingerprintFriendlyName">Fingerprint Friendly Name (optional)</param>
        /// <param name="contactName">Contact  Name (optional)</param>
        /// <param name="contactEmailId">Contact Email (optional)</param>
        /// <param name="customerId">Customer Id (optional)</param>
        /// <param name="customerName">Customer Name (optional)</param>
        /// <param name="customerIdentifier">customerIdentifier (optional)</param>
        /// <param name="partnerName">Contact Name (optional)</param>
        /// <param name="partnerIdentifier">Partner Identifier (optional)</param>
        /// <param name="featureId">Feature/PC Id (optional)</param>
        /// <param name="featureName">Feature/PC Name (optional)</param>
        /// <param name="featureExternalId">External Refernce Id of Feature/PC (optional)</param>
        /// <param name="productId">Product Id (optional)</param>
        /// <param name="productName">Product Name (optional)</param>
        /// <param name="productVersion">Product Version (optional)</param>
        /// <param name="productDescription">Product Descriiption (optional)</param>
        /// <param name="productFamilyId">Product Family Id (optional)</param>
        /// <param name="productFamilyName">Product Family Name (optional)</param>
        /// <param name="productExternalId">External Reference Id of Product (optional)</param>
        /// <param name="isTest">Test Flag (optional)</param>
        /// <param name="isAvailableQuantity">Flag to Indicates Negative Quantity (optional, default to false)</param>
        /// <param name="isOwnerAssigned">Ownwer Assigned Status (optional, default to false)</param>
        /// <param name="excludeExpired">Excluded Expired (optional)</param>
        /// <param name="lmAttributeName">License Meta Attribute Name (optional)</param>
        /// <param name="lmAttributeValue">Licemse Meta Attribute Value (optional)</param>
        /// <param name="batchJobId">Batch Job Id (optional)</param>
        /// <param name="raw">Flag to Return Raw Response (optional)</param>
        /// <param name="pageStartIndex">Page Start Index (optional, default to 1)</param>
        /// <param name="pageSize">Page Size (optional, default to 25)</param>
        /// <param name="searchPattern">Search Pattern (optional, default to prefix)</param>
        /// <param name="sortByAsc">Sort By Ascending (optional)</param>
        /// <param name="sortByDesc">Sort By Descending (optional)</param>
        /// <param name="embed">Embedded Object(Limited to feature) (optional)</param>
        /// <returns>Task of Entitlements</returns>
        public async System.Threading.Tasks.Task<VelviLor.EMS5.Model.Entitlements> SearchEntitlementsAsync(string id = null, string eId = null, string productKey = null, string externalId = null, string refId1 = null, string refId2 = null, string state = null, string creationDateFrom = null, string creationDateTo = null, string fingerprintFriendlyName = null, string contactName = null, string contactEmailId = null, string customerId = null, string customerName = null, string customerIdentifier = null, string partnerName = null, string partnerIdentifier = null, string featureId = null, string featureName = null, string featureExternalId = null, string productId = null, string productName = null, string productVersion = null, string productDescription = null, string productFamilyId = null, string productFamilyName = null, string productExternalId = null, bool? isTest = null, bool? isAvailableQuantity = null, bool? isOwnerAssigned = null, bool? excludeExpired = null, string lmAttributeName = null, string lmAttributeValue = null, string batchJobId = null, string raw = null, uint? pageStartIndex = null, uint? pageSize = null, string searchPattern = null, string sortByAsc = null, string sortByDesc = null, string embed = null)
        {
             // All arguments are forwarded positionally, so the parameter order here must stay
             // identical to SearchEntitlementsAsyncWithHttpInfo, or the values will land in the
             // wrong filters.
             ApiResponse<VelviLor.EMS5.Model.Entitlements> localVarResponse = await SearchEntitlementsAsyncWithHttpInfo(id, eId, productKey, externalId, refId1, refId2, state, creationDateFrom, creationDateTo, fingerprintFriendlyName, contactName, contactEmailId, customerId, customerName, customerIdentifier, partnerName, partnerIdentifier, featureId, featureName, featureExternalId, productId, productName, productVersion, productDescription, productFamilyId, productFamilyName, productExternalId, isTest, isAvailableQuantity, isOwnerAssigned, excludeExpired, lmAttributeName, lmAttributeValue, batchJobId, raw, pageStartIndex, pageSize, searchPattern, sortByAsc, sortByDesc, embed);
             // Only the deserialized body is returned, and the status code and headers are
             // discarded. The result may be null if the body could not be deserialized.
             return localVarResponse.Data;

        }

        /// <summary>
        /// Search entitlements based on filter &lt;br&gt;Applicable Entitlement Fields for Search &lt;br&gt;externalId &lt;br&gt;id &lt;br&gt;eId &lt;br&gt;productKey &lt;br&gt;refId1 &lt;br&gt;refId2 &lt;br&gt;state &lt;br&gt;creationDateFrom &lt;br&gt;creationDateTo &lt;br&gt;partnerIdentifier &lt;br&gt;partnerName &lt;br&gt;isOwnerAssigned &lt;br&gt;customerIdentifier &lt;br&gt;customerName &lt;br&gt;customerId &lt;br&gt;isTest &lt;br&gt;fingerprintFriendlyName &lt;br&gt;lmAttributeName &lt;br&gt;lmAttributeValue &lt;br&gt;batchJobId &lt;br&gt;contactName &lt;br&gt;contactEmailId &lt;br&gt;featureId &lt;br&gt;featureName &lt;br&gt;featureExternalId &lt;br&gt;productId &lt;br&gt;productName &lt;br&gt;productVersion &lt;br&gt;productDescription &lt;br&gt;productFamilyId &lt;br&gt;productFamilyName &lt;br&gt;productExternalId
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Entitlement Id (optional)</param>
        /// <param name="eId">External Entitlement Id (optional)</param>
        /// <param name="productKey">Product Key (optional)</param>
        /// <param name="externalId">External Reference Id (optional)</param>
        /// <param name="refId1">Reference Id-1 (optional)</param>
        /// <param name="refId2">Reference Id-2 (optional)</param>
        /// <param name="state">Entitlement State (optional)</param>
        /// <param name="creationDateFrom">Creation Date From (optional)</param>
        /// <param name="creationDateTo">Creation Date To (optional)</param>
        /// <param name="fingerprintFriendlyName">Fingerprint Friendly Name (optional)</param>
        /// <param name="contactName">Contact  Name (optional)</param>
        /// <param name="contactEmailId">Contact Email (optional)</param>
        /// <param name="customerId">Customer Id (optional)</param>
        /// <param name="customerName">Customer Name (optional)</param>
        /// <param name="customerIdentifier">customerIdentifier (optional)</param>
        /// <param name="partnerName">Contact Name (optional)</param>
        /// <param name="partnerIdentifier">Partner Identifier (optional)</param>
        /// <param name="featureId">Feature/PC Id (optional)</param>
        /// <param name="featureName">Feature/PC Name (optional)</param>
        /// <param name="featureExternalId">External Refernce Id of Feature/PC (optional)</param>
        /// <param name="productId">Product Id (optional)</param>
        /// <param name="productName">Product Name (optional)</param>
        /// <param name="productVersion">Product Version (optional)</param>
        /// <param name="productDescription">Product Descriiption (optional)</param>
        /// <param name="productFamilyId">Product Family Id (optional)</param>
        /// <param name="productFamilyName">Product Family Name (optional)</param>
        /// <param name="productExternalId">External Reference Id of Product (optional)</param>
        /// <param name="isTest">Test Flag (optional)</param>
        /// <param name="isAvailableQuantity">Flag to Indicates Negative Quantity (optional, default to false)</param>
        /// <param name="isOwnerAssigned">Ownwer Assigned Status (optional, default to false)</param>
        /// <param name="excludeExpired">Excluded Expired (optional)</param>
        /// <param name="lmAttributeName">License Meta Attribute Name (optional)</param>
        /// <param name="lmAttributeValue">Licemse Meta Attribute Value (optional)</param>
        /// <param name="batchJobId">Batch Job Id (optional)</param>
        /// <param name="raw">Flag to Return Raw Response (optional)</param>
        /// <param name="pageStartIndex">Page Start Index (optional, default to 1)</param>
        /// <param name="pageSize">Page Size (optional, default to 25)</param>
        /// <param name="searchPattern">Search Pattern (optional, default to prefix)</param>
        /// <param name="sortByAsc">Sort By Ascending (optional)</param>
        /// <param name="sortByDesc">Sort By Descending (optional)</param>
        /// <param name="embed">Embedded Object(Limited to feature) (optional)</param>
        /// <returns>Task of ApiResponse (Entitlements)</returns>
        public async System.Threading.Tasks.Task<VelviLor.EMS5.Client.ApiResponse<VelviLor.EMS5.Model.Entitlements>> SearchEntitlementsAsyncWithHttpInfo(string id = null, string eId = null, string productKey = null, string externalId = null, string refId1 = null, string refId2 = null, string state = null, string creationDateFrom = null, string creationDateTo = null, string fingerprintFriendlyName = null, string contactName = null, string contactEmailId = null, string customerId = null, string customerName = null, string customerIdentifier = null, string partnerName = null, string partnerIdentifier = null, string featureId = null, string featureName = null, string featureExternalId = null, string productId = null, string productName = null, string productVersion = null, string productDescription = null, string productFamilyId = null, string productFamilyName = null, string productExternalId = null, bool? isTest = null, bool? isAvailableQuantity = null, bool? isOwnerAssigned = null, bool? excludeExpired = null, string lmAttributeName = null, string lmAttributeValue = null, string batchJobId = null, string raw = null, uint? pageStartIndex = null, uint? pageSize = null, string searchPattern = null, string sortByAsc = null, string sortByDesc = null, string embed = null)
        {

            // Same endpoint as the synchronous search. All filters are sent as query parameters
            // and no path parameters are used.
            var localVarPath = "/entitlements";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // DefaultHeader is copied, so per-call headers such as Accept and Authorization stay
            // local to this request.
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
                "application/json"
            };
            // Only JSON is offered as a Content-Type here. With no body on a GET, the value only
            // reaches CallApi.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                "application/json", 
                "application/xml",
                "application/md003+json",
            };
            // The Accept list here includes the md003 JSON media type in addition to JSON and XML.
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            // Add throws when DefaultHeader already contains "Accept". A configured default Accept
            // header makes this call fail before any request is sent.
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add("Accept", localVarHttpHeaderAccept);

            // A null filter is left out of the query, while an empty string is still sent. The
            // filters are added in this fixed order, which determines their order in the URL.
            if (id != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "id", id)); // query parameter
            }
            if (eId != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "eId", eId)); // query parameter
            }
            if (productKey != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "productKey", productKey)); // query parameter
            }
            if (externalId != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "externalId", externalId)); // query parameter
            }
            if (refId1 != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "refId1", refId1)); // query parameter
            }
            if (refId2 != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "refId2", refId2)); // query parameter
            }
            if (state != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "state", state)); // query parameter
            }
            if (creationDateFrom != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "creationDateFrom", creationDateFrom)); // query parameter
            }
            if (creationDateTo != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "creationDateTo", creationDateTo)); // query parameter
            }
            if (fingerprintFriendlyName != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "fingerprintFriendlyName", fingerprintFriendlyName)); // query parameter
            }
            if (contactName != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "contactName", contactName)); // query parameter
            }
            if (contactEmailId != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "contactEmailId", contactEmailId)); // query parameter
            }
            if (customerId != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "customerId", customerId)); // query parameter
            }
            if (customerName != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "customerName", customerName)); // query parameter
            }
            if (customerIdentifier != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "customerIdentifier", customerIdentifier)); // query parameter
            }
            if (partnerName != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "partnerName", partnerName)); // query parameter
            }
            if (partnerIdentifier != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "partnerIdentifier", partnerIdentifier)); // query parameter
            }
            if (featureId != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "featureId", featureId)); // query parameter
            }
            if (featureName != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "featureName", featureName)); // query parameter
            }
            if (featureExternalId != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "featureExternalId", featureExternalId)); // query parameter
            }
            if (productId != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "productId", productId)); // query parameter
            }
            if (productName != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "productName", productName)); // query parameter
            }
            if (productVersion != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "productVersion", productVersion)); // query parameter
            }
            if (productDescription != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "productDescription", productDescription)); // query parameter
            }
            if (productFamilyId != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "productFamilyId", productFamilyId)); // query parameter
            }
            if (productFamilyName != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "productFamilyName", productFamilyName)); // query parameter
            }
            if (productExternalId != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "productExternalId", productExternalId)); // query parameter
            }
            // A false flag is sent explicitly, while null omits the parameter and defers to the
            // server default.
            if (isTest != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "isTest", isTest)); // query parameter
            }
            if (isAvailableQuantity != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "isAvailableQuantity", isAvailableQuantity)); // query parameter
            }
            if (isOwnerAssigned != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "isOwnerAssigned", isOwnerAssigned)); // query parameter
            }
            if (excludeExpired != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "excludeExpired", excludeExpired)); // query parameter
            }
            if (lmAttributeName != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "lmAttributeName", lmAttributeName)); // query parameter
            }
            if (lmAttributeValue != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "lmAttributeValue", lmAttributeValue)); // query parameter
            }
            if (batchJobId != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "batchJobId", batchJobId)); // query parameter
            }
            if (raw != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "raw", raw)); // query parameter
            }
            // Zero passes through as sent. Null omits the parameter so the server applies its own
            // start index.
            if (pageStartIndex != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "pageStartIndex", pageStartIndex)); // query parameter
            }
            // No limit is applied here, so any uint page size goes to the server unchanged.
            if (pageSize != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "pageSize", pageSize)); // query parameter
            }
            if (searchPattern != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "searchPattern", searchPattern)); // query parameter
            }
            if (sortByAsc != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "sortByAsc", sortByAsc)); // query parameter
            }
            if (sortByDesc != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "sortByDesc", sortByDesc)); // query parameter
            }
            if (embed != null) {
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "embed", embed)); // query parameter
            }
             
            // authentication (basicAuth) required
            // http basic authentication required
            if (!String.IsNullOrEmpty(this.Configuration.Username) || !String.IsNullOrEmpty(this.Configuration.Password))
            {
                // The header is set here when either the username or the password is non-empty. A
                // username with an empty password therefore still sends credentials from this method.
                // The indexer replaces any Authorization value taken from DefaultHeader.
                localVarHeaderParams["Authorization"] = "Basic " + ApiClient.Base64Encode(this.Configuration.Username + ":" + this.Configuration.Password);
            }

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);

            // The status is kept as a plain int for the response wrapper. It may be 0 when no HTTP
            // response was received.
            int localVarStatusCode = (int) localVarResponse.StatusCode;

            // As in the synchronous path, only ExceptionFactory turns an error status into an
            // exception. Without a factory, the response goes straight to deserialization.
            if (ExceptionFactory != null)
            {
                // The same operation name as the synchronous method is passed, so the factory
                // cannot tell the two call styles apart.
                Exception exception = ExceptionFactory("SearchEntitlements", localVarResponse);
                if (exception != null) throw exception;
            }

            // ToDictionary throws on duplicate header names, so a response with repeated headers
            // fails at this point. The body is cast to Entitlements, so the deserializer must
            // return that type or null.
            return new VelviLor.EMS5.Client.ApiResponse<VelviLor.EMS5.Model.Entitlements>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x=>x.Name, x=>(x.Value).ToString()),
                (VelviLor.EMS5.Model.Entitlements) Configuration.ApiClient.Deserialize(localVarResponse, typeof(VelviLor.EMS5.Model.Entitlements)));
            
        }

        /// <summary>
        /// Split Or Transfer an Entitlement This API allows Splitting or Transfering of an Entitlement to Another Customer or Installed Base.
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="entitlementId"></param>
        /// <param name="body"></param>
        /// <param name="comments">Comments to Record in Audit Trail. (optional)</param>
        /// <param name="executedBy">Comments to Record in Audit Trail. (optional)</param>
        /// <returns>Entitlement</returns>
        public VelviLor.EMS5.Model.Entitlement SplitOrTransferAnEntitlement(string entitlementId, VelviLor.EMS5.Model.SplitTransfer body, string comments = null, string executedBy = null)
        {
             // Errors surface only through the WithHttpInfo call. This wrapper adds no checks of
             // its own on entitlementId or body.
             ApiResponse<VelviLor.EMS5.Model.Entitlement> localVarResponse = SplitOrTransferAnEntitlementWithHttpInfo(entitlementId, body, comments, executedBy);
             // Only the body is returned, so callers needing the status code or headers must call
             // the WithHttpInfo variant.
             return localVarResponse.Data;
        }
    }
}
