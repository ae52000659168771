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
    public partial class EntitlementApi : IEntitlementApi, IApiAccessor
    {

        /// <summary>
        /// Create a new named user 
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="entitlementId">The eId of the entitlement, i.e. E-200000000-0000000.</param>
        /// <param name="body"></param>
        /// <param name="comments">Free form text that can be set by users (optional)</param>
        /// <param name="executedBy">User passing the key (optional)</param>
        /// <returns>ApiResponse of Object(void)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<object>> CreateNameUserAsyncWithHttpInfo (string entitlementId, EntitlementPartners body, string comments, string executedBy)
        {
            // verify the required parameter 'entitlementId' is set
            if (entitlementId == null)
                throw new ApiException(400, "Missing required parameter 'entitlementId' when calling EntitlementApi->CreateNameUser");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling EntitlementApi->CreateNameUser");

            // The entitlement ID travels as a query parameter further down, and this template
            // string is handed to the call unchanged.
            var path = "/entitlements/{entitlementId}";

            var queryParams = new Dictionary<String, String>();
            // This copies the configured default headers, so the Accept and Authorization headers
            // added below stay with this call and never reach the shared configuration. The Accept
            // header is added with Add, so DefaultHeader must not already contain an "Accept" key,
            // or Dictionary.Add throws ArgumentException before any request is sent.
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
                "application/json",
                "application/xml", 
                "application/octet-stream"
            };
            // SelectHeaderContentType picks one Content-Type from this list for the serialized
            // body.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                "application/json",
                "application/xml"
            };
            // The Accept header is set only when a value comes back. A null result leaves the
            // header out of the request.
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                headerParams.Add("Accept", localVarHttpHeaderAccept);

            // Comments and executedBy are sent as post parameters, not in the query string or the
            // serialized body.
            List<KeyValuePair<String, String>> localVarPostParameters = new List<KeyValuePair<String, String>>();
           
			// The null check above guarantees entitlementId is set, so it is added without a
			// further test. The request carries it as the "entitlementId" query parameter.
			queryParams.Add("entitlementId", Configuration.ApiClient.ParameterToString(entitlementId)); // query parameter
            // This is added only when non-null. An empty string is still sent as a present but
            // empty value.
            if (comments != null)
                localVarPostParameters.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "comments", comments)); // form parameter
            // Same rule as comments: null omits the parameter, while an empty string sends it
            // empty.
            if (executedBy != null)
                localVarPostParameters.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "executedBy", executedBy)); // form parameter
            // Body is non-null at this point. A model is serialized to a string, and only a byte
            // array would pass through as raw bytes.
            if (body != null && body.GetType() != typeof(byte[]))
                postBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            else
                postBody = body; // byte array

            // http basic authentication required
            if (!String.IsNullOrEmpty(Configuration.Username) || !String.IsNullOrEmpty(Configuration.Password))
                headerParams["Authorization"] = "Basic " + ApiClient.Base64Encode(Configuration.Username + ":" + Configuration.Password);

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path, 
                Method.PATCH, localVarPostParameters, postBody, headerParams, formParams, fileParams,
                queryParams, localVarHttpContentType);

            // The status enum is cast to its numeric code, e.g. 200 or 204. RestSharp leaves it 0
            // when no HTTP response was received.
            int localVarStatusCode = (int) localVarResponse.StatusCode;

            // With no hook set, every status is returned to the caller without an exception,
            // including 4xx, 5xx and 0. Callers must then inspect StatusCode themselves.
            if (ExceptionFactory != null)
            {
                 // The hook receives the operation name so it can build a message per call. Keep
                 // this string in step with the method name.
                 Exception exception = ExceptionFactory("CreateNameUser", localVarResponse);
                 // A null result from the hook means the response is accepted.
                 if (exception != null) throw exception;
            }

            // The operation returns no model, so Data is always null. Only the status code and
            // response headers carry information.
            return new ApiResponse<object>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                null);
            
        }

        /// <summary>
        /// Partially updates a Named User  
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="pkId">The primary key id of the named user. A unique identifier for every named user created</param>
        /// <param name="body"></param>
        public async System.Threading.Tasks.Task PartiallyUpdateNameUsersAsync (string pkId, NamedUsers body)
        {
             // The ApiResponse is discarded. Failures reach the caller only as exceptions, either
             // from the parameter checks or from ExceptionFactory.
             await PartiallyUpdateNameUsersAsyncWithHttpInfo(pkId, body);

        }

        /// <summary>
        /// Partially updates a Named User 
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="pkId">The primary key id of the named user. A unique identifier for every named user created</param>
        /// <param name="body"></param>
        /// <returns>ApiResponse of Object(void)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<object>> PartiallyUpdateNameUsersAsyncWithHttpInfo (string pkId, NamedUsers body)
        {
            // verify the required parameter 'pkId' is set
            if (pkId == null)
                throw new ApiException(400, "Missing required parameter 'pkId' when calling EntitlementApi->PartiallyUpdateNameUsers");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling EntitlementApi->PartiallyUpdateNameUsers");

            // pkId is sent in the query string, not in the path, so the path has no placeholder.
            var path = "/namedusers";

            var queryParams = new Dictionary<String, String>();
            // This is a per-call copy of the default headers. DefaultHeader must not contain
            // "Accept", because that header is added with Add below.
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
                "application/json",
                "application/xml", 
                "application/octet-stream"
            };
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                "application/json",
                "application/xml"
            };
            // A null selection leaves the Accept header out of the request.
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                headerParams.Add("Accept", localVarHttpHeaderAccept);

            List<KeyValuePair<String, String>> localVarPostParameters = new List<KeyValuePair<String, String>>();
           
            // The guard above has already rejected a null pkId, so this always adds the parameter.
            if (pkId != null) queryParams.Add("pkId", Configuration.ApiClient.ParameterToString(pkId)); // query parameter
            // The NamedUsers body is serialized by the API client. Only a byte array would be sent
            // unserialized.
            if (body != null && body.GetType() != typeof(byte[]))
                postBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            else
                postBody = body; // byte array

            // http basic authentication required
            if (!String.IsNullOrEmpty(Configuration.Username) || !String.IsNullOrEmpty(Configuration.Password))
                headerParams["Authorization"] = "Basic " + ApiClient.Base64Encode(Configuration.Username + ":" + Configuration.Password);

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path, 
                Method.PATCH, localVarPostParameters, postBody, headerParams, formParams, fileParams,
                queryParams, localVarHttpContentType);

            // Numeric HTTP status, 0 when RestSharp got no response.
            int localVarStatusCode = (int) localVarResponse.StatusCode;
            
            // Without a hook, error statuses return normally with a null Data.
            if (ExceptionFactory != null)
            {
                 // The operation name given to the hook must match this method.
                 Exception exception = ExceptionFactory("PartiallyUpdateNameUsers", localVarResponse);
                 if (exception != null) throw exception;
            }
            
            // Data is always null because the call has no response model.
            return new ApiResponse<object>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                null);
            
        }

