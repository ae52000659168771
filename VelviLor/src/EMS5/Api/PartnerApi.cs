using System;
using System.Collections.Generic;
using System.Linq;
using RestSharp;
using VelviLor.EMS5.Client;
using VelviLor.EMS5.Model;
using System.Threading.Tasks;

namespace VelviLor.EMS5.Api 
{
    public partial class PartnerApi : IPartnerApi, IApiAccessor
    {
#if EMS5_REPEATED_MEMBERS // repeats the member of the same name in PartnerApi.AddPartnerUserAsync.cs; one copy is built
        /// <summary>
        /// Adds a user to a partner with a POST. A null partnerId or body is rejected locally with
        /// a 400 ApiException before any request is built.
        /// </summary>
        public async System.Threading.Tasks.Task<ApiResponse<PartnerUser>> AddPartnerUserAsyncWithHttpInfo(string partnerId, PartnerUser body, string comments = default(string), string executedBy = default(string), bool? returnResource = default(bool?))
        {
            // verify the required parameter 'partnerId' is set
            if (partnerId == null)
                throw new VelviLor.EMS5.Client.ApiException(400, afl.kcm(119207));
            
            // verify the required parameter 'body' is set
            if (body == null)
                throw new VelviLor.EMS5.Client.ApiException(400, afl.kcm(118988));
            
            var path = afl.kcm(119571);

            var pathParams = new Dictionary<string, string>();
            var queryParams = new List<KeyValuePair<string, string>>();
            // Each call starts from a copy of DefaultHeader, so headers added here never leak into
            // the shared configuration or into other calls.
            var headerParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            var formParams = new Dictionary<string, string>();
            var fileParams = new Dictionary<string, FileParameter>();
            // A POST fills this from body further down, while the DELETE calls leave it null and
            // send no body.
            object postBody = null;
            

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
                afl.kcm(119692)
            };
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
                afl.kcm(119607),
                afl.kcm(119622)
            };
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            // A null Accept value means no header is added. Otherwise Add throws if DefaultHeader
            // already holds a header under the same name.
            if (httpHeaderAccept != null)
                headerParams.Add(afl.kcm(119634), httpHeaderAccept);

            if (partnerId != null)
                pathParams.Add(afl.kcm(119647), Configuration.ApiClient.ParameterToString(partnerId)); // path parameter
            // Optional query values are sent only when non-null. An empty string is still sent as
            // a parameter.
            if (comments != null)
                queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", afl.kcm(119659), comments)); // query parameter
            if (executedBy != null)
                queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", afl.kcm(119668), executedBy)); // query parameter
            if (returnResource != null)
                queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", afl.kcm(119680), returnResource)); // query parameter
            // Model objects are serialized by the ApiClient, while a byte array would be sent as
            // the raw body unchanged. Because body was already checked for null above, the null
            // half of this test never fails here.
            if (body != null && body.GetType() != typeof(byte[]))
            {
                postBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                postBody = body; // byte array
            }

            // authentication (session_auth) required
            if (!String.IsNullOrEmpty(this.Configuration.Username) || !String.IsNullOrEmpty(this.Configuration.Password))
            {
                // Credentials are sent whenever either the username or the password is non-empty,
                // so a blank one still goes out with the separator. This header replaces any
                // header of the same name copied from DefaultHeader.
                headerParams[afl.kcm(119702)] = afl.kcm(120232) + VelviLor.EMS5.Client.ApiClient.Base64Encode(this.Configuration.Username + afl.kcm(120308) + this.Configuration.Password);
            }

            // make the HTTP request
            IRestResponse response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path, 
                Method.POST, queryParams, postBody, headerParams, formParams, fileParams, pathParams, httpContentType);

            System.Net.HttpStatusCode result = response.StatusCode;
            
            // With no ExceptionFactory set, an error status is not thrown. The caller still gets
            // an ApiResponse, and Data comes from deserializing whatever body came back.
            if (ExceptionFactory != null)
            {
                // The factory decides from the response whether to throw. A null return means the
                // response is accepted.
                Exception exception = ExceptionFactory(afl.kcm(121074), response);
                if (exception != null)
                    throw exception;
            }

            // Each header value is turned into a string. ToDictionary throws if the response
            // repeats a header name.
            return new ApiResponse<PartnerUser>((int)response.StatusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (PartnerUser) Configuration.ApiClient.Deserialize(response, typeof(PartnerUser)));
        }
