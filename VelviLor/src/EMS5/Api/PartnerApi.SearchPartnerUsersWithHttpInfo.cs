using System;
using System.Collections.Generic;
using System.Linq;
using RestSharp;
using VelviLor.EMS5.Client;
using System.Threading.Tasks;
using VelviLor.EMS5.Model;

namespace VelviLor.EMS5.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public partial class PartnerApi : IPartnerApi, VelviLor.EMS5.Client.IApiAccessor
    {
        /// <summary>
        /// Search the partner-users. 
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="partnerId">Partner</param>
        /// <param name="embed">If set, the response will contain only the requested information showing a flat list.</param>
        /// <param name="creationDateFrom">Creation Date From </param>
        /// <param name="creationDateTo">Creation Date To </param>
        /// <returns>VelviLor.EMS5.Model.PartnerUsers</returns>
        public VelviLor.EMS5.Client.ApiResponse<VelviLor.EMS5.Model.PartnerUsers> SearchPartnerUsersWithHttpInfo(string partnerId, string embed = null, string creationDateFrom = null, string creationDateTo = null, string raw = null)
        {
            // verify the required parameter 'partnerId' is set
            if (partnerId == null)
                throw new VelviLor.EMS5.Client.ApiException(400, "Missing required parameter 'partnerId' when calling PartnerApi->SearchPartnerUsers");

            // The {partnerId} placeholder is filled from pathParams by the API client, so the key
            // added below must match it exactly.
            var path_ = "/xls/v2/partners/{partnerId}/users";

            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>(); 
            // The header dictionary is seeded from the configuration's defaults, so every default
            // header is sent with this request and per-request headers are added on top of them.
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            // GET requests carry no body; postBody, formParams and fileParams stay empty and are
            // passed only to satisfy the CallApi signature.
            Object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
                "application/json",
                "application/json-lightbuf",
                "text/csv"
            };
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
                "application/json",
                "application/json-lightbuf"
            };
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            // Add, not the indexer, is used here, so DefaultHeader must not already hold an
            // "Accept" entry or this line throws ArgumentException.
            if (httpHeaderAccept != null)
                headerParams.Add("Accept", httpHeaderAccept);

            // partnerId is known to be non-null at this point because of the check above, so this
            // condition always holds and the value always fills the {partnerId} segment of the
            // path.
            if (partnerId != null) pathParams.Add("partnerId", Configuration.ApiClient.ParameterToString(partnerId)); // path parameter
            // Optional query parameters are added only when non-null, and in this fixed order. An
            // empty string is not null, so it is still sent as an empty value.
            if (embed != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "embed", embed)); // query parameter
            if (creationDateFrom != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "creationDateFrom", creationDateFrom)); // query parameter
            if (creationDateTo != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "creationDateTo", creationDateTo)); // query parameter
            if (raw != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "raw", raw)); // query parameter

            // Basic credentials go out when at least one of username or password is non-empty, so
            // a username with an empty password still yields a header encoding "name:". With both
            // empty, no Authorization header is added and any header of that name from
            // DefaultHeader is kept.
            if (!String.IsNullOrEmpty(Configuration.Username) || !String.IsNullOrEmpty(Configuration.Password))
            {
                // The indexer assignment replaces an Authorization entry copied from DefaultHeader
                // rather than throwing on a duplicate key, as Add would.
                headerParams["Authorization"] = "Basic " + VelviLor.EMS5.Client.ApiClient.Base64Encode(Configuration.Username + ":" + Configuration.Password);
            }

            // make the HTTP request
            IRestResponse response = (IRestResponse) Configuration.ApiClient.CallApi(path_, 
                Method.GET, queryParams, postBody, headerParams, formParams, fileParams,
                pathParams, httpContentType);

            // The status code is captured before the ExceptionFactory check so that it is reported
            // even when the factory returns null for an error response.
            int statusCode = (int) response.StatusCode;

            // Without an ExceptionFactory, an error response is not thrown and is passed straight
            // to deserialization. When the factory returns null, the response is treated as
            // success.
            if (ExceptionFactory != null)
            {
                // The operation name passed here lets the factory tell apart which endpoint
                // produced the response.
                Exception exception = ExceptionFactory("SearchPartnerUsers", response);
                if (exception != null) throw exception;
            }

            // ToDictionary throws if the response carries two headers with the same name, for
            // example repeated Set-Cookie headers.
            return new VelviLor.EMS5.Client.ApiResponse<VelviLor.EMS5.Model.PartnerUsers>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (VelviLor.EMS5.Model.PartnerUsers) Configuration.ApiClient.Deserialize(response, typeof(VelviLor.EMS5.Model.PartnerUsers)));
            
        }

        /// <summary>
        /// Search the partner-users. 
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="partnerId">Partner</param>
        /// <param name="embed">If set, the response will contain only the requested information showing a flat list.</param>
        /// <param name="creationDateFrom">Creation Date From </param>
        /// <param name="creationDateTo">Creation Date To </param>
        /// <returns>Task of VelviLor.EMS5.Model.PartnerUsers</returns>
        public async System.Threading.Tasks.Task<VelviLor.EMS5.Model.PartnerUsers> SearchPartnerUsersAsync(string partnerId, string embed = null, string creationDateFrom = null, string creationDateTo = null, string raw = null)
        {
            // Only Data is returned; the status code and headers are discarded, so callers that
            // need them should call SearchPartnerUsersAsyncWithHttpInfo.
            VelviLor.EMS5.Client.ApiResponse<VelviLor.EMS5.Model.PartnerUsers> localVarResponse = await SearchPartnerUsersAsyncWithHttpInfo(partnerId, embed, creationDateFrom, creationDateTo, raw);
            return localVarResponse.Data;

        }

        /// <summary>
        /// Search the partner-users. 
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="partnerId">Partner</param>
        /// <param name="embed">If set, the response will contain only the requested information showing a flat list.</param>
        /// <param name="creationDateFrom">Creation Date From </param>
        /// <param name="creationDateTo">Creation Date To </param>
        /// <returns>Task of ApiResponse (VelviLor.EMS5.Model.PartnerUsers)</returns>
        public async System.Threading.Tasks.Task<VelviLor.EMS5.Client.ApiResponse<VelviLor.EMS5.Model.PartnerUsers>> SearchPartnerUsersAsyncWithHttpInfo(string partnerId, string embed = null, string creationDateFrom = null, string creationDateTo = null, string raw = null)
        {
            // verify the required parameter 'partnerId' is set
            if (partnerId == null)
                throw new VelviLor.EMS5.Client.ApiException(400, "Missing required parameter 'partnerId' when calling PartnerApi->SearchPartnerUsers");

            var path_ = "/xls/v2/partners/{partnerId}/users";
            // The path holds no "{format}" token, so this Replace leaves it unchanged; the
            // synchronous variant omits the call and builds the same path.
            path_ = path_.Replace("{format}", "json");

            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>(); 
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            // No body for a GET; the empty form and file collections exist only for the
            // CallApiAsync signature.
            Object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
                "application/json"
            };
            // This variant offers only "application/json" as a content type, while the synchronous
            // one also lists "application/json-lightbuf" and "text/csv". The choice made by
            // SelectHeaderContentType can therefore differ between the two for the same call.
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
                "application/json",
                "application/json-lightbuf"
            };
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            // Add throws if DefaultHeader already contains "Accept"; the Authorization header
            // below uses the indexer and does not have this restriction.
            if (httpHeaderAccept != null)
                headerParams.Add("Accept", httpHeaderAccept);

            // authSettings is built but not passed to CallApiAsync; credentials reach the request
            // only through the explicit Authorization header below.
            String[] authSettings = new String[] { "BasicAuth" };

            // No null guard is needed here because partnerId was checked at the top of the method
            // and a null value has already thrown.
            pathParams.Add("partnerId", Configuration.ApiClient.ParameterToString(partnerId)); // path parameter
            if (embed != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "embed", embed)); // query parameter
            if (creationDateFrom != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "creationDateFrom", creationDateFrom)); // query parameter
            if (creationDateTo != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "creationDateTo", creationDateTo)); // query parameter
            if (raw != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "raw", raw)); // query parameter

            // Like the synchronous methods, this sends credentials when either the username or
            // the password is non-empty. A caller with only a username set therefore gets an
            // Authorization header from both SearchPartnerUsersWithHttpInfo and this method.
            if (!String.IsNullOrEmpty(Configuration.Username) || !String.IsNullOrEmpty(Configuration.Password))
            {
                headerParams["Authorization"] = "Basic " + VelviLor.EMS5.Client.ApiClient.Base64Encode(Configuration.Username + ":" + Configuration.Password);
            }

            // make the HTTP request
           IRestResponse response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path_, 
                Method.GET, queryParams, postBody, headerParams, formParams, fileParams,
                pathParams, httpContentType);

            int statusCode = (int) response.StatusCode;

            // Same rule as the synchronous path: only a non-null exception from the factory stops
            // the method.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("SearchPartnerUsers", response);
                if (exception != null) throw exception;
            }

            // Repeated header names in the response make ToDictionary throw ArgumentException.
            return new VelviLor.EMS5.Client.ApiResponse<VelviLor.EMS5.Model.PartnerUsers>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (VelviLor.EMS5.Model.PartnerUsers) Configuration.ApiClient.Deserialize(response, typeof(VelviLor.EMS5.Model.PartnerUsers)));
            
        }

        /// <summary>
        /// Returns a list of Partners. 
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Unique System Id for Partner</param>
        /// <param name="state">State of Partner</param>
        /// <param name="name">Name of Partner</param>
        /// <param name="refId1">First Reference ID.</param>
        /// <param name="refId2">Second Reference ID (varies by customer use case)</param>
        /// <param name="identifier">Overloaded based on type of partner.  For example, on an OEM it is the OEM Indentifier</param>
        /// <param name="externalId">Used by External Partners to link to internal Sentinel records (such as mapping to a Business Partner ID</param>
        /// <param name="pageStartIndex">Page Start Index</param>
        /// <param name="pageSize">Page Size</param>
        /// <param name="searchPattern">Search Pattern</param>
        /// <param name="sortByAsc">Sort by (asc) field name&lt;br&gt;&lt;br&gt;Restricted to fields 'id', 'state', 'name', 'identifier', 'refId1', 'refId2', 'externalId'&lt;br&gt;&lt;br&gt;Can used combination with &#39;sortByDesc&#39;</param>
        /// <param name="sortByDesc">Sort by (desc) field name&lt;br&gt;&lt;br&gt;Restricted to fields &#39;id&#39;, &#39;state&#39;, &#39;name&#39;, &#39;identifier&#39;, &#39;refId1&#39;, &#39;refId2&#39;, &#39;externalId&#39;&lt;br&gt;&lt;br&gt;Can used combination with &#39;sortByAsc&#39;</param>
        /// <param name="creationDateFrom">Creation Date From </param>
        /// <param name="creationDateTo">Creation Date To </param>
        /// <param name="embed">If set, the response will contain only the requested information showing a flat list.</param>
        /// <returns>VelviLor.EMS5.Model.Partners</returns>
        public VelviLor.EMS5.Model.Partners SearchPartners(string id = null, string state = null, string name = null, string refId1 = null, string refId2 = null, string identifier = null, string externalId = null, uint? pageStartIndex = null, uint? pageSize = null, string searchPattern = null, string sortByAsc = null, string sortByDesc = null, string creationDateFrom = null, string creationDateTo = null, string raw = null, string embed = null)
        {
            // Only the deserialized body is returned. Errors still surface only through
            // ExceptionFactory, as in SearchPartnersWithHttpInfo.
            ApiResponse<VelviLor.EMS5.Model.Partners> localVarResponse = SearchPartnersWithHttpInfo(id, state, name, refId1, refId2, identifier, externalId, pageStartIndex, pageSize, searchPattern, sortByAsc, sortByDesc, creationDateFrom, creationDateTo, raw, embed);
            return localVarResponse.Data;
        }

        /// <summary>
        /// Returns a list of Partners. 
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Unique System Id for Partner</param>
        /// <param name="state">State of Partner</param>
        /// <param name="name">Name of Partner</param>
        /// <param name="refId1">First Reference ID.</param>
        /// <param name="refId2">Second Reference ID (varies by customer use case)</param>
        /// <param name="identifier">Overloaded based on type of partner.  For example, on an OEM it is the OEM Indentifier</param>
        /// <param name="externalId">Used by External Partners to link to internal Sentinel records (such as mapping to a Business Partner ID</param>
        /// <param name="pageStartIndex">Page Start Index</param>
        /// <param name="pageSize">Page Size</param>
        /// <param name="searchPattern">Search Pattern</param>
        /// <param name="sortByAsc">Sort by (asc) field name&lt;br&gt;&lt;br&gt;Restricted to fields 'id', 'state', 'name', 'identifier', 'refId1', 'refId2', 'externalId'&lt;br&gt;&lt;br&gt;Can used combination with &#39;sortByDesc&#39;</param>
        /// <param name="sortByDesc">Sort by (desc) field name&lt;br&gt;&lt;br&gt;Restricted to fields &#39;id&#39;, &#39;state&#39;, &#39;name&#39;, &#39;identifier&#39;, &#39;refId1&#39;, &#39;refId2&#39;, &#39;externalId&#39;&lt;br&gt;&lt;br&gt;Can used combination with &#39;sortByAsc&#39;</param>
        /// <param name="creationDateFrom">Creation Date From </param>
        /// <param name="creationDateTo">Creation Date To </param>
        /// <param name="embed">If set, the response will contain only the requested information showing a flat list.</param>
        /// <returns>ApiResponse of VelviLor.EMS5.Model.Partners</returns>
        public VelviLor.EMS5.Client.ApiResponse<VelviLor.EMS5.Model.Partners> SearchPartnersWithHttpInfo(string id = null, string state = null, string name = null, string refId1 = null, string refId2 = null, string identifier = null, string externalId = null, uint? pageStartIndex = null, uint? pageSize = null, string searchPattern = null, string sortByAsc = null, string sortByDesc = null, string creationDateFrom = null, string creationDateTo = null, string raw = null, string embed = null)
        {

            // Partner listing takes no path parameters, so pathParams stays empty and no
            // required-argument check is needed.
            var path_ = "/xls/v2/partners";

            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>(); 
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
                "application/json",
                "application/json-lightbuf",
                "text/csv"
            };
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
                "application/json",
                "application/json-lightbuf"
            };
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            // Throws ArgumentException if DefaultHeader already carries an "Accept" key.
            if (httpHeaderAccept != null)
                headerParams.Add("Accept", httpHeaderAccept);

            // Every filter is optional; with all of them null the request goes to /xls/v2/partners
            // with no query string.
            if (id != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "id", id)); // query parameter
            if (state != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "state", state)); // query parameter
            if (name != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "name", name)); // query parameter
            if (refId1 != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "refId1", refId1)); // query parameter
            if (refId2 != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "refId2", refId2)); // query parameter
            if (identifier != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "identifier", identifier)); // query parameter
            if (externalId != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "externalId", externalId)); // query parameter
            // pageStartIndex and pageSize are uint?, so negative values cannot be passed; null
            // leaves paging to the server's defaults.
            if (pageStartIndex != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "pageStartIndex", pageStartIndex)); // query parameter
            if (pageSize != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "pageSize", pageSize)); // query parameter
            if (searchPattern != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "searchPattern", searchPattern)); // query parameter
            // sortByAsc and sortByDesc are independent and may both be sent in the same request.
            if (sortByAsc != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "sortByAsc", sortByAsc)); // query parameter
            if (sortByDesc != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "sortByDesc", sortByDesc)); // query parameter
            if (creationDateFrom != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "creationDateFrom", creationDateFrom)); // query parameter
            if (creationDateTo != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "creationDateTo", creationDateTo)); // query parameter
            if (raw != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "raw", raw)); // query parameter
            if (embed != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "embed", embed)); // query parameter

            // Same either-or rule as SearchPartnerUsersWithHttpInfo: one non-empty credential is
            // enough to send the header.
            if (!String.IsNullOrEmpty(Configuration.Username) || !String.IsNullOrEmpty(Configuration.Password))
            {
                // Indexer assignment, so a default Authorization header is overwritten instead of
                // causing a duplicate-key exception.
                headerParams["Authorization"] = "Basic " + VelviLor.EMS5.Client.ApiClient.Base64Encode(Configuration.Username + ":" + Configuration.Password);
            }

            // make the HTTP request
            IRestResponse response = (IRestResponse) Configuration.ApiClient.CallApi(path_, 
                Method.GET, queryParams, postBody, headerParams, formParams, fileParams,
                pathParams, httpContentType);

            int statusCode = (int) response.StatusCode;

            // A null factory or a null return means the response is deserialized regardless of its
            // status code.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("SearchPartners", response);
                if (exception != null) throw exception;
            }

            // A response with duplicate header names throws here, in ToDictionary.
            return new VelviLor.EMS5.Client.ApiResponse<VelviLor.EMS5.Model.Partners>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (VelviLor.EMS5.Model.Partners) Configuration.ApiClient.Deserialize(response, typeof(VelviLor.EMS5.Model.Partners)));
            
        }

        /// <summary>
        /// Returns a list of Partners. 
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Unique System Id for Partner</param>
        /// <param name="state">State of Partner</param>
        /// <param name="name">Name of Partner</param>
        /// <param name="refId1">First Reference ID.</param>
        /// <param name="refId2">Second Reference ID (varies by customer use case)</param>
        /// <param name="identifier">Overloaded based on type of partner.  For example, on an OEM it is the OEM Indentifier</param>
        /// <param name="externalId">Used by External Partners to link to internal Sentinel records (such as mapping to a Business Partner ID</param>
        /// <param name="pageStartIndex">Page Start Index</param>
        /// <param name="pageSize">Page Size</param>
        /// <param name="searchPattern">Search Pattern</param>
        /// <param name="sortByAsc">Sort by (asc) field name&lt;br&gt;&lt;br&gt;Restricted to fields 'id', 'state', 'name', 'identifier', 'refId1', 'refId2', 'externalId'&lt;br&gt;&lt;br&gt;Can used combination with &#39;sortByDesc&#39;</param>
        /// <param name="sortByDesc">Sort by (desc) field name&lt;br&gt;&lt;br&gt;Restricted to fields &#39;id&#39;, &#39;state&#39;, &#39;name&#39;, &#39;identifier&#39;, &#39;refId1&#39;, &#39;refId2&#39;, &#39;externalId&#39;&lt;br&gt;&lt;br&gt;Can used combination with &#39;sortByAsc&#39;</param>
        /// <param name="creationDateFrom">Creation Date From </param>
        /// <param name="creationDateTo">Creation Date To </param>
        /// <param name="embed">If set, the response will contain only the requested information showing a flat list.</param>
        /// <returns>Task of VelviLor.EMS5.Model.Partners</returns>
        public async System.Threading.Tasks.Task<VelviLor.EMS5.Model.Partners> SearchPartnersAsync(string id = null, string state = null, string name = null, string refId1 = null, string refId2 = null, string identifier = null, string externalId = null, uint? pageStartIndex = null, uint? pageSize = null, string searchPattern = null, string sortByAsc = null, string sortByDesc = null, string creationDateFrom = null, string creationDateTo = null, string raw = null, string embed = null)
        {
             // Arguments are forwarded positionally, so this argument list must stay in the same
             // order as the parameters of SearchPartnersAsyncWithHttpInfo, including raw before
             // embed.
             VelviLor.EMS5.Client.ApiResponse<VelviLor.EMS5.Model.Partners> localVarResponse = await SearchPartnersAsyncWithHttpInfo(id, state, name, refId1, refId2, identifier, externalId, pageStartIndex, pageSize, searchPattern, sortByAsc, sortByDesc, creationDateFrom, creationDateTo, raw, embed);
             return localVarResponse.Data;

        }

    }
}