#if EMS5_REPEATED_MEMBERS // repeats the member of the same name in EntitlementApi.SearchEntitlementsWithHttpInfo.cs; one copy is built
        /// <summary>
        /// Searches the entitlements list to find a matching entitlement. The default search operator is a logical AND. The endpoint uses a wildcard search "contains" operator so, if the search string is not found contained in the attribute string to be searched, that parameter will be ignored. Numeric values and boolean will try for an equals match. When searching for multi-word phrases use \&quot;\&quot; to wrap the phrase  (optional)
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Primary Key of the entitlement.  This is the numeric identifier for the entitlement when it was created in License Server, if over the License Server API. In EMS, this is Entitlement Database ID. (optional)</param>
        /// <param name="eId">Alphanumeric representation of the entitlement. Takes the form of E-123456789-1234567. (optional)</param>
        /// <param name="productKey">18 digit alphanumeric string that is unique for each entitlement with correct checksum in last 2 digits. Passed to an end user to enable products for design software like SolidWorks, Autodesk, etc (optional)</param>
        /// <param name="externalId">Externally(another internal system) generated ID that links the License Server entitlement in order to create a single view of the data. Only applicable to 3rd-party or custom integrations. (optional)</param>
        /// <param name="refId1">3rd Party Reference ID to relate a 3rd party system for cross validation, e.g. SAP sales order. Behaves like refId2, and only should use one or the other, not both. (optional)</param>
        /// <param name="refId2">3rd Party Reference ID to relate a 3rd party system for cross validation, e.g. NetSol Subscription ID. Behaves like refId1, and only should use one or the other, not both (optional)</param>
        /// <param name="state">State of the entitlement.  Possible values are:     SPLIT(SPLIT) - Indicates that entitlement has been split from another entitlement.   ACTIVE(ACTIVE) -Indicates entitlement has been sent or has an active association with a Digital Key.   FULFILLED(FULFILLED) - Indicates entitlement has been fulfilled either by an activation or a download.   FAILED(FAILED) - Indicates that the entitlement has failed to be fulfilled or activated for some reason.  (optional)</param>
        /// <param name="creationDateFrom">Search by the Entitlement Creation Date in UTC after this time, i.e. &gt; -Format: 2015-09-30T16:29:03.0000000Z, or shortened: 2015-09-30T16:29:03  (optional)</param>
        /// <param name="creationDateTo">Search by the Entitlement Creation Date in UTC before this time, i.e. &lt; - Format: 2015-09-30T16:29:03.0000000Z, or shortened: 2015-09-30T16:29:03  (optional)</param>
        /// <param name="fingerprintFriendlyName">The name of the machine or desktop where this activation was performed. This is the human-readable name, and not a unique identifier (optional)</param>
        /// <param name="contactName">Common name of the contact that this entitlement is associated with (optional)</param>
        /// <param name="contactEmailId">Email Address of the contact that this entitlement is associated with (optional)</param>
        /// <param name="customerId">Primary Key of the customer associated with this entitlement. This is the numeric identifier created after the entitlement is mapped to a customer account in License Server. (optional)</param>
        /// <param name="customerName">Name of the customer, or entity being sold to. This is the registered name of the company and can be many different name or variants as far as License Server is concerned (optional)</param>
        /// <param name="customerIdentifier">The identifier linking a customer account to an external 3rd party component. This is searchable as a numeric string. (optional)</param>
        /// <param name="partnerName">Name of the partner, or entity being sold to. This is the registered name of the company and can be many different name or variants as far as License Server is concerned (optional)</param>
        /// <param name="partnerIdentifier">The identifier linking a partner account to an external 3rd party component. This is searchable as a numeric string. (optional)</param>
        /// <param name="featureId">Primary Key of the feature granted in this entitlement. When returned, the feature info is embedded in a \&quot;feature\&quot;: {} block. (optional)</param>
        /// <param name="featureName">Nameof the feature granted in this entitlement. When returned, the feature info is embedded in a \&quot;feature\&quot;: {} block.  (optional)</param>
        /// <param name="featureExternalId">The identifier linking a feature to a 3rd party externally. This is searchable as a numeric string. (optional)</param>
        /// <param name="productId">Primary Key of the product associated with this entitlement. (optional)</param>
        /// <param name="productName">Name of the product granted in this entitlement.  (optional)</param>
        /// <param name="productVersion">Version of the product granted in this entitlement, back to v11.0.0, i.e. - \&quot;11.0.0.0\&quot;  (optional)</param>
        /// <param name="productDescription">Description of the product in this entitlement.  (optional)</param>
        /// <param name="productFamilyId">Primary Key of the family of products associated with this product and entitlement. (optional)</param>
        /// <param name="productFamilyName">Name of the family of products given to this product.  (optional)</param>
        /// <param name="productExternalId">The identifier linking a product to a 3rd party externally. This is searchable as a numeric string. (optional)</param>
        /// <param name="isTest">Test-flagged are entitlements that License Server understands are not production, due to various factors discussed rarely in other documents, e.g. TestHint attributes. (optional)</param>
        /// <param name="isAvailableQuantity">Filter to include or exclude entitlements that are completely allotted / activated. (optional)</param>
        /// <param name="isOwnerAssigned">Filter to include or exclude entitlements that are assigned to the owner holding the API Key. (optional)</param>
        /// <param name="excludeExpired">Filter out any entitlement in an expired state. (optional)</param>
        /// <param name="lmAttributeName">Searchable name of a defined attribute on the entitlement, i.e. a &#39;comment&#39;. Will only work on the basic attributes within License Server - not the &#39;content&#39; or custom attribute types. (optional)</param>
        /// <param name="lmAttributeValue">Attribute value that contains a wildcard-string-contains of the attribute name. (optional)</param>
        /// <param name="batchJobId">Primary Key ID of the Batch-related job.</param>
        /// <param name="raw">To partially fallback to V4.7 response format do not pass the \&quot;raw\&quot; parameter into the request and use C2V properties. (optional)</param>
        /// <param name="pageStartIndex">For use with paginated results that are searched. Use start to indicate the reference index of the starting record. (optional, default to 1)</param>
        /// <param name="pageSize">For use with paginated results that are searched. Use pageSize to indicate the number of records returned per page. (optional, default to 0)</param>
        /// <param name="searchPattern">For use with paginated results that are searched. E.g. wildcard &#39;contains&#39; search. (optional)</param>
        /// <param name="sortByAsc">Name of the property to sort by in asc order. (optional)</param>
        /// <param name="sortByDesc">Name of the property to sort by in desc order. (optional)</param>
        /// <param name="embed">Includes object. (optional)</param>
        /// <returns>Entitlements</returns>
        public async System.Threading.Tasks.Task<Entitlements> SearchEntitlementsAsync (string id, string eId, string productKey, string externalId, string refId1, string refId2, string state, string creationDateFrom, string creationDateTo, string fingerprintFriendlyName, string contactName, string contactEmailId, string customerId, string customerName, string customerIdentifier, string partnerName, string partnerIdentifier, string featureId, string featureName, string featureExternalId, string productId, string productName, string productVersion, string productDescription, string productFamilyId, string productFamilyName, string productExternalId, bool? isTest, bool? isAvailableQuantity, bool? isOwnerAssigned, bool? excludeExpired, string lmAttributeName, string lmAttributeValue, string batchJobId, string raw, uint? pageStartIndex, uint? pageSize, string searchPattern, string sortByAsc, string sortByDesc, string embed)
        {
             // Every filter is passed through positionally. Reordering parameters in either
             // signature silently shifts values between query keys, because most of them share the
             // type string.
             ApiResponse<Entitlements> localVarResponse = await SearchEntitlementsAsyncWithHttpInfo(id, eId, productKey, externalId, refId1, refId2, state, creationDateFrom, creationDateTo, fingerprintFriendlyName, contactName, contactEmailId, customerId, customerName, customerIdentifier, partnerName, partnerIdentifier, featureId, featureName, featureExternalId, productId, productName, productVersion, productDescription, productFamilyId, productFamilyName, productExternalId, isTest, isAvailableQuantity, isOwnerAssigned, excludeExpired, lmAttributeName, lmAttributeValue, batchJobId, raw, pageStartIndex, pageSize, searchPattern, sortByAsc, sortByDesc, embed);
             // Only the deserialized body is returned, and the status code and headers are
             // dropped. Without an ExceptionFactory, an error response still ends up here and
             // yields whatever the deserializer makes of the error body.
             return localVarResponse.Data;
        }
