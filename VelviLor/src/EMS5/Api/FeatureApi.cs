using System;
using System.Net;
using System.Linq;
using System.Collections.Generic;
using RestSharp;
using Newtonsoft.Json;
using VelviLor.EMS5.Client;
using VelviLor.EMS5.Model;

namespace VelviLor.EMS5.Api {
    public partial class FeatureApi : IFeatureApi, IApiAccessor {
        /// <summary>
        /// Update selected Feature properties.
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="featureId">Identifier of the Feature. It can be Feature code, Feature name or tuple containing of License Model name and Feature name or code divided by pipe character (e.g. \&quot;My_License | www\&quot;). | </param>
        /// <param name="body"></param>
        /// <returns>Task of ApiResponse</returns>
        public async System.Threading.Tasks.Task<VelviLor.EMS5.Client.ApiResponse<Object>> PartialUpdateFeatureLisenceModelsAsyncWithHttpInfo (string featureId, FeatureLicenseModels body)
        {
            // verify the required parameter 'featureId' is set
            if (featureId == null)
                throw new ApiException(400, "Missing required parameter 'featureId' when calling PartialUpdateFeatureLisenceModels");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling PartialUpdateFeatureLisenceModels");

            // The path has no {format} placeholder, so the Replace further down leaves it as
            // "/Features/{featureId}".
            var localVarPath = "/Features/{featureId}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            // Dictionary.Add throws ArgumentException if Configuration.DefaultHeader already holds
            // a "Content-Type" key. The same applies to the "Accept" key added below.
            localVarHeaderParams.Add("Content-Type", "application/json");
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
                "application/json"
            };
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                "application/json",
                "text/json"
            };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add("Accept", localVarHttpHeaderAccept);

            // set "format" to json by default
            // e.g. /pet/{petId}.{format} becomes /pet/{petId}.json
            localVarPath = localVarPath.Replace("{" + "format" + "}", "json");

                // Reaching this line means featureId is non-null. Its string form, which may be a
                // code, a name or a "model | feature" pair with a pipe, is registered as the value
                // for the {featureId} placeholder in the path.
                if (featureId != null) localVarPathParams.Add("featureId", Configuration.ApiClient.ParameterToString(featureId)); // path parameter
            if (body != null && body.GetType() != typeof(byte[]))
            {
                // The model is serialized by the shared ApiClient before the call, so the PATCH
                // body goes out as a JSON payload rather than as an object.
                localVarPostBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                localVarPostBody = body; // byte array
            }

