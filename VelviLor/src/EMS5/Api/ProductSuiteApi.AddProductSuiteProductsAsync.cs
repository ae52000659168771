using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using RestSharp;
using VelviLor.EMS5.Client;
using VelviLor.EMS5.Model;

namespace VelviLor.EMS5.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public partial class ProductSuiteApi : IProductSuiteApi, IApiAccessor
    {
        /// <summary>
        /// Add products to product suite
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="suiteId"></param>
        /// <param name="body">ProductSuite products to add</param>
        /// <returns>Task of ApiResponse</returns>
        public async System.Threading.Tasks.Task AddProductSuiteProductsAsync(string suiteId, ProductSuiteProducts body)
        {
             // The response is awaited and discarded. Errors still surface here because the inner
             // method throws whatever ExceptionFactory returns, and the two required-parameter
             // checks throw before any request is sent.
             await AddProductSuiteProductsAsyncWithHttpInfo(suiteId, body);

        }

        /// <summary>
        /// Add products to product suite
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="suiteId"></param>
        /// <param name="body">ProductSuite products to add</param>
        /// <returns>Task of ApiResponse</returns>
        public async System.Threading.Tasks.Task<VelviLor.EMS5.Client.ApiResponse<Object>> AddProductSuiteProductsAsyncWithHttpInfo(string suiteId, ProductSuiteProducts body)
        {
            // verify the required parameter 'suiteId' is set
            if (suiteId == null)
                throw new ApiException(400, "Missing required parameter 'suiteId' when calling ProductSuiteApi->AddProductSuiteProducts");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling ProductSuiteApi->AddProductSuiteProducts");

            // The {suite_id} placeholder is filled from localVarPathParams by the key "suite_id".
            // The placeholder and the key must keep the same spelling.
            var localVarPath = "/product-suites/{suite_id}/products";
            var localVarPathParams = new Dictionary<string, string>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            // Configuration.DefaultHeader is copied into a new dictionary. Adding Accept and
            // Authorization below therefore changes only this request, not the shared
            // configuration.
            var localVarHeaderParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<string, string>();
            var localVarFileParams = new Dictionary<string, FileParameter>();
            Object localVarPostBody = null;
            // The Accept value is chosen by ApiClient from the listed media types, in this order.
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(new[] {
                "application/json",
                "text/javascript"
            });
            // Accept is only added when a value was selected. Add throws on a duplicate key, so
            // DefaultHeader must not already hold an "Accept" entry.
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add("Accept", localVarHttpHeaderAccept);

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
                "application/json",
                "text/javascript",
                "application/x-www-form-urlencoded"
            };
            // The three listed types are passed to ApiClient, which picks the Content-Type sent
            // with the PATCH body.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // path (url segment) parameters
            if (suiteId != null)
                localVarPathParams.Add("suite_id", Configuration.ApiClient.ParameterToString(suiteId)); // path parameter



            // body params
            if (body != null && body.GetType() != typeof(byte[]))
            {
                // A model object is serialized before sending. Only a byte[] would be passed
                // through unchanged, and ProductSuiteProducts never is.
                localVarPostBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                // This branch keeps a raw byte array as the body. With the null check above it,
                // this branch is reached only for byte[], because a null body already threw.
                localVarPostBody = body; // byte array
            }
            // authentication (licenseManagerKey) required


            if (!String.IsNullOrEmpty(this.Configuration.Username) || !String.IsNullOrEmpty(this.Configuration.Password))
			{
				localVarHeaderParams["Authorization"] = "Basic " +
				ApiClient.Base64Encode(this.Configuration.Username + "" + this.Configuration.Password);
			}



            

            // PATCH sends the serialized product list to /product-suites/{suite_id}/products. The
            // cast assumes CallApiAsync yields an IRestResponse.
            IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                Method.PATCH, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);

            // The numeric HTTP status is taken from the response as is, with no success check
            // here. Whether a 4xx or 5xx becomes an exception depends only on ExceptionFactory.
            int localVarStatusCode = (int) localVarResponse.StatusCode;


            // When ExceptionFactory is null, every status, error codes included, is returned to
            // the caller instead of thrown.
            if (ExceptionFactory != null)
            {
                // The operation name passed here lets the handler say which call failed. It must
                // match the method name for messages to stay consistent.
                Exception exception = ExceptionFactory("AddProductSuiteProducts", localVarResponse);
                // A null from the factory means the response is accepted and execution continues.
                if (exception != null) throw exception;
            }

            // Data is always null because this endpoint returns no model; only the status and
            // headers are reported. ToDictionary throws if two headers share a name.
            return new VelviLor.EMS5.Client.ApiResponse<Object>(localVarStatusCode,localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),null);
        }

        /// <summary>
        /// Partially update a product suite.
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="suiteId"></param>
        /// <param name="body">ProductSuite to be updated.</param>
        /// <param name="returnResource">When true, server will return the newly created resource inside the body instead of Location header (optional, default to false)</param>
        /// <returns>Task of ProductSuite</returns>
        public async System.Threading.Tasks.Task<ProductSuite> PartialUpdateProductSuiteAsync(string suiteId, ProductSuite body, bool? returnResource)
        {
             // All validation, sending and error handling happen in the WithHttpInfo variant. This
             // wrapper only unwraps Data.
             VelviLor.EMS5.Client.ApiResponse<ProductSuite> localVarResponse = await PartialUpdateProductSuiteAsyncWithHttpInfo(suiteId, body, returnResource);
             // Data is whatever deserialization produced. It may be null when the server answers
             // without a body, for example when return_resource is false or omitted.
             return localVarResponse.Data;
        }
    
        /// <summary>
        /// Partially update a product suite.
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="suiteId"></param>
        /// <param name="body">ProductSuite to be updated.</param>
        /// <param name="returnResource">When true, server will return the newly created resource inside the body instead of Location header (optional, default to false)</param>
        /// <returns>Task of ApiResponse (ProductSuite)</returns>
        public async System.Threading.Tasks.Task<VelviLor.EMS5.Client.ApiResponse<ProductSuite>> PartialUpdateProductSuiteAsyncWithHttpInfo(string suiteId, ProductSuite body, bool? returnResource)
        {
            // verify the required parameter 'suiteId' is set
            if (suiteId == null)
                throw new ApiException(400, "Missing required parameter 'suiteId' when calling ProductSuiteApi->PartialUpdateProductSuite");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling ProductSuiteApi->PartialUpdateProductSuite");

            // Same path pattern as the products call, but without the /products segment, so the
            // suite resource itself is patched.
            var localVarPath = "/product-suites/{suite_id}";
            var localVarPathParams = new Dictionary<string, string>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            var localVarHeaderParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<string, string>();
            var localVarFileParams = new Dictionary<string, FileParameter>();
            // Stays null until the body section below assigns the serialized ProductSuite.
            Object localVarPostBody = null;
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(new[] {
                "application/json",
                "text/javascript"
            });
            // Same rule as the other calls: Accept is added only when selected, and a duplicate
            // key in DefaultHeader would make Add throw.
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add("Accept", localVarHttpHeaderAccept);

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
                "application/json",
                "text/javascript",
                "application/x-www-form-urlencoded"
            };
            // Content-Type selection uses the same three candidate types as
            // AddProductSuiteProducts.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // path (url segment) parameters
            if (suiteId != null)
                localVarPathParams.Add("suite_id", Configuration.ApiClient.ParameterToString(suiteId)); // path parameter

            // query params
            if (returnResource != null)
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "return_resource", returnResource)); // query parameter


            // body params
            if (body != null && body.GetType() != typeof(byte[]))
            {
                // The whole ProductSuite object is serialized. How unset fields are written
                // depends on the serializer settings in ApiClient.
                localVarPostBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                // As in the other calls, this branch is only reached for byte[] input.
                localVarPostBody = body; // byte array
            }
            // authentication (licenseManagerKey) required


            if (!String.IsNullOrEmpty(this.Configuration.Username) || !String.IsNullOrEmpty(this.Configuration.Password))
			{
				localVarHeaderParams["Authorization"] = "Basic " +
				ApiClient.Base64Encode(this.Configuration.Username + "" + this.Configuration.Password);
			}



            

            // The HTTP method is PATCH, so the server applies a partial update to the suite named
            // by suite_id.
            IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                Method.PATCH, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);

            // The status code is captured before the factory check, so it is reported even when no
            // exception is raised.
            int localVarStatusCode = (int) localVarResponse.StatusCode;


            // Without a factory, a failed update is returned with its status code and possibly a
            // null Data.
            if (ExceptionFactory != null)
            {
                // The name "PartialUpdateProductSuite" identifies this operation to the error
                // handler.
                Exception exception = ExceptionFactory("PartialUpdateProductSuite", localVarResponse);
                if (exception != null) throw exception;
            }

            // The body is deserialized into ProductSuite. If the server returned no body, the
            // result depends on how ApiClient.Deserialize treats empty content.
            return new VelviLor.EMS5.Client.ApiResponse<ProductSuite>(localVarStatusCode,localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),(ProductSuite) Configuration.ApiClient.Deserialize(localVarResponse, typeof(ProductSuite)));
        }