#endif

#if EMS5_REPEATED_MEMBERS // repeats the member of the same name in EntitlementApi.SearchEntitlementsWithHttpInfo.cs; one copy is built
        /// <summary>
        /// Searches entitlements in LS
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Primary Key of the entitlement.  This is the numeric identifier for the entitlement when it was created in License Server, if over the License Server API. In EMS, this is Entitlement Database ID. (optional)</param>
        /// <param name="eId">Alphanumeric representation of the entitlement. Takes the form of E-123456789-1234567. (optional)</param>
        /// <param name="productKey">18 digit alphanumeric string that is unique for each entitlement with correct checksum in last 2 digits. Passed to an end user to enable products for design software like SolidWorks, Autodesk, etc (optional)</param>
        /// <param name="externalId">Externally(another internal system) generated ID that links the License Server entitlement in order to create a single view of the data. Only applicable to 3rd-party or custom integrations. (optional)</param>
        /// <param name="refId1">3rd Party Reference ID to relate a 3rd party system for cross validation, e.g. SAP sales order. Behaves like refId2, and only should use one or the other, not both. (optional)</param>
        /// <param name="refId2">3rd Party Reference ID to relate a 3rd party system for cross validation, e.g. NetSol Subscription ID. Behaves like refId1, and only should use one or the other, not both (optional)</param>
        /// <param name="state">State of the entitlement.  Possible values are:     SPLIT(SPLIT) - Indicates that entitlement has been split from another entitlement.   ACTIVE(ACTIVE) -Indicates entitlement has been sent or has an active association with a Digital Key.   FULFILLED(FULFILLED) - Indicates entitlement has been fulfilled either by an activation or a download.   FAILED(FAILED) - Indicates that the entitlement has failed to be fulfilled or activated for some reason.  (optional)</param>
        /// <param name="creationDateFrom">Search by the Entitlement Creation Date in UTC after this time, i.e. &gt; -Format: 2015-09-30T16:29:03.0000000Z, or shortened: 2015-09-30T16:29:03  (optional)</param>
        /// <param name="creationDateTo">Search by the Entitlement Creation Date in UTC before this time, i.e. &lt; - Format: 2015-09-30T16:29:03.0000000Z, or shortened: 2015-09-30T16:29:03  (optional)</param>
        /// <param name="fingerprintFriendlyName">The name of the machine or desktop where this activation was performed. This is the human-readable name, and not a unique identifier (optional)</param>
        /// <param name="contactName">Common name of the contact that this entitlement is associated with (optional)</param>
        /// <param name="contactEmailId">Email Address of the contact that this entitlement is associated with (optional)</param>
        /// <param name="customerId">Primary Key of the customer associated with this entitlement. This is the numeric identifier created after the entitlement is mapped to a customer account in License Server. (optional)</param>
        /// <param name="customerName">Name of the customer, or entity being sold to. This is the registered name of the company and can be many different name or variants as far as License Server is concerned (optional)</param>
        /// <param name="customerIdentifier">The identifier linking a customer account to an external 3rd party component. This is searchable as a numeric string. (optional)</param>
        /// <param name="partnerName">Name of the partner, or entity being sold to. This is the registered name of the company and can be many different name or variants as far as License Server is concerned (optional)</param>
        /// <param name="partnerIdentifier">The identifier linking a partner account to an external 3rd party component. This is searchable as a numeric string. (optional)</param>
        /// <param name="featureId">Primary Key of the feature granted in this entitlement. When returned, the feature info is embedded in a \&quot;feature\&quot;: {} block. (optional)</param>
        /// <param name="featureName">Nameof the feature granted in this entitlement. When returned, the feature info is embedded in a \&quot;feature\&quot;: {} block.  (optional)</param>
        /// <param name="featureExternalId">The identifier linking a feature to a 3rd party externally. This is searchable as a numeric string. (optional)</param>
        /// <param name="productId">Primary Key of the product associated with this entitlement. (optional)</param>
        /// <param name="productName">Name of the product granted in this entitlement.  (optional)</param>
        /// <param name="productVersion">Version of the product granted in this entitlement, back to v11.0.0, i.e. - \&quot;11.0.0.0\&quot;  (optional)</param>
        /// <param name="productDescription">Description of the product in this entitlement.  (optional)</param>
        /// <param name="productFamilyId">Primary Key of the family of products associated with this product and entitlement. (optional)</param>
        /// <param name="productFamilyName">Name of the family of products given to this product.  (optional)</param>
        /// <param name="productExternalId">The identifier linking a product to a 3rd party externally. This is searchable as a numeric string. (optional)</param>
        /// <param name="isTest">Test-flagged are entitlements that License Server understands are not production, due to various factors discussed rarely in other documents, e.g. TestHint attributes. (optional)</param>
        /// <param name="isAvailableQuantity">Filter to include or exclude entitlements that are completely allotted / activated. (optional)</param>
        /// <param name="isOwnerAssigned">Filter to include or exclude entitlements that are assigned to the owner holding the API Key. (optional)</param>
        /// <param name="excludeExpired">Filter out any entitlement in an expired state. (optional)</param>
        /// <param name="lmAttributeName">Searchable name of a defined attribute on the entitlement, i.e. a &#39;comment&#39;. Will only work on the basic attributes within License Server - not the &#39;content&#39; or custom attribute types. (optional)</param>
        /// <param name="lmAttributeValue">Attribute value that contains a wildcard-string-contains of the attribute name. (optional)</param>
        /// <param name="batchJobId">Primary Key ID of the Batch-related job.</param>
        /// <param name="raw">To partially fallback to V4.7 response format do not pass the \&quot;raw\&quot; parameter into the request and use C2V properties. (optional)</param>
        /// <param name="pageStartIndex">For use with paginated results that are searched. Use start to indicate the reference index of the starting record. (optional, default to 1)</param>
        /// <param name="pageSize">For use with paginated results that are searched. Use pageSize to indicate the number of records returned per page. (optional, default to 0)</param>
        /// <param name="searchPattern">For use with paginated results that are searched. E.g. wildcard &#39;contains&#39; search. (optional)</param>
        /// <param name="sortByAsc">Name of the property to sort by in asc order. (optional)</param>
        /// <param name="sortByDesc">Name of the property to sort by in desc order. (optional)</param>
        /// <param name="embed">Includes object. (optional)</param>
        /// <returns>ApiResponse of Entitlements</returns>
        public async System.Threading.Tasks.Task<ApiResponse<Entitlements>> SearchEntitlementsAsyncWithHttpInfo (string id, string eId, string productKey, string externalId, string refId1, string refId2, string state, string creationDateFrom, string creationDateTo, string fingerprintFriendlyName, string contactName, string contactEmailId, string customerId, string customerName, string customerIdentifier, string partnerName, string partnerIdentifier, string featureId, string featureName, string featureExternalId, string productId, string productName, string productVersion, string productDescription, string productFamilyId, string productFamilyName, string productExternalId, bool? isTest, bool? isAvailableQuantity, bool? isOwnerAssigned, bool? excludeExpired, string lmAttributeName, string lmAttributeValue, string batchJobId, string raw, uint? pageStartIndex, uint? pageSize, string searchPattern, string sortByAsc, string sortByDesc, string embed)
        {

            // The path contains no "{format}" token, so the Replace calls leave it as
            // "/entitlements".
            var path = "/entitlements";
            path = path.Replace("{format}", "json");
            

            var queryParams = new Dictionary<String, String>();
            // The Accept header is added with Add below, so the default headers must not already
            // hold it.
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            // This is a GET, so no body is sent and postBody stays null.
            String postBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
                "application/json"
            };
            // The Content-Type is chosen even though the GET carries no body.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                "application/json",
                "application/xml", 
                "application/octet-stream"
            };
            // The response may be negotiated as XML or octet-stream, but line 370 always hands the
            // content to the deserializer as an Entitlements model.
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            // A null Accept selection omits the header.
            if (localVarHttpHeaderAccept != null)
                headerParams.Add("Accept", localVarHttpHeaderAccept);

            // set "format" to json by default
            // e.g. /pet/{petId}.{format} becomes /pet/{petId}.json
            path = path.Replace("{format}", "json");
            List<KeyValuePair<String, String>> localVarPostParameters = new List<KeyValuePair<String, String>>();
           
            // Each filter is added only when non-null, so null means "no filter". An empty string
            // is still sent as a present filter with an empty value. Per the summary above, the
            // server combines the given filters with AND.
            if (id != null) queryParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // query parameter
            if (eId != null) queryParams.Add("eId", Configuration.ApiClient.ParameterToString(eId)); // query parameter
            if (productKey != null) queryParams.Add("productKey", Configuration.ApiClient.ParameterToString(productKey)); // query parameter
            if (externalId != null) queryParams.Add("externalId", Configuration.ApiClient.ParameterToString(externalId)); // query parameter
            if (refId1 != null) queryParams.Add("refId1", Configuration.ApiClient.ParameterToString(refId1)); // query parameter
            if (refId2 != null) queryParams.Add("refId2", Configuration.ApiClient.ParameterToString(refId2)); // query parameter
            // state is passed as free text. Values such as SPLIT, ACTIVE, FULFILLED or FAILED are
            // not checked here.
            if (state != null) queryParams.Add("state", Configuration.ApiClient.ParameterToString(state)); // query parameter
            // Dates are plain strings sent as given, e.g. "2015-09-30T16:29:03". No parsing or UTC
            // conversion happens on the client.
            if (creationDateFrom != null) queryParams.Add("creationDateFrom", Configuration.ApiClient.ParameterToString(creationDateFrom)); // query parameter
            if (creationDateTo != null) queryParams.Add("creationDateTo", Configuration.ApiClient.ParameterToString(creationDateTo)); // query parameter
            if (fingerprintFriendlyName != null) queryParams.Add("fingerprintFriendlyName", Configuration.ApiClient.ParameterToString(fingerprintFriendlyName)); // query parameter
            if (contactName != null) queryParams.Add("contactName", Configuration.ApiClient.ParameterToString(contactName)); // query parameter
            if (contactEmailId != null) queryParams.Add("contactEmailId", Configuration.ApiClient.ParameterToString(contactEmailId)); // query parameter
            if (customerId != null) queryParams.Add("customerId", Configuration.ApiClient.ParameterToString(customerId)); // query parameter
            if (customerName != null) queryParams.Add("customerName", Configuration.ApiClient.ParameterToString(customerName)); // query parameter
            if (customerIdentifier != null) queryParams.Add("customerIdentifier", Configuration.ApiClient.ParameterToString(customerIdentifier)); // query parameter
            if (partnerName != null) queryParams.Add("partnerName", Configuration.ApiClient.ParameterToString(partnerName)); // query parameter
            if (partnerIdentifier != null) queryParams.Add("partnerIdentifier", Configuration.ApiClient.ParameterToString(partnerIdentifier)); // query parameter
            if (featureId != null) queryParams.Add("featureId", Configuration.ApiClient.ParameterToString(featureId)); // query parameter
            if (featureName != null) queryParams.Add("featureName", Configuration.ApiClient.ParameterToString(featureName)); // query parameter
            if (featureExternalId != null) queryParams.Add("featureExternalId", Configuration.ApiClient.ParameterToString(featureExternalId)); // query parameter
            if (productId != null) queryParams.Add("productId", Configuration.ApiClient.ParameterToString(productId)); // query parameter
            if (productName != null) queryParams.Add("productName", Configuration.ApiClient.ParameterToString(productName)); // query parameter
            if (productVersion != null) queryParams.Add("productVersion", Configuration.ApiClient.ParameterToString(productVersion)); // query parameter
            if (productDescription != null) queryParams.Add("productDescription", Configuration.ApiClient.ParameterToString(productDescription)); // query parameter
            if (productFamilyId != null) queryParams.Add("productFamilyId", Configuration.ApiClient.ParameterToString(productFamilyId)); // query parameter
            if (productFamilyName != null) queryParams.Add("productFamilyName", Configuration.ApiClient.ParameterToString(productFamilyName)); // query parameter
            if (productExternalId != null) queryParams.Add("productExternalId", Configuration.ApiClient.ParameterToString(productExternalId)); // query parameter
            // Nullable flags: null omits the filter, while true or false is formatted by
            // ParameterToString and sent.
            if (isTest != null) queryParams.Add("isTest", Configuration.ApiClient.ParameterToString(isTest)); // query parameter
            if (isAvailableQuantity != null) queryParams.Add("isAvailableQuantity", Configuration.ApiClient.ParameterToString(isAvailableQuantity)); // query parameter
            if (isOwnerAssigned != null) queryParams.Add("isOwnerAssigned", Configuration.ApiClient.ParameterToString(isOwnerAssigned)); // query parameter
            if (excludeExpired != null) queryParams.Add("excludeExpired", Configuration.ApiClient.ParameterToString(excludeExpired)); // query parameter
            if (lmAttributeName != null) queryParams.Add("lmAttributeName", Configuration.ApiClient.ParameterToString(lmAttributeName)); // query parameter
            if (lmAttributeValue != null) queryParams.Add("lmAttributeValue", Configuration.ApiClient.ParameterToString(lmAttributeValue)); // query parameter
            if (batchJobId != null) queryParams.Add("batchJobId", Configuration.ApiClient.ParameterToString(batchJobId)); // query parameter
            // raw is sent only when non-null. The doc comment says leaving it out requests the
            // older response format.
            if (raw != null) queryParams.Add("raw", Configuration.ApiClient.ParameterToString(raw)); // query parameter
            // The uint type rules out negative start indexes. Null omits the key, so the server
            // default applies, which the doc comment gives as 1.
            if (pageStartIndex != null) queryParams.Add("pageStartIndex", Configuration.ApiClient.ParameterToString(pageStartIndex)); // query parameter
            // Null omits pageSize, so the server default applies, which the doc comment gives as
            // 0.
            if (pageSize != null) queryParams.Add("pageSize", Configuration.ApiClient.ParameterToString(pageSize)); // query parameter
            if (searchPattern != null) queryParams.Add("searchPattern", Configuration.ApiClient.ParameterToString(searchPattern)); // query parameter
            // sortByAsc and sortByDesc are independent keys. Both are sent if both are set.
            if (sortByAsc != null) queryParams.Add("sortByAsc", Configuration.ApiClient.ParameterToString(sortByAsc)); // query parameter
            if (sortByDesc != null) queryParams.Add("sortByDesc", Configuration.ApiClient.ParameterToString(sortByDesc)); // query parameter
            if (embed != null) queryParams.Add("embed", Configuration.ApiClient.ParameterToString(embed)); // query parameter

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path, 
                Method.GET, localVarPostParameters, postBody, headerParams, formParams, fileParams,
                queryParams, localVarHttpContentType);

            // Numeric status, 0 if no HTTP response was received.
            int localVarStatusCode = (int) localVarResponse.StatusCode;
            
            // Without a hook, non-success responses are not turned into exceptions, and the
            // deserialization below still runs on their content.
            if (ExceptionFactory != null)
            {
                 // The name passed to the hook must match this operation.
                 Exception exception = ExceptionFactory("SearchEntitlements", localVarResponse);
                 if (exception != null) throw exception;
            }
            
            // The content is deserialized as Entitlements whatever the status, unless the hook
            // threw first.
            return new ApiResponse<Entitlements>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (Entitlements) Configuration.ApiClient.Deserialize(localVarResponse.Content, typeof(Entitlements))); 
            
        }
#endif
    }
}
