/*
 * Three async calls send replacement data for one download to a remote API through
 * Configuration.ApiClient and report the outcome. The two WithHttpInfo methods that send PUT
 * requests share one flow. They reject missing arguments, build header, path, query, form and file
 * collections starting from Configuration.DefaultHeader, and choose content-type and accept
 * values. They add a credentials header when a username or password is set, await CallApiAsync,
 * and let ExceptionFactory turn the response into an exception. ReplaceDownloadAsyncWithHttpInfo
 * follows the same steps but sends POST, passes the id as a query value and deserializes the
 * reply. ReplaceAssociatedProductAsync and ReplaceDownloadAsync await their WithHttpInfo variants
 * and drop the wrapper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RestSharp;
using VelviLor.EMS5.Client;
using VelviLor.EMS5.Model;
namespace VelviLor.EMS5.Api
{
    public partial class DownloadApi : IDownloadApi, IApiAccessor
    {
        
        /// <summary>
        /// Sends the AssociatedDownloads body with PUT for the given id. It returns only the status
        /// code and headers; the data slot of the ApiResponse is always null.
        /// </summary>
        public async System.Threading.Tasks.Task<VelviLor.EMS5.Client.ApiResponse<object>> ReplaceAssociatedDownloadAsyncWithHttpInfo (string downloadId, VelviLor.EMS5.Model.AssociatedDownloads body)
        {
            // Both null checks throw ApiException with status 400 before anything is built, so a
            // missing argument never reaches the network.
            if (downloadId == null)
                throw new ApiException(400, afl.kcm(75637));
            if (body == null)
                throw new ApiException(400, afl.kcm(80138));
            var path = afl.kcm(80212);
            var PathParams = new Dictionary<String, String>();
            // Copying DefaultHeader into a new dictionary keeps the accept and credentials entries
            // added below out of the shared configuration.
            var HeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var FormParams = new Dictionary<String, String>();
            var FileParams = new Dictionary<String, FileParameter>();
            var QueryParams = new List<KeyValuePair<String, String>>();
            String[] HttpContentTypes = new String[] {
            afl.kcm(80285),
            afl.kcm(80300),
            afl.kcm(81841)
            };
            // The content type is chosen from three candidates and only the chosen one is passed
            // on to CallApiAsync.
            String HttpContentType = Configuration.ApiClient.SelectHeaderContentType(HttpContentTypes);
            String[] HttpAccepts = new String[] {
            afl.kcm(80285),
            afl.kcm(80300)
            };
            String HttpAccept = Configuration.ApiClient.SelectHeaderAccept(HttpAccepts);
            // The accept header is added only when a value was selected. Dictionary.Add throws if
            // DefaultHeader already holds the same key, unlike the indexer used for the
            // credentials header.
            if (HttpAccept != null)
                HeaderParams.Add(afl.kcm(81885), HttpAccept);
            // The id is converted with ParameterToString and stored by name in PathParams, which
            // goes to CallApiAsync together with the path.
            if (downloadId != null)
                PathParams.Add(afl.kcm(81878), Configuration.ApiClient.ParameterToString(downloadId)); // path parameter
            object postBody = body;
            // A byte array body is sent as it is; any other type is serialized first. Body is
            // already known to be non-null here.
            if (body != null && body.GetType() != typeof(byte[]))
            {
                postBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            // The credentials header is written when either value is non-empty. For example,
            // username "u" with an empty password still encodes "u" followed by the separator. The
            // indexer overwrites any default header under that key.
            if (!String.IsNullOrEmpty(Configuration.Username) || !String.IsNullOrEmpty(Configuration.Password))
                HeaderParams[afl.kcm(81899)] = afl.kcm(81917) + ApiClient.Base64Encode(Configuration.Username + afl.kcm(81910) + Configuration.Password);
            // The query, form and file collections stay empty for this PUT.
            var response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path, Method.PUT, QueryParams, postBody, HeaderParams, FormParams, FileParams, PathParams, HttpContentType);
            int statusCode = (int) response.StatusCode;
            // ExceptionFactory gets a name string and the response. A null return lets the
            // response through; anything else is thrown here.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory(afl.kcm(81908), response);
                if (exception != null) throw exception;
            }
            // ToDictionary throws if two response headers share a name.
            return new VelviLor.EMS5.Client.ApiResponse<object>(statusCode, response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()), null);
        }
        
        /// <summary>
        /// The ApiResponse is awaited and discarded, so callers see only completion or an
        /// exception.
        /// </summary>
        public async System.Threading.Tasks.Task ReplaceAssociatedProductAsync (string downloadId, VelviLor.EMS5.Model.AssociatedProducts body)
        {
            await ReplaceAssociatedProductAsyncWithHttpInfo(downloadId, body);
        }
        
        /// <summary>
        /// Follows the same steps as the associated-download PUT, but with an AssociatedProducts
        /// body and its own strings. The data slot of the result is again null.
        /// </summary>
        public async System.Threading.Tasks.Task<VelviLor.EMS5.Client.ApiResponse<object>> ReplaceAssociatedProductAsyncWithHttpInfo (string downloadId, VelviLor.EMS5.Model.AssociatedProducts body)
        {
            if (downloadId == null)
                throw new ApiException(400, afl.kcm(79894));
            if (body == null)
                throw new ApiException(400, afl.kcm(79985));
            var path = afl.kcm(80092);
            var PathParams = new Dictionary<String, String>();
            var HeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var FormParams = new Dictionary<String, String>();
            var FileParams = new Dictionary<String, FileParameter>();
            var QueryParams = new List<KeyValuePair<String, String>>();
            String[] HttpContentTypes = new String[] {
            afl.kcm(80646),
            afl.kcm(80661),
            afl.kcm(80776)
            };
            String HttpContentType = Configuration.ApiClient.SelectHeaderContentType(HttpContentTypes);
            String[] HttpAccepts = new String[] {
            afl.kcm(80646),
            afl.kcm(80661),
            };
            String HttpAccept = Configuration.ApiClient.SelectHeaderAccept(HttpAccepts);
            if (HttpAccept != null)
                HeaderParams.Add(afl.kcm(80865), HttpAccept);
            if (downloadId != null)
                PathParams.Add(afl.kcm(80431), Configuration.ApiClient.ParameterToString(downloadId)); // path parameter
            object postBody = body;
            if (body != null && body.GetType() != typeof(byte[]))
            {
                postBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            if (!String.IsNullOrEmpty(Configuration.Username) || !String.IsNullOrEmpty(Configuration.Password))
                HeaderParams[afl.kcm(80507)] = afl.kcm(80525) + ApiClient.Base64Encode(Configuration.Username + afl.kcm(80518) + Configuration.Password);
            var response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path, Method.PUT, QueryParams, postBody, HeaderParams, FormParams, FileParams, PathParams, HttpContentType);
            int statusCode = (int) response.StatusCode;
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory(afl.kcm(80516), response);
                if (exception != null) throw exception;
            }
            return new VelviLor.EMS5.Client.ApiResponse<object>(statusCode, response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()), null);
        }

        
        /// <summary>
        /// Unwraps the result and returns only the deserialized Download, dropping status and
        /// headers.
        /// </summary>
        public async System.Threading.Tasks.Task<Download> ReplaceDownloadAsync (string downloadId, VelviLor.EMS5.Model.Download body, bool? returnResource)
        {
            VelviLor.EMS5.Client.ApiResponse<Download> response = await ReplaceDownloadAsyncWithHttpInfo(downloadId, body, returnResource);
            return response.Data;
        }
        
        /// <summary>
        /// Unlike the two PUT methods, this sends POST. It adds the id as a query value, passes
        /// null for path parameters and returns a deserialized Download.
        /// </summary>
        public async System.Threading.Tasks.Task<VelviLor.EMS5.Client.ApiResponse<Download>> ReplaceDownloadAsyncWithHttpInfo (string downloadId, VelviLor.EMS5.Model.Download body, bool? returnResource)
        {
            // verify the required parameter 'downloadId' is set
            if (downloadId == null)
                throw new ApiException(400, afl.kcm(76454));
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, afl.kcm(76319));
            var path = afl.kcm(76226);
            // query params
            var queryParams = new List<KeyValuePair<String, String>>();
            var headerParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            object postBody = null;
            // header params
            String[] httpContentTypes = new String[] {
                afl.kcm(76249),
                afl.kcm(76222),
                afl.kcm(76296)
            };
            String httpContentType = this.Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);
            // header params
            String[] httpAccepts = new String[] {
                afl.kcm(76249),
                afl.kcm(76222),
            };
            String httpAccept = this.Configuration.ApiClient.SelectHeaderAccept(httpAccepts);
            if (httpAccept != null)
                headerParams.Add(afl.kcm(76324), httpAccept);
            // The id is added as given, without ParameterToString. returnResource is added only
            // when it has a value and is converted, so null leaves it out of the query.
            if (downloadId != null) queryParams.Add(new KeyValuePair<String, String>(afl.kcm(76247), downloadId)); // query parameter
            if (returnResource != null) queryParams.Add(new KeyValuePair<String, String>(afl.kcm(76340), Configuration.ApiClient.ParameterToString(returnResource))); // query parameter
            // The model object goes to CallApiAsync directly, without the byte-array check or the
            // Serialize call used in the other methods.
            postBody = body;
            if (!String.IsNullOrEmpty(Configuration.Username) || !String.IsNullOrEmpty(Configuration.Password))
                headerParams[afl.kcm(76383)] = afl.kcm(76355) + ApiClient.Base64Encode(Configuration.Username + afl.kcm(76233) + Configuration.Password);
            // make the HTTP request
            var response = (IRestResponse) await this.Configuration.ApiClient.CallApiAsync(path, Method.POST, queryParams, postBody, headerParams, formParams, fileParams,
            null, httpContentType);
            int statusCode = (int)response.StatusCode;
            if (ExceptionFactory != null)
            {
                // As above, a non-null exception from the factory stops the call before
                // deserialization.
                Exception exception = ExceptionFactory(afl.kcm(76197), response);
                if (exception != null) throw exception;
            }
            // The response is deserialized as a Download and cast, then wrapped with the status
            // code and a header dictionary built the same way as above.
            return new VelviLor.EMS5.Client.ApiResponse<Download>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (Download)Configuration.ApiClient.Deserialize(response, typeof(Download)));
            
        }
    }
}