#endif

        /// <summary>
        /// Discards the status and headers. Failures surface only through ExceptionFactory or the
        /// local 400 checks.
        /// </summary>
        public void DeletePartner(string partnerId, string comments = default(string), string executedBy = default(string))
        {
        
            DeletePartnerWithHttpInfo(partnerId, comments, executedBy);
        }
    
        /// <summary>
        /// Deletes a partner with a blocking DELETE request. It must stay in step with
        /// DeletePartnerAsyncWithHttpInfo, which builds the same request.
        /// </summary>
        public ApiResponse< Object > DeletePartnerWithHttpInfo(string partnerId, string comments = default(string), string executedBy = default(string))
        {
            // verify the required parameter 'partnerId' is set
            if (partnerId == null)
                throw new VelviLor.EMS5.Client.ApiException(400, afl.kcm(119333));
            
            var path = afl.kcm(119415);

            var pathParams = new Dictionary<string, string>();
            var queryParams = new List<KeyValuePair<string, string>>();
            var headerParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            var formParams = new Dictionary<string, string>();
            var fileParams = new Dictionary<string, FileParameter>();
            // DELETE sends no body, so this stays null even though Content-Type types are still
            // offered.
            object postBody = null;
            

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
                afl.kcm(119446),
                afl.kcm(119461),
                afl.kcm(119477)
            };
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
                afl.kcm(119446),
                afl.kcm(119461)
            };
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            // A null Accept value means no header is added. Otherwise Add throws if DefaultHeader
            // already holds a header under the same name.
            if (httpHeaderAccept != null)
                headerParams.Add(afl.kcm(119489), httpHeaderAccept);

            if (partnerId != null)
                pathParams.Add(afl.kcm(119514), Configuration.ApiClient.ParameterToString(partnerId)); // path parameter
            // Optional query values are sent only when non-null. An empty string is still sent as
            // a parameter.
            if (comments != null)
                queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", afl.kcm(119504), comments)); // query parameter
            if (executedBy != null)
                queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", afl.kcm(119527), executedBy)); // query parameter

            // authentication (session_auth) required
            if (!String.IsNullOrEmpty(this.Configuration.Username) || !String.IsNullOrEmpty(this.Configuration.Password))
            {
                headerParams[afl.kcm(119548)] = afl.kcm(120078) + VelviLor.EMS5.Client.ApiClient.Base64Encode(this.Configuration.Username + afl.kcm(120154) + this.Configuration.Password);
            }

            // make the HTTP request
            IRestResponse response = (IRestResponse) Configuration.ApiClient.CallApi(path, 
                Method.DELETE, queryParams, postBody, headerParams, formParams, fileParams, pathParams, httpContentType);

            System.Net.HttpStatusCode result = response.StatusCode;
            
            // With no ExceptionFactory set, an error status is not thrown, and the caller must
            // check StatusCode on the returned ApiResponse.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory(afl.kcm(120152), response);
                if (exception != null)
                    throw exception;
            }

            // A delete carries no model in its reply, so Data is always null and only the status
            // and headers are useful.
            return new ApiResponse<Object>((int)response.StatusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                null);
        }

#if EMS5_REPEATED_MEMBERS // repeats the member of the same name in PartnerApi.AddPartnerUserAsync.cs; one copy is built
        public async Task DeletePartnerAsync(string partnerId, string comments = default(string), string executedBy = default(string))
        {
             await DeletePartnerAsyncWithHttpInfo(partnerId, comments, executedBy);

        }
#endif

