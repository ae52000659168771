/*
 * Sends role requests through Configuration.ApiClient and wraps what comes back. Each WithHttpInfo
 * method checks its required arguments, fills path, query and header collections, and may add a
 * header holding the username and password Base64-encoded. It then awaits CallApiAsync with
 * DELETE, lets ExceptionFactory turn the response into an exception, and returns the status code
 * and headers with null data. DeleteRoleUsersAsync and GetRoleAsync only await their WithHttpInfo
 * counterparts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RestSharp;
using VelviLor.EMS5.Client;
using VelviLor.EMS5.Model;

namespace VelviLor.EMS5.Api
{
    public partial class RoleApi : IRoleApi, IApiAccessor
    {
        #region Asynchronous Operations
        public async System.Threading.Tasks.Task<VelviLor.EMS5.Client.ApiResponse<object>> DeleteRoleAsyncWithHttpInfo (string roleId, string comments, string executedBy)
        {
            // A missing roleId fails on the client with status 400, before any request is built or
            // sent.
            if (roleId == null)
                throw new VelviLor.EMS5.Client.ApiException(400, afl.kcm(131339));
            var path = afl.kcm(131420);
            Dictionary<String, String> pathParams = new Dictionary<String, String>();
            List<KeyValuePair<String,String>> queryString = new List<KeyValuePair<String,String>>();
            // The copy constructor takes a copy of DefaultHeader, so the headers added below do
            // not change the shared configuration.
            Dictionary<String, String> headerParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
            Dictionary<String, String> formParams = new Dictionary<String, String>();
            Dictionary<String, RestSharp.FileParameter> fileParams = new Dictionary<String, RestSharp.FileParameter>();
            // These DELETE requests send no body, and formParams and fileParams also stay empty.
            Object postBody = null;
            var contentTypes = new [] {
                afl.kcm(131880),
                afl.kcm(131912),
                afl.kcm(132004)};
            String localVarHttpContentType = this.Configuration.ApiClient.SelectHeaderContentType(contentTypes);
            var acceptTypes = new [] {
                afl.kcm(131880),
                afl.kcm(131912)};
            String localVarHttpHeaderAccept = this.Configuration.ApiClient.SelectHeaderAccept(acceptTypes);
            // DefaultHeader must not already hold this key, because Dictionary.Add throws on a
            // duplicate key.
            if (localVarHttpHeaderAccept != null)
                headerParams.Add(afl.kcm(132501), localVarHttpHeaderAccept);
            // roleId cannot be null at this point because of the check above, so this entry is
            // always added.
            if (roleId != null)
                pathParams.Add(afl.kcm(132526), this.Configuration.ApiClient.ParameterToString(roleId));
            // Optional query values are added only when non-null, so a null comments or executedBy
            // leaves its key out of the query.
            if (comments != null)
                queryString.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", afl.kcm(132534), comments));
            if (executedBy != null)
                queryString.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", afl.kcm(132573), executedBy));
            // The header is added if either credential is non-empty. For example, with Username
            // "u" and Password null, the concatenation treats null as empty and encodes "u" plus
            // the separator alone. The indexer overwrites any default header with the same key.
            if (!String.IsNullOrEmpty(this.Configuration.Username) || !String.IsNullOrEmpty(this.Configuration.Password))
            {
                headerParams[afl.kcm(132606)] = afl.kcm(132157) + VelviLor.EMS5.Client.ApiClient.Base64Encode(this.Configuration.Username + afl.kcm(132150) + this.Configuration.Password);
            }
            var task = this.Configuration.ApiClient.CallApiAsync(path,  Method.DELETE,  queryString, postBody, headerParams, formParams, fileParams, pathParams, localVarHttpContentType);
            IRestResponse response = (IRestResponse) await task;
            // The status enum is cast to its numeric code, for example 204 for NoContent.
            int localVarStatusCode = (int) response.StatusCode;
            // ExceptionFactory is optional. When it is set, it inspects the response, and a null
            // result means the call counts as successful.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory(afl.kcm(132148), response);
                if (exception != null) throw exception;
            }
            // Data stays null because no body is deserialised. ToDictionary throws if the response
            // repeats a header name.
            return new ApiResponse<object>(localVarStatusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                null);
        }

        /// <summary>
        /// The ApiResponse is discarded, so callers see only completion or a thrown exception.
        /// </summary>
        public async System.Threading.Tasks.Task DeleteRoleUsersAsync (string roleId, string id, string comments, string executedBy)
        {
            await DeleteRoleUsersAsyncWithHttpInfo(roleId, id, comments, executedBy);
        }

        public async System.Threading.Tasks.Task<VelviLor.EMS5.Client.ApiResponse<object>> DeleteRoleUsersAsyncWithHttpInfo (string roleId, string id, string comments, string executedBy)
        {
            // roleId is checked before id, so when both are null the reported error is about
            // roleId.
            if (roleId == null)
                throw new VelviLor.EMS5.Client.ApiException(400, afl.kcm(132663));
            if (id == null)
                throw new VelviLor.EMS5.Client.ApiException(400, afl.kcm(132738));
            var path = afl.kcm(132828);
            Dictionary<String, String> pathParams = new Dictionary<String, String>();
            List<KeyValuePair<String,String>> queryString = new List<KeyValuePair<String,String>>();
            Dictionary<String, String> headerParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
            Dictionary<String, String> formParams = new Dictionary<String, String>();
            Dictionary<String, RestSharp.FileParameter> fileParams = new Dictionary<String, RestSharp.FileParameter>();
            Object postBody = null;
            var contentTypes = new [] {
                afl.kcm(132859),
                afl.kcm(137500),
                afl.kcm(137516)};
            String localVarHttpContentType = this.Configuration.ApiClient.SelectHeaderContentType(contentTypes);
            var acceptTypes = new [] {
                afl.kcm(132859),
                afl.kcm(137500)};
            String localVarHttpHeaderAccept = this.Configuration.ApiClient.SelectHeaderAccept(acceptTypes);
            if (localVarHttpHeaderAccept != null)
                headerParams.Add(afl.kcm(137528), localVarHttpHeaderAccept);
            if (roleId != null)
                pathParams.Add(afl.kcm(137546), this.Configuration.ApiClient.ParameterToString(roleId));
            // id goes into the query string, not the path; only roleId fills a path parameter.
            if (id != null)
                queryString.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", afl.kcm(137539), id));
            if (comments != null)
                queryString.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", afl.kcm(137536), comments));
            if (executedBy != null)
                queryString.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", afl.kcm(137559), executedBy));
            if (!String.IsNullOrEmpty(this.Configuration.Username) || !String.IsNullOrEmpty(this.Configuration.Password))
            {
                headerParams[afl.kcm(137580)] = afl.kcm(137598) + VelviLor.EMS5.Client.ApiClient.Base64Encode(this.Configuration.Username + afl.kcm(137591) + this.Configuration.Password);
            }
            var task = this.Configuration.ApiClient.CallApiAsync(path,  Method.DELETE,  queryString, postBody, headerParams, formParams, fileParams, pathParams, localVarHttpContentType);
            IRestResponse response = (IRestResponse) await task;
            int localVarStatusCode = (int) response.StatusCode;
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory(afl.kcm(137589), response);
                if (exception != null) throw exception;
            }
            return new ApiResponse<object>(localVarStatusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                null);
        }

        /// <summary>
        /// Returns only Data from the wrapped response and drops the status code and headers.
        /// </summary>
        public async System.Threading.Tasks.Task<Role> GetRoleAsync (string roleId)
        {
            ApiResponse<Role> localVarResponse = await GetRoleAsyncWithHttpInfo(roleId);
            return localVarResponse.Data;
        }
        #endregion Asynchronous Operations
    }
}
