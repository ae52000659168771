/*
 * Wraps the REST endpoints under /ProductSuite: a GET search that takes twenty-three optional
 * filters, in blocking and awaited forms, and a PUT that sets the products associated with one
 * suite. Each request method builds its own header, query, path and form collections, seeding
 * headers from Configuration.DefaultHeader. It picks Content-Type and Accept through
 * Configuration.ApiClient, adds Basic authentication when a username or password is set, then
 * sends the request with CallApi or CallApiAsync. The response is first offered to
 * ExceptionFactory, which may throw, and is then wrapped in an ApiResponse with status code,
 * headers and, for search, the deserialized ProductSuites. The thin wrappers delegate to their
 * WithHttpInfo counterparts and keep only the data or nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Mime;
using RestSharp;
using VelviLor.EMS5.Client;
using VelviLor.EMS5.Model;

namespace VelviLor.EMS5.Api
{
    public partial class ProductSuiteApi : IProductSuiteApi, IApiAccessor
    {
        /// <summary>
        /// Sends a blocking GET to /ProductSuite carrying only the filters that are non-null, and
        /// returns status code, headers and the parsed ProductSuites together. With every argument
        /// left at its default the request goes out with no query string at all. Strings are
        /// forwarded exactly as given, so an empty string is still sent as a filter with an empty
        /// value rather than being treated as absent.
        /// </summary>
        public ApiResponse<ProductSuites> SearchProductSuitesWithHttpInfo(string id = null,
            string namespaceId = null,
            string namespaceName = null,
            string name = null,
            string version = null,
            string state = null,
            string refId1 = null,
            string refId2 = null,
            string productId = null,
            string productName = null,
            string featureId = null,
            string featureName = null,
            string licenseModelId = null,
            string licenseModelName = null,
            uint? pageStartIndex = default(uint?),
            uint? pageSize = default(uint?),
            string searchPattern = null,
            string sortByAsc = null,
            string sortByDesc = null,
            string creationDateFrom = null,
            string creationDateTo = null,
            string raw = null,
            string embed = null)
        {
            // The search path has no placeholders, so pathParams stays empty for this call.
            var path = "/ProductSuite";

            // Copying DefaultHeader into a new dictionary keeps the Accept and Authorization
            // entries added below out of the shared configuration, so one call cannot change the
            // headers of the next.
            var headerParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            // A list of pairs rather than a dictionary, so the same key may appear more than once
            // in the query string.
            var queryParams = new List<KeyValuePair<string, string>>();
            // The path, form and file collections stay empty for a GET but are still passed
            // because CallApi takes all of them.
            var pathParams = new Dictionary<string, string>();
            var formParams = new Dictionary<string, string>();
            var uploadedFile = new Dictionary<string, FileParameter>();
            // Remains null because a GET carries no body.
            object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
                "application/json",
                "application/json-patch+json",
                "application/xml"
            };
            // ApiClient chooses one type from the list above; with no body to describe, the choice
            // is simply passed along to CallApi.
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);


            // Each filter is appended only when it is non-null, in this fixed order, so the order
            // of keys in the query string follows these lines and not the order the caller named
            // the arguments in.
            if (id != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "id", id));
            if (namespaceId != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "namespaceId", namespaceId));
            if (namespaceName != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "namespaceName", namespaceName));
            if (name != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "name", name));
            if (version != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "version", version));
            if (state != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "state", state));
            if (refId1 != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "refId1", refId1));
            if (refId2 != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "refId2", refId2));
            if (productId != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "productId", productId));
            if (productName != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "productName", productName));
            if (featureId != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "featureId", featureId));
            if (featureName != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "featureName", featureName));
            if (licenseModelId != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "licenseModelId", licenseModelId));
            if (licenseModelName != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "licenseModelName", licenseModelName));
            // The nullable unsigned paging values are boxed and formatted by
            // ParameterToKeyValuePairs; null leaves paging to the server, while 0 is a real value
            // and is sent.
            if (pageStartIndex != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "pageStartIndex", pageStartIndex)); // query parameter
            if (pageSize != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "pageSize", pageSize)); // query parameter
            if (searchPattern != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "searchPattern", searchPattern));
            if (sortByAsc != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "sortByAsc", sortByAsc));
            if (sortByDesc != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "sortByDesc", sortByDesc));
            if (creationDateFrom != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "creationDateFrom", creationDateFrom));
            if (creationDateTo != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "creationDateTo", creationDateTo));
            if (raw != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "raw", raw));
            // embed is the last filter; anything added after this point would follow it in the
            // query string.
            if (embed != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "embed", embed));

            // to determine the Accept header
            String[] httpContentTypes2 = new String[] {
                "application/json",
                "application/xml"
            };
            // ApiClient picks the Accept value from the two listed types; the result decides which
            // format the response is parsed from.
            string selectedContentType =
                Configuration.ApiClient.SelectHeaderAccept(httpContentTypes2);
            // Dictionary.Add throws if DefaultHeader already holds an Accept entry, unlike the
            // indexer used for Authorization below.
            if (selectedContentType != null)
                headerParams.Add("Accept", selectedContentType);

            // authentication (basic) required
            if (!String.IsNullOrEmpty(Configuration.Username) || !String.IsNullOrEmpty(Configuration.Password))
            {
                // Either credential being non-empty is enough to send the header, and a null part
                // concatenates as empty text, so Username "a" with Password null encodes "a:". The
                // indexer replaces any Authorization header copied from DefaultHeader.
                headerParams["Authorization"] = "Basic " +
                                                VelviLor.EMS5.Client.ApiClient.Base64Encode(Configuration.Username + ":" + Configuration.Password);
            }
            // make the HTTP request
            IRestResponse response = (IRestResponse) Configuration.ApiClient.CallApi(path,
                Method.GET, queryParams, postBody, headerParams, formParams, uploadedFile, pathParams,
                httpContentType);

            // The status code is captured before the exception check so that the returned
            // ApiResponse reports it unchanged.
            int statusCode = (int) response.StatusCode;


            // ExceptionFactory is the only error check here; when it is null, non-success
            // responses fall through to deserialization like any other.
            if (ExceptionFactory != null)
            {
                // The label passed here is what ExceptionFactory receives to name the failing
                // operation; the async variant passes the same label.
                Exception exception = ExceptionFactory("SearchProductSuites", response);
                if (exception != null) throw exception;
            }

            // Headers become a dictionary keyed by name, and LINQ ToDictionary throws if the
            // response holds two headers with the same name; the body is deserialized into
            // ProductSuites via ApiClient.
            return new ApiResponse<ProductSuites>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (ProductSuites) Configuration.ApiClient.Deserialize(response, typeof(ProductSuites)));
        }

        /// <summary>
        ///  
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"> (optional)</param>
        /// <param name="namespaceId"> (optional)</param>
        /// <param name="namespaceName"> (optional)</param>
        /// <param name="name"> (optional)</param>
        /// <param name="version"> (optional)</param>
        /// <param name="state"> (optional)</param>
        /// <param name="refId1"> (optional)</param>
        /// <param name="refId2"> (optional)</param>
        /// <param name="productId"> (optional)</param>
        /// <param name="productName"> (optional)</param>
        /// <param name="featureId"> (optional)</param>
        /// <param name="featureName"> (optional)</param>
        /// <param name="licenseModelId"> (optional)</param>
        /// <param name="licenseModelName"> (optional)</param>
        /// <param name="pageStartIndex"> (optional, default to 0)</param>
        /// <param name="pageSize"> (optional, default to 1000)</param>
        /// <param name="searchPattern"> (optional)</param>
        /// <param name="sortByAsc"> (optional)</param>
        /// <param name="sortByDesc"> (optional)</param>
        /// <param name="creationDateFrom"> (optional)</param>
        /// <param name="creationDateTo"> (optional)</param>
        /// <param name="raw"> (optional)</param>
        /// <param name="embed"> (optional)</param>
        /// <returns>ProductSuites</returns>
        public async System.Threading.Tasks.Task<ProductSuites> SearchProductSuitesAsync(
            string id = null,
            string namespaceId = null,
            string namespaceName = null,
            string name = null,
            string version = null,
            string state = null,
            string refId1 = null,
            string refId2 = null,
            string productId = null,
            string productName = null,
            string featureId = null,
            string featureName = null,
            string licenseModelId = null,
            string licenseModelName = null,
            uint? pageStartIndex = default(uint?),
            uint? pageSize = default(uint?),
            string searchPattern = null,
            string sortByAsc = null,
            string sortByDesc = null,
            string creationDateFrom = null,
            string creationDateTo = null,
            string raw = null,
            string embed = null)
        {
            // Awaits the full-response variant with the arguments in the same order and hands back
            // only Data, dropping status code and headers.
            ApiResponse<ProductSuites> localVarResponse = await SearchProductSuitesAsyncWithHttpInfo(id, namespaceId, namespaceName, name, version, state, refId1, refId2, productId, productName, featureId, featureName, licenseModelId, licenseModelName, pageStartIndex, pageSize, searchPattern, sortByAsc, sortByDesc, creationDateFrom, creationDateTo, raw, embed);
            return localVarResponse.Data;

        }

        /// <summary>
        ///  
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"> (optional)</param>
        /// <param name="namespaceId"> (optional)</param>
        /// <param name="namespaceName"> (optional)</param>
        /// <param name="name"> (optional)</param>
        /// <param name="version"> (optional)</param>
        /// <param name="state"> (optional)</param>
        /// <param name="refId1"> (optional)</param>
        /// <param name="refId2"> (optional)</param>
        /// <param name="productId"> (optional)</param>
        /// <param name="productName"> (optional)</param>
        /// <param name="featureId"> (optional)</param>
        /// <param name="featureName"> (optional)</param>
        /// <param name="licenseModelId"> (optional)</param>
        /// <param name="licenseModelName"> (optional)</param>
        /// <param name="pageStartIndex"> (optional, default to 0)</param>
        /// <param name="pageSize"> (optional, default to 1000)</param>
        /// <param name="searchPattern"> (optional)</param>
        /// <param name="sortByAsc"> (optional)</param>
        /// <param name="sortByDesc"> (optional)</param>
        /// <param name="creationDateFrom"> (optional)</param>
        /// <param name="creationDateTo"> (optional)</param>
        /// <param name="raw"> (optional)</param>
        /// <param name="embed"> (optional)</param>
        /// <returns>Task of ApiResponse (ProductSuites)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<ProductSuites>> SearchProductSuitesAsyncWithHttpInfo(
            string id = null,
            string namespaceId = null,
            string namespaceName = null,
            string name = null,
            string version = null,
            string state = null,
            string refId1 = null,
            string refId2 = null,
            string productId = null,
            string productName = null,
            string featureId = null,
            string featureName = null,
            string licenseModelId = null,
            string licenseModelName = null,
            uint? pageStartIndex = default(uint?),
            uint? pageSize = default(uint?),
            string searchPattern = null,
            string sortByAsc = null,
            string sortByDesc = null,
            string creationDateFrom = null,
            string creationDateTo = null,
            string raw = null,
            string embed = null)
        {
            // Mirrors the blocking search step for step; only the transport call differs, being
            // awaited through CallApiAsync.
            var path = "/ProductSuite";

            // A fresh copy of the default headers per call matters even more here, since several
            // awaited searches may be in flight at once.
            var headerParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            var queryParams = new List<KeyValuePair<string, string>>();
            var pathParams = new Dictionary<string, string>();
            var formParams = new Dictionary<string, string>();
            var uploadedFile = new Dictionary<string, FileParameter>();
            object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
                "application/json",
                "application/json-patch+json",
                "application/xml"
            };
            // As in the blocking version, no body is sent, so this type only fills the argument to
            // CallApiAsync.
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);


            // Same null-skipping rule and order as the blocking search, so both produce identical
            // query strings for identical arguments.
            if (id != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "id", id));
            if (namespaceId != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "namespaceId", namespaceId));
            if (namespaceName != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "namespaceName", namespaceName));
            if (name != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "name", name));
            if (version != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "version", version));
            if (state != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "state", state));
            if (refId1 != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "refId1", refId1));
            if (refId2 != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "refId2", refId2));
            if (productId != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "productId", productId));
            if (productName != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "productName", productName));
            if (featureId != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "featureId", featureId));
            if (featureName != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "featureName", featureName));
            if (licenseModelId != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "licenseModelId", licenseModelId));
            if (licenseModelName != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "licenseModelName", licenseModelName));
            if (pageStartIndex != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "pageStartIndex", pageStartIndex)); // query parameter
            if (pageSize != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "pageSize", pageSize)); // query parameter
            if (searchPattern != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "searchPattern", searchPattern));
            if (sortByAsc != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "sortByAsc", sortByAsc));
            if (sortByDesc != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "sortByDesc", sortByDesc));
            if (creationDateFrom != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "creationDateFrom", creationDateFrom));
            if (creationDateTo != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "creationDateTo", creationDateTo));
            if (raw != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "raw", raw));
            if (embed != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "embed", embed));

            // to determine the Accept header
            String[] httpContentTypes2 = new String[] {
                "application/json",
                "application/xml"
            };
            string selectedContentType =
                Configuration.ApiClient.SelectHeaderAccept(httpContentTypes2);
            // Add throws if DefaultHeader already holds an Accept entry.
            if (selectedContentType != null)
                headerParams.Add("Accept", selectedContentType);

            // authentication (basic) required
            if (!String.IsNullOrEmpty(Configuration.Username) || !String.IsNullOrEmpty(Configuration.Password))
            {
                // Same Basic credential rule as the blocking search: either value non-empty
                // triggers it and a null part encodes as empty.
                headerParams["Authorization"] = "Basic " +
                                                VelviLor.EMS5.Client.ApiClient.Base64Encode(Configuration.Username + ":" +
                                                             Configuration.Password);
            }
            // make the HTTP request
            IRestResponse response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path,
                Method.GET, queryParams, postBody, headerParams, formParams, uploadedFile, pathParams,
                httpContentType);

            int statusCode = (int) response.StatusCode;


            // Runs only after the awaited call completes, so a thrown exception surfaces from the
            // returned task.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("SearchProductSuites", response);
                if (exception != null) throw exception;
            }

            // Builds the same ApiResponse shape as the blocking search, so callers can switch
            // between them without other changes.
            return new ApiResponse<ProductSuites>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (ProductSuites) Configuration.ApiClient.Deserialize(response, typeof(ProductSuites)));

        }

        /// <summary>
        ///  
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="suiteId"> (required)</param>
        /// <param name="body">  (required)</param>
        /// <returns></returns>
        public void UpdateProductAssociation(string suiteId, ProductSuiteProducts body)
        {
            // The ApiResponse is discarded, so callers learn of failure only through the
            // ApiException for a missing argument or an exception from ExceptionFactory.
            UpdateProductAssociationWithHttpInfo(suiteId, body);
        }

        /// <summary>
        ///  
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="suiteId"> (required)</param>
        /// <param name="body">  (required)</param>
        /// <returns>ApiResponse of Object(void)</returns>
        public ApiResponse<Object> UpdateProductAssociationWithHttpInfo(string suiteId, ProductSuiteProducts body)
        {
            // verify the required parameter 'suiteId' is set
            if (suiteId == null)
                throw new ApiException(400, "Missing required parameter 'suiteId' when calling ProductSuite->UpdateProductAssociation");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling ProductSuite->UpdateProductAssociation");

            // The {suiteId} placeholder is filled from pathParams by ApiClient when the request is
            // sent.
            var path = "/ProductSuite/{suiteId}/product";

            // Fresh collections per call, with default headers copied so the Accept and
            // Authorization entries stay local to this request.
            var headerParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            var queryParams = new List<KeyValuePair<string, string>>();
            var pathParams = new Dictionary<string, string>();
            var formParams = new Dictionary<string, string>();
            var uploadedFile = new Dictionary<string, FileParameter>();
            object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
                "application/json",
                "application/json-patch+json",
                "application/xml"
            };
            // Unlike the search, this PUT carries a body, so the chosen Content-Type describes
            // what Serialize produces below.
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);


            // to determine the Accept header
            String[] httpContentTypes2 = new String[] {
                "application/json",
                "application/xml"
            };
            string selectedContentType =
                Configuration.ApiClient.SelectHeaderAccept(httpContentTypes2);
            // Add throws if DefaultHeader already holds an Accept entry.
            if (selectedContentType != null)
                headerParams.Add("Accept", selectedContentType);
            // suiteId has already passed the null check above, so it is always converted with
            // ParameterToString and registered for the placeholder.
            if (suiteId != null) pathParams.Add("suiteId", Configuration.ApiClient.ParameterToString(suiteId)); // path parameter
            // A model body is serialized by ApiClient; a byte array would instead be sent as raw
            // bytes without serialization.
            if (body != null && body.GetType() != typeof(byte[]))
            {
                postBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                postBody = body; // byte array
            }

            // authentication (basic) required
            if (!String.IsNullOrEmpty(Configuration.Username) || !String.IsNullOrEmpty(Configuration.Password))
            {
                // Same Basic credential rule as the searches: the header appears when either value
                // is non-empty.
                headerParams["Authorization"] = "Basic " +
                                                VelviLor.EMS5.Client.ApiClient.Base64Encode(Configuration.Username + ":" +
                                                             Configuration.Password);
            }
            // make the HTTP request
            IRestResponse response = (IRestResponse) Configuration.ApiClient.CallApi(path,
                Method.PUT, queryParams, postBody, headerParams, formParams, uploadedFile, pathParams,
                httpContentType);

            // Captured before the exception check so the returned response reports it unchanged.
            int statusCode = (int) response.StatusCode;


            // With no ExceptionFactory set, a failed PUT still returns normally with its status
            // code.
            if (ExceptionFactory != null)
            {
                // The label given to ExceptionFactory names this operation.
                Exception exception = ExceptionFactory("UpdateProductAssociation", response);
                if (exception != null) throw exception;
            }

            // Data is always null because this call never reads the response body; only status
            // code and headers reach the caller.
            return new ApiResponse<Object>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                null);
        }

        /// <summary>
        ///  
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="suiteId"> (required)</param>
        /// <param name="body">  (required)</param>
        /// <returns>Task</returns>
        public async System.Threading.Tasks.Task UpdateProductAssociationAsync(string suiteId, ProductSuiteProducts body)
        {

            // Awaits the full-response variant and drops its result, so the task completes with no
            // value and faults only if that call throws.
            await UpdateProductAssociationAsyncWithHttpInfo(suiteId, body);

        }

    }
}