#if EMS5_REPEATED_MEMBERS // repeats the members of the same names in ProductSuiteApi.cs (this one waits on another version's timeout setting); one copy is built
        /// <summary>
        /// Retrieve product suites with specified fields. All parameters except page_start_index and page_size are case sensitive.  Additionally all the following query filter parameters are also supported: include: item1,item2 (include products when id matches item1 or item2) include: item1 (include products when id matches item1) exclude: item1,item2 (exclude products when id matches item1 or item2) exclude: item1 (exclude products when id matches item1) like: pattern1 (include products when id like pattern1) notlike: pattern1 (exclude products when id like pattern1) range: [start, end] (include products with id: start &lt;= id &lt;= end) range: [start (exclude products with id: start &lt;= id &lt;= end) range: start, end] (exclude products with id: start &lt;= id &lt;= end) range: (min, max) (include products with id: min &lt; id &lt; max) min: min_value (include products with id &gt; min_value. E.g. min: 5 - include all products with id greater than 5) max: max_value (include products with id &lt; max_value. E.g. max: 5 - include all products with id lesser than 5)
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID to match. (optional)</param>
        /// <param name="namespaceId">ProductSuite namespace id to match. (optional)</param>
        /// <param name="namespaceName">ProductSuite namespace name to match. (optional)</param>
        /// <param name="name">ProductSuite name to match. (optional)</param>
        /// <param name="version">ProductSuite version to match in the following format: \\d+.\\d+(.\\d+ - \\d+)?. Example: \"2.1 - 3\", \"2.1.1\" (optional)</param>
        /// <param name="state">ProductSuite state to match. (optional)</param>
        /// <param name="refId1">ProductSuite external reference Id1 to match. (optional)</param>
        /// <param name="refId2">ProductSuite external reference Id2 to match. (optional)</param>
        /// <param name="productId">Product Id to match. (optional)</param>
        /// <param name="productName">Product Name to match. (optional)</param>
        /// <param name="featureId">Product feature Id to match. (optional)</param>
        /// <param name="featureName">Product feature Name to match. (optional)</param>
        /// <param name="licenseModelId">License Model Id to match. (optional)</param>
        /// <param name="licenseModelName">License Model Name to match. (optional)</param>
        /// <param name="pageStartIndex">Retrieves only the specified group of product suites using the start index. (optional, default to 0)</param>
        /// <param name="pageSize">Retrieves only the specified amount of product suites. (optional)</param>
        /// <param name="searchPattern">Search by specified search pattern (using like or notlike filters). (optional)</param>
        /// <param name="sortByAsc">Specifies the field to sort products suites in ascending order. (optional)</param>
        /// <param name="sortByDesc">Specifies the field to sort product suites in descending order (optional)</param>
        /// <param name="creationDateFrom"></param>
        /// <param name="creationDateTo"></param>
        /// <param name="raw">Return only the raw product suites which are not connected to any of the related entities. (optional)</param>
        /// <param name="embed">Optional embedded fields in the response (optional)</param>
        /// <returns>Task of ProductSuites</returns>
        public async System.Threading.Tasks.Task<ProductSuites> SearchProductSuitesAsync(string id, string namespaceId, string namespaceName, string name, string version, string state, string refId1, string refId2, string productId, string productName, string featureId, string featureName, string licenseModelId, string licenseModelName, uint? pageStartIndex, uint? pageSize, string searchPattern, string sortByAsc, string sortByDesc, string creationDateFrom, string creationDateTo, string raw, string embed)
        {
             // Parameters are forwarded in the same order as the inner signature. All of them are
             // strings except the two uint? paging values, so swapping positions compiles
             // silently.
             VelviLor.EMS5.Client.ApiResponse<ProductSuites> localVarResponse = await SearchProductSuitesAsyncWithHttpInfo(id, namespaceId, namespaceName, name, version, state, refId1, refId2, productId, productName, featureId, featureName, licenseModelId, licenseModelName, pageStartIndex, pageSize, searchPattern, sortByAsc, sortByDesc, creationDateFrom, creationDateTo, raw, embed);
             // Only the deserialized ProductSuites is returned; status and headers are dropped.
             return localVarResponse.Data;
        }
    
        /// <summary>
        /// Retrieve product suites with specified fields. All parameters except page_start_index and page_size are case sensitive.  Additionally all the following query filter parameters are also supported: include: item1,item2 (include products when id matches item1 or item2) include: item1 (include products when id matches item1) exclude: item1,item2 (exclude products when id matches item1 or item2) exclude: item1 (exclude products when id matches item1) like: pattern1 (include products when id like pattern1) notlike: pattern1 (exclude products when id like pattern1) range: [start, end] (include products with id: start &lt;= id &lt;= end) range: [start (exclude products with id: start &lt;= id &lt;= end) range: start, end] (exclude products with id: start &lt;= id &lt;= end) range: (min, max) (include products with id: min &lt; id &lt; max) min: min_value (include products with id &gt; min_value. E.g. min: 5 - include all products with id greater than 5) max: max_value (include products with id &lt; max_value. E.g. max: 5 - include all products with id lesser than 5)
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID to match. (optional)</param>
        /// <param name="namespaceId">ProductSuite namespace id to match. (optional)</param>
        /// <param name="namespaceName">ProductSuite namespace name to match. (optional)</param>
        /// <param name="name">ProductSuite name to match. (optional)</param>
        /// <param name="version">ProductSuite version to match in the following format: \\d+.\\d+(.\\d+ - \\d+)?. Example: \"2.1 - 3\", \"2.1.1\" (optional)</param>
        /// <param name="state">ProductSuite state to match. (optional)</param>
        /// <param name="refId1">ProductSuite external reference Id1 to match. (optional)</param>
        /// <param name="refId2">ProductSuite external reference Id2 to match. (optional)</param>
        /// <param name="productId">Product Id to match. (optional)</param>
        /// <param name="productName">Product Name to match. (optional)</param>
        /// <param name="featureId">Product feature Id to match. (optional)</param>
        /// <param name="featureName">Product feature Name to match. (optional)</param>
        /// <param name="licenseModelId">License Model Id to match. (optional)</param>
        /// <param name="licenseModelName">License Model Name to match. (optional)</param>
        /// <param name="pageStartIndex">Retrieves only the specified group of product suites using the start index. (optional, default to 0)</param>
        /// <param name="pageSize">Retrieves only the specified amount of product suites. (optional)</param>
        /// <param name="searchPattern">Search by specified search pattern (using like or notlike filters). (optional)</param>
        /// <param name="sortByAsc">Specifies the field to sort products suites in ascending order. (optional)</param>
        /// <param name="sortByDesc">Specifies the field to sort product suites in descending order (optional)</param>
        /// <param name="creationDateFrom"></param>
        /// <param name="creationDateTo"></param>
        /// <param name="raw">Return only the raw product suites which are not connected to any of the related entities. (optional)</param>
        /// <param name="embed">Optional embedded fields in the response (optional)</param>
        /// <returns>Task of ApiResponse (ProductSuites)</returns>
        public async System.Threading.Tasks.Task<VelviLor.EMS5.Client.ApiResponse<ProductSuites>> SearchProductSuitesAsyncWithHttpInfo(string id, string namespaceId, string namespaceName, string name, string version, string state, string refId1, string refId2, string productId, string productName, string featureId, string featureName, string licenseModelId, string licenseModelName, uint? pageStartIndex, uint? pageSize, string searchPattern, string sortByAsc, string sortByDesc, string creationDateFrom, string creationDateTo, string raw, string embed)
        {

            // GET with no body. Every filter travels as a query parameter on /product-suites.
            var localVarPath = "/product-suites";
            var localVarPathParams = new Dictionary<string, string>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            var localVarHeaderParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<string, string>();
            var localVarFileParams = new Dictionary<string, FileParameter>();
            // No body is ever assigned for this GET, so null is passed to CallApiAsync.
            Object localVarPostBody = null;
            // The accepted response types are the same as for the other calls.
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(new[] {
                "application/json",
                "text/javascript"
            });
            // Adding Accept here has the same duplicate-key rule as the other calls.
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add("Accept", localVarHttpHeaderAccept);

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
            };
            // The candidate list is empty because a GET carries no body. The selection is still
            // passed through to CallApiAsync.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // query params
            if (id != null)
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "id", id)); // query parameter
            // Each filter is sent only when non-null, so an empty string is still sent as an empty
            // value, while null omits the parameter entirely.
            if (namespaceId != null)
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "namespace_id", namespaceId)); // query parameter
            // Query parameter names use snake_case on the wire even though the C# parameters are
            // camelCase.
            if (namespaceName != null)
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "namespace_name", namespaceName)); // query parameter
            if (name != null)
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "name", name)); // query parameter
            // The version string is passed through unparsed. The server expects forms such as "2.1
            // - 3" or "2.1.1".
            if (version != null)
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "version", version)); // query parameter
            if (state != null)
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "state", state)); // query parameter
            // refId1 and refId2 map to ref_id1 and ref_id2, with no underscore before the digit.
            if (refId1 != null)
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "ref_id1", refId1)); // query parameter
            if (refId2 != null)
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "ref_id2", refId2)); // query parameter
            if (productId != null)
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "product_id", productId)); // query parameter
            if (productName != null)
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "product_name", productName)); // query parameter
            if (featureId != null)
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "feature_id", featureId)); // query parameter
            if (featureName != null)
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "feature_name", featureName)); // query parameter
            if (licenseModelId != null)
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "license_model_id", licenseModelId)); // query parameter
            if (licenseModelName != null)
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "license_model_name", licenseModelName)); // query parameter
            // pageStartIndex is uint?, so negative values cannot be sent. Zero is sent explicitly
            // rather than omitted, because only null skips the parameter.
            if (pageStartIndex != null)
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "page_start_index", pageStartIndex)); // query parameter
            // pageSize follows the same rule: null omits it and leaves the page size to the
            // server, while 0 is sent as page_size=0.
            if (pageSize != null)
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "page_size", pageSize)); // query parameter
            if (searchPattern != null)
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "search_pattern", searchPattern)); // query parameter
            // sort_by_asc and sort_by_desc are independent. Both are sent if both are set, and the
            // server decides how to combine them.
            if (sortByAsc != null)
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "sort_by_asc", sortByAsc)); // query parameter
            if (sortByDesc != null)
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "sort_by_desc", sortByDesc)); // query parameter
            // The creation dates are plain strings passed through unformatted, so the caller must
            // supply the format the server expects.
            if (creationDateFrom != null)
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "creation_date_from", creationDateFrom)); // query parameter
            if (creationDateTo != null)
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "creation_date_to", creationDateTo)); // query parameter
            if (raw != null)
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "raw", raw)); // query parameter
            // embed is the last filter added, and parameters reach the query string in the order
            // they are added.
            if (embed != null)
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "embed", embed)); // query parameter


            // authentication (licenseManagerKey) required


            if (!String.IsNullOrEmpty(this.Configuration.Username) && !String.IsNullOrEmpty(this.Configuration.Password))
			{
				localVarHeaderParams["Authorization"] = "Basic " +
				ApiClient.Base64Encode(this.Configuration.Username + "" + this.Configuration.Password);
			}



            

            // The request is started before the timeout source is created, so the timer begins
            // slightly after the call is already in flight.
            var task = Configuration.ApiClient.CallApiAsync(localVarPath,
                Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);
            // The timeout is converted from seconds to milliseconds. For example, TimeoutSeconds =
            // 30 gives 30 * 1000 = 30000 ms. The product is computed as an int.
            var cancellationTokenSource = new CancellationTokenSource(Configuration.ClientConfiguration.TimeoutSeconds*1000);
            try
            {
                // WithCancellation ties waiting on the task to the timeout token, so the await can
                // end when the timer fires, not only when the HTTP call completes.
                var localVarResponse = await task.WithCancellation(cancellationTokenSource.Token);
                
                // The status is read only after a response arrived within the timeout.
                int localVarStatusCode = (int) localVarResponse.StatusCode;


                // Error mapping for the search is the same as for the other calls: a null factory
                // means no status is turned into an exception here.
                if (ExceptionFactory != null)
                {
                    // The name "SearchProductSuites" identifies this operation to the error
                    // handler.
                    Exception exception = ExceptionFactory("SearchProductSuites", localVarResponse);
                    if (exception != null) throw exception;
                }

                // The paged result is deserialized into ProductSuites. Headers are copied into a
                // dictionary keyed by header name.
                return new VelviLor.EMS5.Client.ApiResponse<ProductSuites>(localVarStatusCode,localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),(ProductSuites) Configuration.ApiClient.Deserialize(localVarResponse, typeof(ProductSuites)));
            }
            catch (ApiException e)
            {
                // An ApiException is rethrown unchanged only when the timeout has not fired.
                if (!cancellationTokenSource.IsCancellationRequested)
                {
                    // Rethrowing with a bare throw keeps the original stack trace and status code.
                    throw;
                }
                
                // Once the token has been cancelled, any ApiException caught here is reported as a
                // 408 Request Timeout, replacing the original error.
                throw new ApiException(408, "Request Timeout");
            }
            

            
        }
#endif
    }
}