#if EMS5_REPEATED_MEMBERS // repeats the member of the same name in PartnerApi.AddPartnerUserAsync.cs; one copy is built
        /// <summary>
        /// Async twin of DeletePartnerWithHttpInfo. It builds the same path, headers and
        /// parameters, and only the transport call is awaited.
        /// </summary>
        public async System.Threading.Tasks.Task<ApiResponse<Object>> DeletePartnerAsyncWithHttpInfo(string partnerId, string comments = default(string), string executedBy = default(string))
        {
            // verify the required parameter 'partnerId' is set
            if (partnerId == null)
                throw new VelviLor.EMS5.Client.ApiException(400, afl.kcm(119333));
            
            var path = afl.kcm(119415);

            var pathParams = new Dictionary<string, string>();
            var queryParams = new List<KeyValuePair<string, string>>();
            var headerParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            var formParams = new Dictionary<string, string>();
            var fileParams = new Dictionary<string, FileParameter>();
            // DELETE sends no body, so this stays null even though Content-Type types are still
            // offered.
            object postBody = null;
            

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
                afl.kcm(119446),
                afl.kcm(119461),
                afl.kcm(119477)
            };
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
                afl.kcm(119446),
                afl.kcm(119461)
            };
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            // A null Accept value means no header is added. Otherwise Add throws if DefaultHeader
            // already holds a header under the same name.
            if (httpHeaderAccept != null)
                headerParams.Add(afl.kcm(119489), httpHeaderAccept);

            if (partnerId != null)
                pathParams.Add(afl.kcm(119514), Configuration.ApiClient.ParameterToString(partnerId)); // path parameter
            if (comments != null)
                queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", afl.kcm(119504), comments)); // query parameter
            if (executedBy != null)
                queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", afl.kcm(119527), executedBy)); // query parameter

            // authentication (session_auth) required
            if (!String.IsNullOrEmpty(this.Configuration.Username) || !String.IsNullOrEmpty(this.Configuration.Password))
            {
                headerParams[afl.kcm(119548)] = afl.kcm(120078) + VelviLor.EMS5.Client.ApiClient.Base64Encode(this.Configuration.Username + afl.kcm(120154) + this.Configuration.Password);
            }

            // make the HTTP request
            IRestResponse response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path, 
                Method.DELETE, queryParams, postBody, headerParams, formParams, fileParams, pathParams, httpContentType);

            System.Net.HttpStatusCode result = response.StatusCode;
            
            // With no ExceptionFactory set, an error status is not thrown, and the caller must
            // check StatusCode on the returned ApiResponse.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory(afl.kcm(120152), response);
                if (exception != null)
                    throw exception;
            }

            // A delete carries no model in its reply, so Data is always null and only the status
            // and headers are useful.
            return new ApiResponse<Object>((int)response.StatusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                null);
        }
#endif

        /// <summary>
        /// Discards the status and headers. Failures surface only through ExceptionFactory or the
        /// local 400 checks.
        /// </summary>
        public void DeletePartnerUser(string partnerId, string userId, string comments = default(string), string executedBy = default(string))
        {
        
            DeletePartnerUserWithHttpInfo(partnerId, userId, comments, executedBy);
        }
    
        /// <summary>
        /// Deletes one user of a partner with a blocking DELETE. Both partnerId and userId are
        /// required path values.
        /// </summary>
        public ApiResponse< Object > DeletePartnerUserWithHttpInfo(string partnerId, string userId, string comments = default(string), string executedBy = default(string))
        {
            // verify the required parameter 'partnerId' is set
            if (partnerId == null)
                throw new VelviLor.EMS5.Client.ApiException(400, afl.kcm(119951));
            // verify the required parameter 'userId' is set
            if (userId == null)
                throw new VelviLor.EMS5.Client.ApiException(400, afl.kcm(120041));
            
            var path = afl.kcm(120634);

            var pathParams = new Dictionary<string, string>();
            var queryParams = new List<KeyValuePair<string, string>>();
            var headerParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            var formParams = new Dictionary<string, string>();
            var fileParams = new Dictionary<string, FileParameter>();
            // DELETE sends no body, so this stays null even though Content-Type types are still
            // offered.
            object postBody = null;
            

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
                afl.kcm(120675),
                afl.kcm(120690),
                afl.kcm(120706)
            };
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
                afl.kcm(120675),
                afl.kcm(120690)
            };
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            // A null Accept value means no header is added. Otherwise Add throws if DefaultHeader
            // already holds a header under the same name.
            if (httpHeaderAccept != null)
                headerParams.Add(afl.kcm(120750), httpHeaderAccept);

            if (partnerId != null)
                pathParams.Add(afl.kcm(120327), Configuration.ApiClient.ParameterToString(partnerId)); // path parameter
            if (userId != null)
                pathParams.Add(afl.kcm(141577), Configuration.ApiClient.ParameterToString(userId)); // path parameter
            // Optional query values are sent only when non-null. An empty string is still sent as
            // a parameter.
            if (comments != null)
                queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", afl.kcm(141623), comments)); // query parameter
            if (executedBy != null)
                queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", afl.kcm(141646), executedBy)); // query parameter

            // authentication (session_auth) required
            if (!String.IsNullOrEmpty(this.Configuration.Username) || !String.IsNullOrEmpty(this.Configuration.Password))
            {
                headerParams[afl.kcm(141651)] = afl.kcm(141780) + VelviLor.EMS5.Client.ApiClient.Base64Encode(this.Configuration.Username + afl.kcm(141805) + this.Configuration.Password);
            }

            // make the HTTP request
            IRestResponse response = (IRestResponse) Configuration.ApiClient.CallApi(path, 
                Method.DELETE, queryParams, postBody, headerParams, formParams, fileParams, pathParams, httpContentType);

            System.Net.HttpStatusCode result = response.StatusCode;
            
            // With no ExceptionFactory set, an error status is not thrown, and the caller must
            // check StatusCode on the returned ApiResponse.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory(afl.kcm(141796), response);
                if (exception != null)
                    throw exception;
            }

            // A delete carries no model in its reply, so Data is always null and only the status
            // and headers are useful.
            return new ApiResponse<Object>((int)response.StatusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                null);
        }

