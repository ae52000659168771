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
    public partial class FeatureApi : IFeatureApi, IApiAccessor
    {
        /// <summary>
        /// Partially updates the license models of a Feature corresponding to a featureId.
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="featureId">The featureId, a value of any or self</param>
        /// <param name="body">The license models to apply to the feature</param>
        /// <returns>ApiResponse of Object(void)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<Object>> PatchFeatureLicenseModelsAsyncWithHttpInfo (string featureId, FeatureLicenseModels body)
        {
            // verify the required parameter 'featureId' is set
            if (featureId == null)
                throw new ApiException(400, "Missing required parameter 'featureId' when calling FeatureApi->PatchFeatureLicenseModels");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling FeatureApi->PatchFeatureLicenseModels");

            // The placeholder name in braces must equal the pathParams key added below.
            var path = "/features/{featureId}/licenseModels";
            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            // DefaultHeader is copied into a new dictionary so that per-request headers such as
            // Accept and Authorization do not leak into the shared configuration.
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
                "text/plain", "application/json", "application/yaml"
            };
            // The value passed to the call is whichever content type SelectHeaderContentType picks
            // from this list. The list order sets the candidates it chooses among.
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpAccepts = new String[] {
                "text/plain", "application/json"
            };
            String httpAccept = Configuration.ApiClient.SelectHeaderAccept(httpAccepts);
            // This uses Add rather than the indexer. If DefaultHeader already contains an "Accept"
            // key, the call throws ArgumentException.
            if (httpAccept != null)
                headerParams.Add("Accept", httpAccept);

            // The key must match the "{featureId}" placeholder in the path template, or the
            // placeholder is not substituted.
            if (featureId != null) pathParams.Add("featureId", Configuration.ApiClient.ParameterToString(featureId)); // path parameter
            // Byte arrays are sent as they are, and any other model is serialized first. The null
            // checks above guarantee that body is non-null, so the else branch is reached only for
            // byte[] bodies.
            if (body != null && body.GetType() != typeof(byte[]))
            {
                // The serialized form is what goes on the wire for the PATCH. The body model type
                // therefore decides the JSON field names.
                postBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                postBody = body; // byte array
            }

            // authentication (basicAuth) required
            // http basic authentication required
            if (!String.IsNullOrEmpty(Configuration.Username) || !String.IsNullOrEmpty(Configuration.Password))
            {
                // The credentials are joined as "user:password" and Base64-encoded for Basic auth.
                // If only one of the two is set, the other contributes an empty side, so a
                // password of "pw" with no username encodes ":pw". The indexer overwrites any
                // Authorization entry copied from DefaultHeader.
                headerParams["Authorization"] = "Basic " + VelviLor.EMS5.Client.ApiClient.Base64Encode(Configuration.Username + ":" + Configuration.Password);
            }

            // make the HTTP request
            IRestResponse response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path,
                Method.PATCH, queryParams, postBody, headerParams, formParams, fileParams,
                pathParams, httpContentType);

            // The cast yields the numeric HTTP status. A failing status does not throw here by
            // itself; it throws only if ExceptionFactory is set and returns an exception for this
            // response.
            int statusCode = (int) response.StatusCode;

            // With no ExceptionFactory configured, error responses come back as an ordinary
            // ApiResponse. Callers must then inspect StatusCode themselves.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("PatchFeatureLicenseModels", response);
                if (exception != null) throw exception;
            }

            // The result data is always null for this call, and any response body is ignored. Only
            // the status and headers are kept, so callers cannot read a returned resource from
            // this method.
            return new ApiResponse<Object>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                null);
        }

        /// <summary>
        /// Returns features that match the specified query parameters 
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">filters results based on the license ID values</param>
        /// <param name="identifier">filters results based on the license unique identifier </param>
        /// <param name="licenseModelName">filters results based on the licenseModel name</param>
        /// <param name="licenseModelId">filters results based on the licenseModel ID</param>
        /// <param name="namespaceId">filters results based on the licenseModel namespaceId</param>
        /// <param name="namespaceName">filters results based on the licenseModel namespaceName</param>
        /// <param name="name">filters results based on the license name</param>
        /// <param name="version">filters results based on the license version</param>
        /// <param name="externalId">filters results based on the externalId property in the license</param>
        /// <param name="refId1">filters results based on the refId1 property in the license</param>
        /// <param name="refId2">filters results based on the refId2 property in the license</param>
        /// <param name="pageStartIndex">use this parameter to return results from a specific starting index</param>
        /// <param name="pageSize">use this parameter to restrict the number of results returned</param>
        /// <param name="searchPattern">provide terms to search for specific features by any property: name, version, refId1, refId2 e.g id=this+is+search+string</param>
        /// <param name="sortByAsc">sort list of features by specified properties in ascending order(alphabetical, numerical or by time). e.g. name</param>
        /// <param name="sortByDesc">sort list of features by specified properties in descending order(alphabetical, numerical or by time). e.g. version</param>
        /// <param name="creationDateFrom">filters results to those created after this datetime - expressed as unix time epoch in number of milliseconds</param>
        /// <param name="creationDateTo">filters results to those created before this datetime - expressed as unix time epoch in number of milliseconds</param>
        /// <param name="raw">use this param in conjunction with fields and embed. see embed</param>
        /// <param name="embed">select sub-records to included inline. e.g. embed=namespace,licensemodel. use this to avoid additional requests being sent using corresponding url. only works for specific top-level elements.</param>
        /// <returns>Features</returns>
        public async System.Threading.Tasks.Task<Features> SearchFeaturesAsync (string id, uint? identifier, string licenseModelName, string licenseModelId, string namespaceId, string namespaceName, string name, string version, string externalId, string refId1, string refId2, uint? pageStartIndex, uint? pageSize, string searchPattern, string sortByAsc, string sortByDesc, string creationDateFrom, string creationDateTo, string raw, string embed)
        {
             // Only Data is returned, so the status code and headers are lost. Use the
             // WithHttpInfo variant when the status matters, especially when no ExceptionFactory
             // is configured.
             ApiResponse<Features> localVarResponse = await SearchFeaturesAsyncWithHttpInfo(id, identifier, licenseModelName, licenseModelId, namespaceId, namespaceName, name, version, externalId, refId1, refId2, pageStartIndex, pageSize, searchPattern, sortByAsc, sortByDesc, creationDateFrom, creationDateTo, raw, embed);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Returns features that match the specified query parameters 
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">filters results based on the license ID values</param>
        /// <param name="identifier">filters results based on the license unique identifier </param>
        /// <param name="licenseModelName">filters results based on the licenseModel name</param>
        /// <param name="licenseModelId">filters results based on the licenseModel ID</param>
        /// <param name="namespaceId">filters results based on the licenseModel namespaceId</param>
        /// <param name="namespaceName">filters results based on the licenseModel namespaceName</param>
        /// <param name="name">filters results based on the license name</param>
        /// <param name="version">filters results based on the license version</param>
        /// <param name="externalId">filters results based on the externalId property in the license</param>
        /// <param name="refId1">filters results based on the refId1 property in the license</param>
        /// <param name="refId2">filters results based on the refId2 property in the license</param>
        /// <param name="pageStartIndex">use this parameter to return results from a specific starting index</param>
        /// <param name="pageSize">use this parameter to restrict the number of results returned</param>
        /// <param name="searchPattern">provide terms to search for specific features by any property: name, version, refId1, refId2 e.g id=this+is+search+string</param>
        /// <param name="sortByAsc">sort list of features by specified properties in ascending order(alphabetical, numerical or by time). e.g. name</param>
        /// <param name="sortByDesc">sort list of features by specified properties in descending order(alphabetical, numerical or by time). e.g. version</param>
        /// <param name="creationDateFrom">filters results to those created after this datetime - expressed as unix time epoch in number of milliseconds</param>
        /// <param name="creationDateTo">filters results to those created before this datetime - expressed as unix time epoch in number of milliseconds</param>
        /// <param name="raw">use this param in conjunction with fields and embed. see embed</param>
        /// <param name="embed">select sub-records to included inline. e.g. embed=namespace,licensemodel. use this to avoid additional requests being sent using corresponding url. only works for specific top-level elements.</param>
        /// <returns>ApiResponse of Features</returns>
        public async System.Threading.Tasks.Task<ApiResponse<Features>> SearchFeaturesAsyncWithHttpInfo (string id, uint? identifier, string licenseModelName, string licenseModelId, string namespaceId, string namespaceName, string name, string version, string externalId, string refId1, string refId2, uint? pageStartIndex, uint? pageSize, string searchPattern, string sortByAsc, string sortByDesc, string creationDateFrom, string creationDateTo, string raw, string embed)
        {
            // The GET sends no body, so postBody stays null. A content type is still selected and
            // passed to CallApiAsync.
            var path = "/features";
            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            // Each filter is added only when it is non-null, so null means the filter is omitted.
            // An empty string is not null and is sent as an empty-valued parameter. Query
            // parameters are appended in list order.
            if (id != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "id", id)); // query parameter
            if (identifier != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "identifier", identifier)); // query parameter
            if (licenseModelName != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "licenseModelName", licenseModelName)); // query parameter
            if (licenseModelId != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "licenseModelId", licenseModelId)); // query parameter
            if (namespaceId != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "namespaceId", namespaceId)); // query parameter
            if (namespaceName != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "namespaceName", namespaceName)); // query parameter
            if (name != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "name", name)); // query parameter
            if (version != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "version", version)); // query parameter
            if (externalId != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "externalId", externalId)); // query parameter
            if (refId1 != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "refId1", refId1)); // query parameter
            if (refId2 != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "refId2", refId2)); // query parameter
            // pageStartIndex and pageSize are unsigned, so negative paging values cannot be
            // passed. Zero is still sent, because only null is skipped.
            if (pageStartIndex != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "pageStartIndex", pageStartIndex)); // query parameter
            if (pageSize != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "pageSize", pageSize)); // query parameter
            if (searchPattern != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "searchPattern", searchPattern)); // query parameter
            if (sortByAsc != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "sortByAsc", sortByAsc)); // query parameter
            if (sortByDesc != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "sortByDesc", sortByDesc)); // query parameter
            // The creation-date bounds are passed through as strings without validation. Per the
            // parameter docs they hold Unix epoch milliseconds, for example "1000" meaning one
            // second after the epoch.
            if (creationDateFrom != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "creationDateFrom", creationDateFrom)); // query parameter
            if (creationDateTo != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "creationDateTo", creationDateTo)); // query parameter
            if (raw != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "raw", raw)); // query parameter
            if (embed != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "embed", embed)); // query parameter
             // authentication (basicAuth) required
            // http basic authentication required
            if (!String.IsNullOrEmpty(Configuration.Username) || !String.IsNullOrEmpty(Configuration.Password))
            {
                // This builds the same Basic header as in the PATCH call. Here it is set before
                // Accept is added, and the order has no effect on the result because the keys
                // differ.
                headerParams["Authorization"] = "Basic " + VelviLor.EMS5.Client.ApiClient.Base64Encode(Configuration.Username + ":" + Configuration.Password);
            }

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
                "text/plain", "application/json", "application/yaml"
            };
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpAccepts = new String[] {
                "text/plain", "application/json"
            };
            String httpAccept = Configuration.ApiClient.SelectHeaderAccept(httpAccepts);
            // As with the PATCH call, this Add throws if DefaultHeader already has an "Accept"
            // entry.
            if (httpAccept != null)
                headerParams.Add("Accept", httpAccept);

            // make the HTTP request
            IRestResponse response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path,
                Method.GET, queryParams, postBody, headerParams, formParams, fileParams,
                pathParams, httpContentType);

            int statusCode = (int) response.StatusCode;

            // This step is the only point where a failed search becomes an exception. Without a
            // factory, a failed search still reaches the Deserialize call below.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("SearchFeatures", response);
                if (exception != null) throw exception;
            }

            // Deserialization runs on every response that is not turned into an exception,
            // including error statuses. Data may then be null or partial, and callers should check
            // StatusCode before trusting it.
            return new ApiResponse<Features>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (Features) Configuration.ApiClient.Deserialize(response, typeof(Features)));

            
        }
        /// <summary>
        /// Updates a Feature corresponding to a featureId with the body contents. A value any or self can be passed.
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="featureId">The featureId, a value of any or self</param>
        /// <param name="body">The new version of the resource</param>
        /// <param name="returnResource">Returns this resource if set to true. Just reurns a code otherwise (optional, default to false)</param>
        /// <returns>Feature</returns>
        public async System.Threading.Tasks.Task<Feature> UpdateFeatureAsync (string featureId, Feature body, bool? returnResource)
        {
             // returnResource is forwarded unchanged. Per its docs the server returns only a code
             // unless it is true, so Data may be null when it is false or null.
             ApiResponse<Feature> localVarResponse = await UpdateFeatureAsyncWithHttpInfo(featureId, body, returnResource);
             return localVarResponse.Data;

        }
    }
}
