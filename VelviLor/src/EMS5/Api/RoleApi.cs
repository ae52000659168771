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
    public partial class RoleApi : IRoleApi, IApiAccessor
    {

        #region Synchronous Operations
        /// <summary>
        /// Updates the specified role. Allows partial update of a role. 
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="roleId">Database id of the role.</param>
        /// <param name="body"></param>
        /// <param name="comments">Description that contains user comments. (optional)</param>
        /// <param name="executedBy">Name of the user who is updating the role. (optional)</param>
        /// <param name="returnResource">Whether to return the resource after operation.(Default is false) (optional)</param>
        /// <returns>ApiResponse of Role</returns>
        public ApiResponse<VelviLor.EMS5.Model.Role> PartialUpdateRoleWithHttpInfo(string roleId, VelviLor.EMS5.Model.Role body, string comments = null, string executedBy = null, bool? returnResource = default(bool?))
        {
            // verify the required parameter 'roleId' is set
            if (roleId == null)
                throw new ApiException(400, afl.kcm(147967));
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, afl.kcm(147548));

            var localVarPath = afl.kcm(147602);
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // The header dictionary is a new copy of Configuration.DefaultHeader, so the Accept
            // and authorization entries added below apply to this call only and never change the
            // shared defaults.
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                afl.kcm(148033),
                afl.kcm(148072)
            };
            // A null from SelectHeaderAccept means no Accept header is sent, and the server picks
            // the response format.
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add(afl.kcm(148142), localVarHttpHeaderAccept);

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
                afl.kcm(148033),
                afl.kcm(148072),
                afl.kcm(148105)
            };
            // The chosen content type goes to CallApi together with the serialized body, so it has
            // to match the format that Serialize produces.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // roleId was already checked for null above, so the role id is always sent as a path
            // parameter.
            if (roleId != null) localVarPathParams.Add(afl.kcm(148162), Configuration.ApiClient.ParameterToString(roleId)); // path parameter
            // Optional query parameters are left out entirely when null, so the server applies its
            // own defaults. An empty string, by contrast, is still sent. The empty collection
            // format fits because each value is a single scalar.
            if (comments != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("" /* collection format (e.g. csv, tsv) */, afl.kcm(148181), comments)); // query parameter
            if (executedBy != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("" /* collection format (e.g. csv, tsv) */, afl.kcm(148816), executedBy)); // query parameter
            // returnResource is sent only when the caller gives a value. False and true both go
            // out explicitly, while null leaves the server default, which the doc comment gives as
            // false.
            if (returnResource != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("" /* collection format (e.g. csv, tsv) */, afl.kcm(148837), returnResource)); // query parameter
            // body is non-null at this point because of the earlier check. The model is serialized
            // to text before it is handed to CallApi.
            if (body != null && body.GetType() != typeof(byte[]))
            {
                localVarPostBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                localVarPostBody = body; // byte array
            }
            // authentication (Basic) required
            if (!String.IsNullOrEmpty(Configuration.Username) || !String.IsNullOrEmpty(Configuration.Password))
            {
                // Basic credentials are sent when either the user name or the password is
                // non-empty. A null part joins as an empty string, so a user name with a null
                // password is still encoded and sent. The indexer replaces any authorization value
                // that came from DefaultHeader.
                localVarHeaderParams[afl.kcm(148854)] = afl.kcm(148872) + ApiClient.Base64Encode(Configuration.Username + afl.kcm(148865) + Configuration.Password);
            }

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse)Configuration.ApiClient.CallApi(localVarPath,
                Method.PATCH, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);

            // RestSharp reports a request that got no response with status code 0, so a 0 here
            // means no reply rather than an HTTP status.
            int localVarStatusCode = (int)localVarResponse.StatusCode;

            // Without an ExceptionFactory no status check happens here, and an error response is
            // passed on to deserialization like a success. The factory accepts a response by
            // returning null.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory(afl.kcm(148895), localVarResponse);
                if (exception != null) throw exception;
            }

            // The response headers go into a dictionary keyed by name. ToDictionary throws if the
            // response repeats a header name, so the caller gets an exception instead of a result.
            return new ApiResponse<VelviLor.EMS5.Model.Role>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (VelviLor.EMS5.Model.Role) Configuration.ApiClient.Deserialize(localVarResponse, typeof(VelviLor.EMS5.Model.Role)));
            
        }

        /// <summary>
        /// Updates the specified role. Allows partial update of a role. 
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="roleId">Database id of the role.</param>
        /// <param name="body"></param>
        /// <param name="comments">Description that contains user comments. (optional)</param>
        /// <param name="executedBy">Name of the user who is updating the role. (optional)</param>
        /// <param name="returnResource">Whether to return the resource after operation.(Default is false) (optional)</param>
        /// <returns>Task of Role</returns>
        public async System.Threading.Tasks.Task<VelviLor.EMS5.Model.Role> PartialUpdateRoleAsync(string roleId, VelviLor.EMS5.Model.Role body, string comments = null, string executedBy = null, bool? returnResource = default(bool?))
        {
            // Only the deserialized Role is returned. The status code and headers from the full
            // response are dropped.
            ApiResponse<VelviLor.EMS5.Model.Role> localVarResponse = await PartialUpdateRoleAsyncWithHttpInfo(roleId, body, comments, executedBy, returnResource);
            return localVarResponse.Data;

        }

        /// <summary>
        /// Updates the specified role. Allows partial update of a role. 
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="roleId">Database id of the role.</param>
        /// <param name="body"></param>
        /// <param name="comments">Description that contains user comments. (optional)</param>
        /// <param name="executedBy">Name of the user who is updating the role. (optional)</param>
        /// <param name="returnResource">Whether to return the resource after operation.(Default is false) (optional)</param>
        /// <returns>Task of ApiResponse (Role)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<VelviLor.EMS5.Model.Role>> PartialUpdateRoleAsyncWithHttpInfo(string roleId, VelviLor.EMS5.Model.Role body, string comments = null, string executedBy = null, bool? returnResource = default(bool?))
        {
            // verify the required parameter 'roleId' is set
            if (roleId == null)
                throw new ApiException(400, afl.kcm(147967));
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, afl.kcm(147548));

            var localVarPath = afl.kcm(147602);
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // This is a copy of DefaultHeader, as in the synchronous version. Per-call headers
            // stay local to this request.
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                afl.kcm(148033),
                afl.kcm(148072)
            };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add(afl.kcm(148142), localVarHttpHeaderAccept);

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
                afl.kcm(148033),
                afl.kcm(148072),
                afl.kcm(148105)
            };
            // This method mirrors PartialUpdateRoleWithHttpInfo step by step. Any change to paths,
            // headers or parameters has to be made in both so that sync and async calls send the
            // same request.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // The earlier null check guarantees that roleId is present here.
            if (roleId != null) localVarPathParams.Add(afl.kcm(148162), Configuration.ApiClient.ParameterToString(roleId)); // path parameter
            if (comments != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("" /* collection format (e.g. csv, tsv) */, afl.kcm(148181), comments)); // query parameter
            if (executedBy != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("" /* collection format (e.g. csv, tsv) */, afl.kcm(148816), executedBy)); // query parameter
            if (returnResource != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("" /* collection format (e.g. csv, tsv) */, afl.kcm(148837), returnResource)); // query parameter
            if (body != null && body.GetType() != typeof(byte[]))
            {
                localVarPostBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                localVarPostBody = body; // byte array
            }
            // authentication (Basic) required
            if (!String.IsNullOrEmpty(Configuration.Username) || !String.IsNullOrEmpty(Configuration.Password))
            {
                // The same rule as the synchronous call applies: either credential being non-empty
                // is enough, and a null part joins as empty.
                localVarHeaderParams[afl.kcm(148854)] = afl.kcm(148872) + ApiClient.Base64Encode(Configuration.Username + afl.kcm(148865) + Configuration.Password);
            }

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                Method.PATCH, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);

            // A status code of 0 means RestSharp got no response at all.
            int localVarStatusCode = (int)localVarResponse.StatusCode;

            // When no ExceptionFactory is set, error responses are deserialized as if they
            // succeeded.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory(afl.kcm(148895), localVarResponse);
                if (exception != null) throw exception;
            }

            // This throws if the response carries a duplicate header name.
            return new ApiResponse<VelviLor.EMS5.Model.Role>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (VelviLor.EMS5.Model.Role) Configuration.ApiClient.Deserialize(localVarResponse, typeof(VelviLor.EMS5.Model.Role)));
            
        }

        /// <summary>
        /// Gets the specified role. If no role is found empty list is returned as response. 
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Database id of the role. (optional)</param>
        /// <param name="name">Name of the role. (optional)</param>
        /// <param name="pageStartIndex">Page start index.Default is 0 (optional)</param>
        /// <param name="pageSize">Number of elements requested per page.Default is all. (optional)</param>
        /// <param name="searchPattern">Filter returned resources by search criteria (optional)</param>
        /// <param name="sortByAsc">Sort returned resources in ascending order by given field. (optional)</param>
        /// <param name="sortByDesc">Sort returned resources in descending order. (optional)</param>
        /// <param name="embed">Embed related resources (only those that have a single object associated)</param>
        /// <returns>Roles</returns>
        public VelviLor.EMS5.Model.Roles SearchRoles(string id = null, string name = null, uint? pageStartIndex = default(uint?), uint? pageSize = default(uint?), string searchPattern = null, string sortByAsc = null, string sortByDesc = null, string embed = null)
        {
             // Only Data is returned. Status and headers are dropped, so an empty result and an
             // unchecked error response can look alike to the caller.
             ApiResponse<VelviLor.EMS5.Model.Roles> localVarResponse = SearchRolesWithHttpInfo(id, name, pageStartIndex, pageSize, searchPattern, sortByAsc, sortByDesc, embed);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Gets the specified role. If no role is found empty list is returned as response. 
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Database id of the role. (optional)</param>
        /// <param name="name">Name of the role. (optional)</param>
        /// <param name="pageStartIndex">Page start index.Default is 0 (optional)</param>
        /// <param name="pageSize">Number of elements requested per page.Default is all. (optional)</param>
        /// <param name="searchPattern">Filter returned resources by search criteria (optional)</param>
        /// <param name="sortByAsc">Sort returned resources in ascending order by given field. (optional)</param>
        /// <param name="sortByDesc">Sort returned resources in descending order. (optional)</param>
        /// <param name="embed">Embed related resources (only those that have a single object associated)</param>
        /// <returns>ApiResponse of Roles</returns>
        public ApiResponse<VelviLor.EMS5.Model.Roles> SearchRolesWithHttpInfo(string id = null, string name = null, uint? pageStartIndex = default(uint?), uint? pageSize = default(uint?), string searchPattern = null, string sortByAsc = null, string sortByDesc = null, string embed = null)
        {

            // Search sends no path parameters and no body. localVarPostBody stays null for this
            // GET, while a content type is still chosen and passed.
            var localVarPath = afl.kcm(148676);
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // This is a per-call copy of DefaultHeader, so the Accept and authorization entries do
            // not leak into later calls.
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                afl.kcm(148690),
                afl.kcm(148705)
            };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add(afl.kcm(149277), localVarHttpHeaderAccept);

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
                afl.kcm(148690),
                afl.kcm(148705),
                afl.kcm(148721)
            };
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // Each filter is sent only when non-null, and any mix of them can be combined. With
            // none set, the request carries only the parameters given, and the doc comment says an
            // empty list comes back when nothing matches.
            if (id != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("" /* collection format (e.g. csv, tsv) */, afl.kcm(149308), id)); // query parameter
            if (name != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("" /* collection format (e.g. csv, tsv) */, afl.kcm(149305), name)); // query parameter
            // pageStartIndex and pageSize are uint?, so negative values cannot be passed. Zero is
            // sent explicitly, whereas null omits the parameter. For example, pageStartIndex 20
            // with pageSize 10 asks for the page that begins at index 20 and holds up to 10 roles.
            if (pageStartIndex != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("" /* collection format (e.g. csv, tsv) */, afl.kcm(149300), pageStartIndex)); // query parameter
            if (pageSize != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("" /* collection format (e.g. csv, tsv) */, afl.kcm(149315), pageSize)); // query parameter
            if (searchPattern != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("" /* collection format (e.g. csv, tsv) */, afl.kcm(149338), searchPattern)); // query parameter
            // sortByAsc and sortByDesc are not checked against each other. If both are given, both
            // are sent and the server decides how to combine them.
            if (sortByAsc != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("" /* collection format (e.g. csv, tsv) */, afl.kcm(149363), sortByAsc)); // query parameter
            if (sortByDesc != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("" /* collection format (e.g. csv, tsv) */, afl.kcm(154394), sortByDesc)); // query parameter
            if (embed != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("" /* collection format (e.g. csv, tsv) */, afl.kcm(154415), embed)); // query parameter
            // authentication (Basic) required
            if (!String.IsNullOrEmpty(Configuration.Username) || !String.IsNullOrEmpty(Configuration.Password))
            {
                // Basic credentials are added when either value is non-empty, and a null user name
                // or password joins as an empty string.
                localVarHeaderParams[afl.kcm(154409)] = afl.kcm(154437) + ApiClient.Base64Encode(Configuration.Username + afl.kcm(154474) + Configuration.Password);
            }

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse)Configuration.ApiClient.CallApi(localVarPath,
                Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);

            // A status code of 0 means no response reached the client.
            int localVarStatusCode = (int)localVarResponse.StatusCode;

            // Without an ExceptionFactory, a failed search falls through to deserialization.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory(afl.kcm(154472), localVarResponse);
                if (exception != null) throw exception;
            }

            // ToDictionary throws on a repeated response header name.
            return new ApiResponse<VelviLor.EMS5.Model.Roles>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (VelviLor.EMS5.Model.Roles) Configuration.ApiClient.Deserialize(localVarResponse, typeof(VelviLor.EMS5.Model.Roles)));
            
        }

        /// <summary>
        /// Gets the specified role. If no role is found empty list is returned as response. 
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Database id of the role. (optional)</param>
        /// <param name="name">Name of the role. (optional)</param>
        /// <param name="pageStartIndex">Page start index.Default is 0 (optional)</param>
        /// <param name="pageSize">Number of elements requested per page.Default is all. (optional)</param>
        /// <param name="searchPattern">Filter returned resources by search criteria (optional)</param>
        /// <param name="sortByAsc">Sort returned resources in ascending order by given field. (optional)</param>
        /// <param name="sortByDesc">Sort returned resources in descending order. (optional)</param>
        /// <param name="embed">Embed related resources (only those that have a single object associated)</param>
        /// <returns>Task of Roles</returns>
        public async System.Threading.Tasks.Task<VelviLor.EMS5.Model.Roles> SearchRolesAsync(string id = null, string name = null, uint? pageStartIndex = default(uint?), uint? pageSize = default(uint?), string searchPattern = null, string sortByAsc = null, string sortByDesc = null, string embed = null)
        {
            // Only the Roles data is returned, and the status code and headers are discarded.
            ApiResponse<VelviLor.EMS5.Model.Roles> localVarResponse = await SearchRolesAsyncWithHttpInfo(id, name, pageStartIndex, pageSize, searchPattern, sortByAsc, sortByDesc, embed);
            return localVarResponse.Data;

        }

        /// <summary>
        /// Gets the specified role. If no role is found empty list is returned as response. 
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Database id of the role. (optional)</param>
        /// <param name="name">Name of the role. (optional)</param>
        /// <param name="pageStartIndex">Page start index.Default is 0 (optional)</param>
        /// <param name="pageSize">Number of elements requested per page.Default is all. (optional)</param>
        /// <param name="searchPattern">Filter returned resources by search criteria (optional)</param>
        /// <param name="sortByAsc">Sort returned resources in ascending order by given field. (optional)</param>
        /// <param name="sortByDesc">Sort returned resources in descending order. (optional)</param>
        /// <param name="embed">Embed related resources (only those that have a single object associated)</param>
        /// <returns>Task of ApiResponse (Roles)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<VelviLor.EMS5.Model.Roles>> SearchRolesAsyncWithHttpInfo(string id = null, string name = null, uint? pageStartIndex = default(uint?), uint? pageSize = default(uint?), string searchPattern = null, string sortByAsc = null, string sortByDesc = null, string embed = null)
        {

            // This method mirrors SearchRolesWithHttpInfo. Both must keep the same path, headers
            // and query parameter names, or the sync and async searches will diverge.
            var localVarPath = afl.kcm(148676);
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // This copies DefaultHeader so that the shared defaults stay unchanged.
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                afl.kcm(148690),
                afl.kcm(148705)
            };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add(afl.kcm(149277), localVarHttpHeaderAccept);

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
                afl.kcm(148690),
                afl.kcm(148705),
                afl.kcm(148721)
            };
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            if (id != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("" /* collection format (e.g. csv, tsv) */, afl.kcm(149308), id)); // query parameter
            if (name != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("" /* collection format (e.g. csv, tsv) */, afl.kcm(149305), name)); // query parameter
            // The paging values behave as in the synchronous search: unsigned, zero sent
            // explicitly, null omitted.
            if (pageStartIndex != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("" /* collection format (e.g. csv, tsv) */, afl.kcm(149300), pageStartIndex)); // query parameter
            if (pageSize != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("" /* collection format (e.g. csv, tsv) */, afl.kcm(149315), pageSize)); // query parameter
            if (searchPattern != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("" /* collection format (e.g. csv, tsv) */, afl.kcm(149338), searchPattern)); // query parameter
            if (sortByAsc != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("" /* collection format (e.g. csv, tsv) */, afl.kcm(149363), sortByAsc)); // query parameter
            if (sortByDesc != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("" /* collection format (e.g. csv, tsv) */, afl.kcm(154394), sortByDesc)); // query parameter
            if (embed != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("" /* collection format (e.g. csv, tsv) */, afl.kcm(154415), embed)); // query parameter
            // authentication (Basic) required
            if (!String.IsNullOrEmpty(Configuration.Username) || !String.IsNullOrEmpty(Configuration.Password))
            {
                // Either non-empty credential triggers the header, and null parts join as empty
                // strings.
                localVarHeaderParams[afl.kcm(154409)] = afl.kcm(154437) + ApiClient.Base64Encode(Configuration.Username + afl.kcm(154474) + Configuration.Password);
            }

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);

            // A status code of 0 means RestSharp received no response.
            int localVarStatusCode = (int)localVarResponse.StatusCode;

            // Error responses are only turned into exceptions when an ExceptionFactory is set.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory(afl.kcm(154472), localVarResponse);
                if (exception != null) throw exception;
            }

            // This throws if a header name repeats in the response.
            return new ApiResponse<VelviLor.EMS5.Model.Roles>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (VelviLor.EMS5.Model.Roles) Configuration.ApiClient.Deserialize(localVarResponse, typeof(VelviLor.EMS5.Model.Roles)));
            
        }

        /// <summary>
        /// Updates the specified role. Allows partial update of a role. 
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="roleId">Database id of the role.</param>
        /// <param name="body"></param>
        /// <param name="comments">Description that contains user comments. (optional)</param>
        /// <param name="executedBy">Name of the user who is updating the role. (optional)</param>
        /// <param name="returnResource">Whether to return the resource after operation.(Default is false) (optional)</param>
        /// <returns>Role</returns>
        public VelviLor.EMS5.Model.Role UpdateRole(string roleId, VelviLor.EMS5.Model.Role body, string comments = null, string executedBy = null, bool? returnResource = default(bool?))
        {
             // Only the deserialized Role is returned. Callers that need the status code or
             // headers have to call UpdateRoleWithHttpInfo directly.
             ApiResponse<VelviLor.EMS5.Model.Role> localVarResponse = UpdateRoleWithHttpInfo(roleId, body, comments, executedBy, returnResource);
             return localVarResponse.Data;
        }
        #endregion Synchronous Operations
    }
}