#if EMS5_REPEATED_MEMBERS // repeats the member of the same name in PartnerApi.DeletePartnerUserAsync.cs; one copy is built
        public async Task DeletePartnerUserAsync(string partnerId, string userId, string comments = default(string), string executedBy = default(string))
        {
             await DeletePartnerUserAsyncWithHttpInfo(partnerId, userId, comments, executedBy);

        }
#endif

#if EMS5_REPEATED_MEMBERS // repeats the member of the same name in PartnerApi.DeletePartnerUserAsync.cs; one copy is built
        /// <summary>
        /// Async twin of DeletePartnerUserWithHttpInfo. It must build exactly the same request.
        /// </summary>
        public async System.Threading.Tasks.Task<ApiResponse<Object>> DeletePartnerUserAsyncWithHttpInfo(string partnerId, string userId, string comments = default(string), string executedBy = default(string))
        {
            // verify the required parameter 'partnerId' is set
            if (partnerId == null)
                throw new VelviLor.EMS5.Client.ApiException(400, afl.kcm(119951));
            // verify the required parameter 'userId' is set
            if (userId == null)
                throw new VelviLor.EMS5.Client.ApiException(400, afl.kcm(120041));
            
            var path = afl.kcm(120634);

            var pathParams = new Dictionary<string, string>();
            var queryParams = new List<KeyValuePair<string, string>>();
            var headerParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            var formParams = new Dictionary<string, string>();
            var fileParams = new Dictionary<string, FileParameter>();
            // DELETE sends no body, so this stays null even though Content-Type types are still
            // offered.
            object postBody = null;
            

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
                afl.kcm(120675),
                afl.kcm(120690),
                afl.kcm(120706)
            };
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
                afl.kcm(120675),
                afl.kcm(120690)
            };
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            // A null Accept value means no header is added. Otherwise Add throws if DefaultHeader
            // already holds a header under the same name.
            if (httpHeaderAccept != null)
                headerParams.Add(afl.kcm(120750), httpHeaderAccept);

            if (partnerId != null)
                pathParams.Add(afl.kcm(120327), Configuration.ApiClient.ParameterToString(partnerId)); // path parameter
            if (userId != null)
                pathParams.Add(afl.kcm(141577), Configuration.ApiClient.ParameterToString(userId)); // path parameter
            if (comments != null)
                queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", afl.kcm(141623), comments)); // query parameter
            if (executedBy != null)
                queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", afl.kcm(141646), executedBy)); // query parameter

            // authentication (session_auth) required
            if (!String.IsNullOrEmpty(this.Configuration.Username) || !String.IsNullOrEmpty(this.Configuration.Password))
            {
                headerParams[afl.kcm(141651)] = afl.kcm(141780) + VelviLor.EMS5.Client.ApiClient.Base64Encode(this.Configuration.Username + afl.kcm(141805) + this.Configuration.Password);
            }

            // make the HTTP request
            IRestResponse response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path, 
                Method.DELETE, queryParams, postBody, headerParams, formParams, fileParams, pathParams, httpContentType);

            System.Net.HttpStatusCode result = response.StatusCode;
            
            // With no ExceptionFactory set, an error status is not thrown, and the caller must
            // check StatusCode on the returned ApiResponse.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory(afl.kcm(141796), response);
                if (exception != null)
                    throw exception;
            }

            // A delete carries no model in its reply, so Data is always null and only the status
            // and headers are useful.
            return new ApiResponse<Object>((int)response.StatusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                null);
        }
#endif
        /// <summary>
        /// Returns only the deserialized Partner. The status code and headers are dropped, so
        /// callers that need them should use GetPartnerWithHttpInfo.
        /// </summary>
        public Partner GetPartner(string partnerId)
        {
            return GetPartnerWithHttpInfo(partnerId).Data;
        }
    }
}
