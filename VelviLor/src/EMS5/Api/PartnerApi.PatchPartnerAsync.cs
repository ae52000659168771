using System;
using System.Collections.Generic;
using System.Linq;
using RestSharp;
using VelviLor.EMS5.Client;
using VelviLor.EMS5.Model;

namespace VelviLor.EMS5.Api
{
    public partial class PartnerApi : IPartnerApi, IApiAccessor
    {
        /// <summary>
        /// Updates a Partner record Updates a Partner record by providing new values for its properties. On successful execution a Partner record is returned, 
        //containing these updated values.
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="partnerId">Unique identifier of a Partner record</param>
        /// <param name="body">Updated Partner record</param>
        /// <param name="comments">Free form text field that can be used to describe a change</param>
        /// <param name="executedBy">Identifies the entity responsible for the change (optional)</param>
        /// <param name="returnResource">When true, the response contains the list of accesses for the created user (optional, default to true)</param>
        /// <returns>Partner</returns>
        public async System.Threading.Tasks.Task<Partner> PatchPartnerAsync(string partnerId, Partner body, string comments, string executedBy, bool? returnResource)
        {
            // The convenience wrapper discards status and headers and returns only the
            // deserialized body; use the WithHttpInfo variant when those are needed.
            ApiResponse<Partner> localVarResponse =
                await PatchPartnerAsyncWithHttpInfo(partnerId, body, comments, executedBy, returnResource);

            return localVarResponse.Data;
        }

        /// <summary>
        /// Updates a Partner record Updates a Partner record by providing new values for its properties. On successful execution a Partner record is returned, 
        //containing these updated values.
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="partnerId">Unique identifier of a Partner record</param>
        /// <param name="body">Updated Partner record</param>
        /// <param name="comments">Free form text field that can be used to describe a change</param>
        /// <param name="executedBy">Identifies the entity responsible for the change (optional)</param>
        /// <param name="returnResource">When true, the response contains the list of accesses for the created user (optional, default to true)</param>
        /// <returns>ApiResponse of Partner</returns>
        public async System.Threading.Tasks.Task<ApiResponse<Partner>> PatchPartnerAsyncWithHttpInfo(string partnerId, Partner body, string comments, string executedBy, bool? returnResource)
        {
            // verify the required parameter 'partnerId' is set
            if (partnerId == null)
                throw new ApiException(400, afl.kcm(120349));
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, afl.kcm(120451));

            var localVarPath = afl.kcm(120539);
            var localVarPathParams = new Dictionary<string, string>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            // The header dictionary starts as a copy of DefaultHeader, so headers added for this
            // call do not leak into the shared configuration. Because later additions use Add, an
            // Accept key already in DefaultHeader would throw.
            var localVarHeaderParams = new Dictionary<string, string>(this.Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<string, string>();
            var localVarFileParams = new Dictionary<string, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
                afl.kcm(120570), 
                afl.kcm(141607), 
                afl.kcm(141686)
            };
            String localVarHttpContentType = this.Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);
            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                afl.kcm(120570), 
                afl.kcm(141607)
            };
            String localVarHttpHeaderAccept = this.Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            // SelectHeaderAccept may return null, in which case no Accept header is sent and the
            // server picks the response format.
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add(afl.kcm(141726), localVarHttpHeaderAccept);

            // The null test is always true here because the method already threw for a null
            // partnerId; the value is stringified before being substituted into the path template.
            if (partnerId != null) localVarPathParams.Add(afl.kcm(141790), this.Configuration.ApiClient.ParameterToString(partnerId)); // path parameter
            // query params
            if (comments != null) localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", afl.kcm(141810), comments));
            // Optional query values are only appended when non-null, so omitting one leaves the
            // server default in force rather than sending an empty value.
            if (executedBy != null) localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", afl.kcm(141321), executedBy));
            // A nullable bool lets callers distinguish "not sent" from false; when null the server
            // applies its own default.
            if (returnResource != null) localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", afl.kcm(141342), returnResource)); // query parameter
            // A byte[] body is passed through unserialized so raw payloads reach the wire as-is;
            // any other model goes through the client's serializer. The else branch also catches a
            // null body, but the null check above already throws for that.
            if (body != null && body.GetType() != typeof(byte[]))
            {
                localVarPostBody = this.Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                // Reached for byte[] bodies, which are sent verbatim without serialization.
                localVarPostBody = body; // byte array
            }
            // authentication (basic) required
            // http basic authentication required
            if (!String.IsNullOrEmpty(this.Configuration.Username) || !String.IsNullOrEmpty(this.Configuration.Password))
            {
                // Indexer assignment, not Add, so a credential header already present in
                // DefaultHeader is overwritten rather than causing a duplicate-key exception.
                // Credentials are joined with the separator and Base64 encoded, as basic
                // authentication requires.
                localVarHeaderParams[afl.kcm(141359)] = afl.kcm(141345) + ApiClient.Base64Encode(this.Configuration.Username + afl.kcm(141370) + this.Configuration.Password);
            }


            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse)await this.Configuration.ApiClient.CallApiAsync(localVarPath,
                Method.PATCH, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);

            // The numeric status is captured before the exception hook so it is available to the
            // returned ApiResponse regardless of outcome.
            int localVarStatusCode = (int)localVarResponse.StatusCode;

            // The status code is not checked here; error handling rests entirely on
            // ExceptionFactory. When it is null or returns null, a failed call still returns an
            // ApiResponse whose Data comes from deserializing the error body.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory(afl.kcm(141368), localVarResponse);
                if (exception != null) throw exception;
            }

            // Response headers are flattened to a dictionary keyed by name; a response carrying
            // two headers with the same name makes ToDictionary throw.
            return new ApiResponse<Partner>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (Partner)this.Configuration.ApiClient.Deserialize(localVarResponse, typeof(Partner)));

        }