            // authentication (basic) required
            if (!String.IsNullOrEmpty(this.Configuration.Username) || !String.IsNullOrEmpty(this.Configuration.Password))
            {
                // The header value is "Basic " followed by the Base64 of "username:password"
                // joined with a colon. As in the other calls, the header is added when either
                // value is non-empty; otherwise any Authorization entry from DefaultHeader is
                // kept.
                localVarHeaderParams["Authorization"] = "Basic " + VelviLor.EMS5.Client.ApiClient.Base64Encode(this.Configuration.Username + ":" + this.Configuration.Password);
            }

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
              	Method.PATCH, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
              	localVarPathParams, localVarHttpContentType);

            // handle known exceptions
            var status = localVarResponse.StatusCode;
            // The factory sees the raw response before anything is deserialized. A null result
            // means the response is accepted, and the method then goes on to build the
            // ApiResponse.
            if (ExceptionFactory != null)
            {
                // The operation name passed here is the key the factory receives. Keep it in step
                // with the operation, or a factory that switches on the name will not match it.
                var exception = ExceptionFactory("PartialUpdateFeatureLisenceModels", localVarResponse);
                if (exception != null) throw exception;
            }

            // ToDictionary throws ArgumentException if the response carries two headers with the
            // same name. Null header values become empty strings instead of failing on ToString.
            return new ApiResponse<Object>((int) status,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value != null ? x.Value.ToString() : String.Empty),
                
                (Object) Configuration.ApiClient.Deserialize(localVarResponse, typeof(Object)));
            
        }

        /// <summary>
        /// Returns a collection of resources.
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"> (optional)</param>
        /// <param name="identifier"> (optional)</param>
        /// <param name="licenseModelName"> (optional)</param>
        /// <param name="licenseModelId"> (optional)</param>
        /// <param name="namespaceId"> (optional)</param>
        /// <param name="namespaceName"> (optional)</param>
        /// <param name="name"> (optional)</param>
        /// <param name="version"> (optional)</param>
        /// <param name="externalId"> (optional)</param>
        /// <param name="refId1"> (optional)</param>
        /// <param name="refId2"> (optional)</param>
        /// <param name="pageStartIndex"> (optional)</param>
        /// <param name="pageSize"> (optional)</param>
        /// <param name="searchPattern"> (optional)</param>
        /// <param name="sortByAsc"> (optional)</param>
        /// <param name="sortByDesc"> (optional)</param>
        /// <param name="creationDateFrom"> (optional)</param>
        /// <param name="creationDateTo"> (optional)</param>
        /// <param name="raw"> (optional)</param>
        /// <param name="embed"> (optional)</param>
        /// <returns>Features</returns>
        public Features SearchFeatures (string id = null, uint? identifier = null, string licenseModelName = null, string licenseModelId = null, string namespaceId = null, string namespaceName = null, string name = null, string version = null, string externalId = null, string refId1 = null, string refId2 = null, uint? pageStartIndex = null, uint? pageSize = null, string searchPattern = null, string sortByAsc = null, string sortByDesc = null, string creationDateFrom = null, string creationDateTo = null, string raw = null, string embed = null)
        {
             // This is a thin wrapper that drops the status code and headers and returns only the
             // deserialized body. Errors surface from the WithHttpInfo call.
             ApiResponse<Features> localVarResponse = SearchFeaturesWithHttpInfo(id, identifier, licenseModelName, licenseModelId, namespaceId, namespaceName, name, version, externalId, refId1, refId2, pageStartIndex, pageSize, searchPattern, sortByAsc, sortByDesc, creationDateFrom, creationDateTo, raw, embed);
             // Data is whatever Deserialize produced for Features, which may be null when the
             // response body is empty.
             return localVarResponse.Data;
        }

        /// <summary>
        /// Returns a collection of resources.
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"> (optional)</param>
        /// <param name="identifier"> (optional)</param>
        /// <param name="licenseModelName"> (optional)</param>
        /// <param name="licenseModelId"> (optional)</param>
        /// <param name="namespaceId"> (optional)</param>
        /// <param name="namespaceName"> (optional)</param>
        /// <param name="name"> (optional)</param>
        /// <param name="version"> (optional)</param>
        /// <param name="externalId"> (optional)</param>
        /// <param name="refId1"> (optional)</param>
        /// <param name="refId2"> (optional)</param>
        /// <param name="pageStartIndex"> (optional)</param>
        /// <param name="pageSize"> (optional)</param>
        /// <param name="searchPattern"> (optional)</param>
        /// <param name="sortByAsc"> (optional)</param>
        /// <param name="sortByDesc"> (optional)</param>
        /// <param name="creationDateFrom"> (optional)</param>
        /// <param name="creationDateTo"> (optional)</param>
        /// <param name="raw"> (optional)</param>
        /// <param name="embed"> (optional)</param>
        /// <returns>ApiResponse of Features</returns>
        public VelviLor.EMS5.Client.ApiResponse< Features > SearchFeaturesWithHttpInfo (string id = null, uint? identifier = null, string licenseModelName = null, string licenseModelId = null, string namespaceId = null, string namespaceName = null, string name = null, string version = null, string externalId = null, string refId1 = null, string refId2 = null, uint? pageStartIndex = null, uint? pageSize = null, string searchPattern = null, string sortByAsc = null, string sortByDesc = null, string creationDateFrom = null, string creationDateTo = null, string raw = null, string embed = null)
        {

            // The search takes no path placeholders, so every filter, paging and sorting option
            // travels as a query parameter.
            var localVarPath = "/Features";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
                "application/json",
                "text/json"
            };
            // This is a GET with no body, so the chosen Content-Type is passed along but has no
            // payload to describe.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                "application/json",
                "text/json"
            };
            // Accept is added only when the selector returns a value. A null result leaves any
            // Accept from DefaultHeader in place.
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            // Add throws if DefaultHeader already contains "Accept".
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add("Accept", localVarHttpHeaderAccept);

            // Each filter is sent only when it is non-null, so a null argument means the filter is
            // absent rather than sent empty. Parameters are appended in the order of these lines.
            // AddRange lets one argument expand to several key/value pairs.
            if (id != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "id", id)); // query parameter
            // identifier is a uint?, so only values from 0 to 4294967295 can be sent, and 0 is
            // still sent because only null is skipped.
            if (identifier != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "identifier", identifier)); // query parameter
            if (licenseModelName != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "licenseModelName", licenseModelName)); // query parameter
            if (licenseModelId != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "licenseModelId", licenseModelId)); // query parameter
            if (namespaceId != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "namespaceId", namespaceId)); // query parameter
            if (namespaceName != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "namespaceName", namespaceName)); // query parameter
            if (name != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "name", name)); // query parameter
            if (version != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "version", version)); // query parameter
            if (externalId != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "externalId", externalId)); // query parameter
            if (refId1 != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "refId1", refId1)); // query parameter
            if (refId2 != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "refId2", refId2)); // query parameter
            // pageStartIndex and pageSize are unsigned, so negative paging values cannot be
            // expressed. Leaving either null lets the server apply its own paging.
            if (pageStartIndex != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "pageStartIndex", pageStartIndex)); // query parameter
            if (pageSize != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "pageSize", pageSize)); // query parameter
            if (searchPattern != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "searchPattern", searchPattern)); // query parameter
            // sortByAsc and sortByDesc are independent, so both may be sent in one request. How
            // they combine is up to the server.
            if (sortByAsc != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "sortByAsc", sortByAsc)); // query parameter
            if (sortByDesc != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "sortByDesc", sortByDesc)); // query parameter
            // The creation dates are passed as strings without parsing, so their format reaches
            // the server exactly as the caller wrote it.
            if (creationDateFrom != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "creationDateFrom", creationDateFrom)); // query parameter
            if (creationDateTo != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "creationDateTo", creationDateTo)); // query parameter
            if (raw != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "raw", raw)); // query parameter
            if (embed != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "embed", embed)); // query parameter

            // authentication (basic) required
            if (!String.IsNullOrEmpty(this.Configuration.Username) || !String.IsNullOrEmpty(this.Configuration.Password))
            {
                // This builds the same "Basic " plus Base64 of "username:password" value, written
                // with the indexer so it replaces any Authorization entry copied from
                // DefaultHeader.
                localVarHeaderParams["Authorization"] = "Basic " + VelviLor.EMS5.Client.ApiClient.Base64Encode(this.Configuration.Username + ":" + this.Configuration.Password);
            }

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);

            // The status is captured as an int before the factory runs, so the returned
            // ApiResponse reports it even when the body fails to deserialize.
            int localVarStatusCode = (int) localVarResponse.StatusCode;

            // handle known exceptions
            if (ExceptionFactory != null)
            {
                // The sync and async search both report the name "SearchFeatures", so a factory
                // cannot tell them apart by name.
                var exception = ExceptionFactory("SearchFeatures", localVarResponse);
                if (exception != null) throw exception;
            }

            // ToDictionary throws if two response headers share a name.
            return new ApiResponse<Features>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (Features) Configuration.ApiClient.Deserialize(localVarResponse, typeof(Features)));
            
        }

#if EMS5_REPEATED_MEMBERS // repeats the member of the same name in FeatureApi.PatchFeatureLicenseModelsAsyncWithHttpInfo.cs; one copy is built
        /// <summary>
        /// Returns a collection of resources.
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"> (optional)</param>
        /// <param name="identifier"> (optional)</param>
        /// <param name="licenseModelName"> (optional)</param>
        /// <param name="licenseModelId"> (optional)</param>
        /// <param name="namespaceId"> (optional)</param>
        /// <param name="namespaceName"> (optional)</param>
        /// <param name="name"> (optional)</param>
        /// <param name="version"> (optional)</param>
        /// <param name="externalId"> (optional)</param>
        /// <param name="refId1"> (optional)</param>
        /// <param name="refId2"> (optional)</param>
        /// <param name="pageStartIndex"> (optional)</param>
        /// <param name="pageSize"> (optional)</param>
        /// <param name="searchPattern"> (optional)</param>
        /// <param name="sortByAsc"> (optional)</param>
        /// <param name="sortByDesc"> (optional)</param>
        /// <param name="creationDateFrom"> (optional)</param>
        /// <param name="creationDateTo"> (optional)</param>
        /// <param name="raw"> (optional)</param>
        /// <param name="embed"> (optional)</param>
        /// <returns>Task of Features</returns>
        public async System.Threading.Tasks.Task<Features> SearchFeaturesAsync (string id = null, uint? identifier = null, string licenseModelName = null, string licenseModelId = null, string namespaceId = null, string namespaceName = null, string name = null, string version = null, string externalId = null, string refId1 = null, string refId2 = null, uint? pageStartIndex = null, uint? pageSize = null, string searchPattern = null, string sortByAsc = null, string sortByDesc = null, string creationDateFrom = null, string creationDateTo = null, string raw = null, string embed = null)
        {
             // This is the async twin of SearchFeatures. Awaiting here lets an ApiException from
             // the factory surface at the caller's await.
             ApiResponse<Features> localVarResponse = await SearchFeaturesAsyncWithHttpInfo(id, identifier, licenseModelName, licenseModelId, namespaceId, namespaceName, name, version, externalId, refId1, refId2, pageStartIndex, pageSize, searchPattern, sortByAsc, sortByDesc, creationDateFrom, creationDateTo, raw, embed);
                return localVarResponse.Data;

        }