#if EMS5_REPEATED_MEMBERS // repeats the member of the same name in PartnerApi.SearchPartnerUsersWithHttpInfo.cs; one copy is built
        /// <summary>
        /// Searches for all partner users in the requested partner account
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="partnerId">Unique identifier of a Partner record</param>
        /// <param name="embed">Accepts one or more valid  Partner User view names separated by comma, such as AccessIdentifiers,Entitlements</param>
        /// <param name="creationDateFrom">Optional Lower filter limit for partner user creation date, specified in DateTime format (optional)</param>
        /// <param name="creationDateTo">Optional Upper filter limit for partner user creation date, specified in DateTime format (optional)</param>
        /// <param name="raw">Include the list of resulting raw entitlements for each user in the response (optional)</param>
        /// <returns>PartnerUsers</returns>
        public async System.Threading.Tasks.Task<PartnerUsers> SearchPartnerUsersAsync(string partnerId, string embed, string creationDateFrom, string creationDateTo, string raw)
        {
            // Only the deserialized body is returned; status code and headers are dropped.
            ApiResponse<PartnerUsers> localVarResponse =
                await SearchPartnerUsersAsyncWithHttpInfo(partnerId, embed, creationDateFrom, creationDateTo, raw);

            return localVarResponse.Data;
        }
#endif

#if EMS5_REPEATED_MEMBERS // repeats the member of the same name in PartnerApi.SearchPartnerUsersWithHttpInfo.cs; one copy is built
        /// <summary>
        /// Searches for all partner users in the requested partner account
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="partnerId">Unique identifier of a Partner record</param>
        /// <param name="embed">Accepts one or more valid  Partner User view names separated by comma, such as AccessIdentifiers,Entitlements</param>
        /// <param name="creationDateFrom">Optional Lower filter limit for partner user creation date, specified in DateTime format (optional)</param>
        /// <param name="creationDateTo">Optional Upper filter limit for partner user creation date, specified in DateTime format (optional)</param>
        /// <param name="raw">Include the list of resulting raw entitlements for each user in the response (optional)</param>
        /// <returns>ApiResponse of PartnerUsers</returns>
        public async System.Threading.Tasks.Task<ApiResponse<PartnerUsers>> SearchPartnerUsersAsyncWithHttpInfo(string partnerId, string embed, string creationDateFrom, string creationDateTo, string raw)
        {
            // verify the required parameter 'partnerId' is set
            if (partnerId == null)
                throw new ApiException(400, afl.kcm(142356));

            var localVarPath = afl.kcm(142485);
            var localVarPathParams = new Dictionary<string, string>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            // Copying DefaultHeader keeps per-request headers out of the shared configuration; the
            // Accept header below is added with Add and would throw if DefaultHeader already holds
            // that key.
            var localVarHeaderParams = new Dictionary<string, string>(this.Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<string, string>();
            var localVarFileParams = new Dictionary<string, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
                afl.kcm(142535), 
                afl.kcm(142550), 
                afl.kcm(142566)
            };
            String localVarHttpContentType = this.Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);
            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                afl.kcm(142535), 
                afl.kcm(142550)
            };
            String localVarHttpHeaderAccept = this.Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            // No Accept header is added when SelectHeaderAccept yields null, leaving the response
            // format to the server.
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add(afl.kcm(142578), localVarHttpHeaderAccept);

            // partnerId is known non-null at this point, so the path parameter is always filled
            // in.
            if (partnerId != null) localVarPathParams.Add(afl.kcm(143115), this.Configuration.ApiClient.ParameterToString(partnerId)); // path parameter
            // query params
            if (embed != null) localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", afl.kcm(143105), embed));
            // Date filters are passed as strings without parsing or validation, so formatting is
            // left to the caller and rejected values surface only as a server error.
            if (creationDateFrom != null) localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", afl.kcm(143129), creationDateFrom));
            if (creationDateTo != null) localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", afl.kcm(143144), creationDateTo));
            // Each optional filter is appended only when non-null; an empty string is still sent
            // as a parameter.
            if (raw != null) localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", afl.kcm(143246), raw));
            // authentication (basic) required
            // http basic authentication required
            if (!String.IsNullOrEmpty(this.Configuration.Username) || !String.IsNullOrEmpty(this.Configuration.Password))
            {
                // Indexer assignment replaces any credential header copied from DefaultHeader
                // instead of throwing on a duplicate key. The header is sent when either the
                // username or the password is non-empty, so a blank half still yields an encoded
                // pair.
                localVarHeaderParams[afl.kcm(142848)] = afl.kcm(143045) + ApiClient.Base64Encode(this.Configuration.Username + afl.kcm(139536) + this.Configuration.Password);
            }


            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse)await this.Configuration.ApiClient.CallApiAsync(localVarPath,
                Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);

            int localVarStatusCode = (int)localVarResponse.StatusCode;

            // With no ExceptionFactory, or one that returns null, non-success responses are not
            // thrown and the caller receives whatever Deserialize produces from the error body.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory(afl.kcm(139428), localVarResponse);
                if (exception != null) throw exception;
            }

            // ToDictionary throws if the response repeats a header name, so duplicate headers
            // abort the call after the request has already succeeded.
            return new ApiResponse<PartnerUsers>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (PartnerUsers)this.Configuration.ApiClient.Deserialize(localVarResponse, typeof(PartnerUsers)));

        }
#endif
#if EMS5_REPEATED_MEMBERS // repeats the member of the same name in PartnerApi.SearchPartnerUsersWithHttpInfo.cs; one copy is built
        /// <summary>
        /// Searches for partner accounts
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Optional substring to filter the search (optional)</param>
        /// <param name="state">Optional 2-letter code of accepted one of: \\\&quot;Active\\\&quot;, \\\&quot;Inactive\\\&quot; to filter the search (optional)</param>
        /// <param name="name">Optional substring to filter the search (optional)</param>
        /// <param name="refId1">Optional substring to filter the search (optional)</param>
        /// <param name="refId2">Optional substring to filter the search (optional)</param>
        /// <param name="identifier">Optional substring to filter the search (optional)</param>
        /// <param name="externalId">Optional substring to filter the search (optional)</param>
        /// <param name="pageStartIndex">Optional actual index of page &#x60;PageSize&#x60; records, meaning that the first &#x60;PageStartIndex * PageSize&#x60; records will be skipped (optional, default to 0)</param>
        /// <param name="pageSize">Optional number of records to display in the response (optional, default to 100)</param>
        /// <param name="searchPattern">A single regular expression used to filter the search (optional)</param>
        /// <param name="sortByAsc">Optional property name, used to sort the search result records in ascending order (optional)</param>
        /// <param name="sortByDesc">Optional property name, used to sort the search result records in descending order (optional)</param>
        /// <param name="creationDateFrom">Lower limit for partner account creation date. Accepted format: ISO 8601 i.e.: yyyy-mm-ddThh:mm:ssTZD (optional)</param>
        /// <param name="creationDateTo">Upper limit for partner account creation date. Accepted format: ISO 8601 i.e.: yyyy-mm-ddThh:mm:ssTZD (optional)</param>
        /// <param name="raw">Include the list of resulting raw entitlements for each partner in the response (optional)</param>
        /// <param name="embed">Accepts one or more valid Partner view names separated by comma, such as Administrator,Settings (optional)</param>
        /// <returns>Partners</returns>
        public async System.Threading.Tasks.Task<Partners> SearchPartnersAsync(string id, string state, string name, string refId1, string refId2, string identifier, string externalId, uint? pageStartIndex, uint? pageSize, string searchPattern, string sortByAsc, string sortByDesc, string creationDateFrom, string creationDateTo, string raw, string embed)
        {
            // Parameters are forwarded unchanged in positional order, so any reordering of the
            // WithHttpInfo signature must be mirrored here to avoid silently swapping same-typed
            // string filters.
            ApiResponse<Partners> localVarResponse =
                await SearchPartnersAsyncWithHttpInfo(id, state, name, refId1, refId2, identifier, externalId, pageStartIndex,
                    pageSize, searchPattern, sortByAsc, sortByDesc, creationDateFrom, creationDateTo, raw, embed);

            return localVarResponse.Data;
        }
#endif
    }
}