#endif

#if EMS5_REPEATED_MEMBERS // repeats the member of the same name in FeatureApi.PatchFeatureLicenseModelsAsyncWithHttpInfo.cs; one copy is built
        /// <summary>
        /// Returns a collection of resources.
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"> (optional)</param>
        /// <param name="identifier"> (optional)</param>
        /// <param name="licenseModelName"> (optional)</param>
        /// <param name="licenseModelId"> (optional)</param>
        /// <param name="namespaceId"> (optional)</param>
        /// <param name="namespaceName"> (optional)</param>
        /// <param name="name"> (optional)</param>
        /// <param name="version"> (optional)</param>
        /// <param name="externalId"> (optional)</param>
        /// <param name="refId1"> (optional)</param>
        /// <param name="refId2"> (optional)</param>
        /// <param name="pageStartIndex"> (optional)</param>
        /// <param name="pageSize"> (optional)</param>
        /// <param name="searchPattern"> (optional)</param>
        /// <param name="sortByAsc"> (optional)</param>
        /// <param name="sortByDesc"> (optional)</param>
        /// <param name="creationDateFrom"> (optional)</param>
        /// <param name="creationDateTo"> (optional)</param>
        /// <param name="raw"> (optional)</param>
        /// <param name="embed"> (optional)</param>
        /// <returns>Task of ApiResponse (Features)</returns>
        public async System.Threading.Tasks.Task<VelviLor.EMS5.Client.ApiResponse<Features>> SearchFeaturesAsyncWithHttpInfo (string id = null, uint? identifier = null, string licenseModelName = null, string licenseModelId = null, string namespaceId = null, string namespaceName = null, string name = null, string version = null, string externalId = null, string refId1 = null, string refId2 = null, uint? pageStartIndex = null, uint? pageSize = null, string searchPattern = null, string sortByAsc = null, string sortByDesc = null, string creationDateFrom = null, string creationDateTo = null, string raw = null, string embed = null)
        {

            // This path matches the synchronous search. Keep the two in step when filters or paths
            // change.
            var localVarPath = "/Features";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
            };
            // The content-type list is empty here, so the selector decides what to send for a
            // bodyless GET.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                "application/json",
                "text/json"
            };
            // Same Accept list as the synchronous search, so both variants negotiate the same
            // response formats.
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            // Add throws if DefaultHeader already contains "Accept".
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add("Accept", localVarHttpHeaderAccept);

            // set "format" to json by default
            // e.g. /pet/{petId}.{format} becomes /pet/{petId}.json
            localVarPath = localVarPath.Replace("{" + "format" + "}", "json");

            // The filter order and null-skipping match the synchronous search line for line, so
            // both variants build the same query string for the same arguments.
            if (id != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "id", id)); // query parameter
            if (identifier != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "identifier", identifier)); // query parameter
            if (licenseModelName != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "licenseModelName", licenseModelName)); // query parameter
            if (licenseModelId != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "licenseModelId", licenseModelId)); // query parameter
            if (namespaceId != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "namespaceId", namespaceId)); // query parameter
            if (namespaceName != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "namespaceName", namespaceName)); // query parameter
            if (name != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "name", name)); // query parameter
            if (version != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "version", version)); // query parameter
            if (externalId != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "externalId", externalId)); // query parameter
            if (refId1 != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "refId1", refId1)); // query parameter
            if (refId2 != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "refId2", refId2)); // query parameter
            // A pageSize of 0 is still sent, because only null is omitted.
            if (pageStartIndex != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "pageStartIndex", pageStartIndex)); // query parameter
            if (pageSize != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "pageSize", pageSize)); // query parameter
            if (searchPattern != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "searchPattern", searchPattern)); // query parameter
            if (sortByAsc != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "sortByAsc", sortByAsc)); // query parameter
            if (sortByDesc != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "sortByDesc", sortByDesc)); // query parameter
            if (creationDateFrom != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "creationDateFrom", creationDateFrom)); // query parameter
            if (creationDateTo != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "creationDateTo", creationDateTo)); // query parameter
            if (raw != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "raw", raw)); // query parameter
            if (embed != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "embed", embed)); // query parameter

            // authentication (basic) required
            if (!String.IsNullOrEmpty(this.Configuration.Username) || !String.IsNullOrEmpty(this.Configuration.Password))
            {
                // This is sent when either Username or Password is non-empty, as by the
                // synchronous search, and it overwrites any Authorization entry from DefaultHeader.
                localVarHeaderParams["Authorization"] = "Basic " + VelviLor.EMS5.Client.ApiClient.Base64Encode(this.Configuration.Username + ":" + this.Configuration.Password);
            }

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);

            // The status code is read before the factory check, for the same reason as in the
            // synchronous variant.
            int localVarStatusCode = (int) localVarResponse.StatusCode;

            // handle known exceptions
            if (ExceptionFactory != null)
            {
                // The factory receives the full response and decides whether it is an error. A
                // non-null exception is thrown from inside the awaited task.
                var exception = ExceptionFactory("SearchFeatures", localVarResponse);
                if (exception != null) throw exception;
            }

            // Null header values map to empty strings here. Duplicate header names still make
            // ToDictionary throw.
            return new ApiResponse<Features>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value != null ? x.Value.ToString() : String.Empty),
                (Features) Configuration.ApiClient.Deserialize(localVarResponse, typeof(Features)));
            
        }
#endif

        /// <summary>
        /// Update selected Feature properties.
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="featureId">Identifier of the Feature. It can be Feature code, Feature name or tuple containing of License Model name and Feature name or code divided by pipe character (e.g. \&quot;My_License | www\&quot;). | </param>
        /// <param name="body"></param>
        /// <param name="returnResource"> (optional, default to false)</param>
        /// <returns>Feature</returns>
        public Feature UpdateFeature (string featureId, Feature body, bool? returnResource = null)
        {
             // returnResource defaults to null rather than false at this level, so leaving it out
             // lets the callee decide whether the query flag is sent at all.
             ApiResponse<Feature> localVarResponse = UpdateFeatureWithHttpInfo(featureId, body, returnResource);
             // Data can be null when the server returns no resource, for example when
             // returnResource is not requested.
             return localVarResponse.Data;
        }
    }
}
