using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RestSharp;
using VelviLor.EMS5.Client;
using VelviLor.EMS5.Model;

namespace VelviLor.EMS5.Api
{
  public partial class EntitlementApi : IEntitlementApi
  {
    /// <summary>
    /// Synchronous form of the named-user listing. It throws only for a null pkId or when
    /// ExceptionFactory returns an exception; any other status is returned with whatever
    /// Deserialize produced.
    /// </summary>
    public ApiResponse<NamedUsers> GetNameUsersWithHttpInfo(string pkId, uint? pageStartIndex = default, uint? pageSize = default)
    {
      // A null check is needed because pkId fills the single path segment. An empty string passes
      // this check and is still sent.
      if (pkId == null)
        throw new ApiException(400, "Missing required parameter 'pkId' when calling GetNameUsers");

      // The "{pkId}" placeholder is filled from localVarPathParams by key, so the key added below
      // must stay spelled exactly "pkId".
      var localVarPath = "/ems/v5/entitlementLineItems/{pkId}/namedUsers";
      var localVarPathParams = new Dictionary<string, string>();
      var localVarQueryParams = new List<KeyValuePair<string, string>>();
      // Copying DefaultHeader keeps per-call Accept and Authorization entries out of the shared
      // configuration.
      var localVarHeaderParams = new Dictionary<string, string>(Configuration.DefaultHeader);
      var localVarFormParams = new Dictionary<string, string>();
      var localVarFileParams = new Dictionary<string, FileParameter>();
      Object localVarPostBody = null;

      // to determine the Accept header
      string[] localVarHttpHeaderAccepts = new string[] { "application/json", "application/json;charset=utf-8" };
      // SelectHeaderAccept chooses from the listed types. When it returns null, no Accept header
      // is added at all.
      String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
      // This uses Dictionary.Add, so it throws if DefaultHeader already holds an "Accept" key.
      // Authorization below uses the indexer and overwrites instead.
      if (localVarHttpHeaderAccept != null)
        localVarHeaderParams.Add("Accept", localVarHttpHeaderAccept);

      // This check always passes after the guard above; it keeps the per-parameter pattern
      // uniform.
      if (pkId != null) localVarPathParams.Add("pkId", Configuration.ApiClient.ParameterToString(pkId)); // path parameter

      // Only null is skipped, so an explicit 0 is still sent as pageStartIndex=0. Leaving the
      // value null lets the server choose its own start.
      if (pageStartIndex != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "pageStartIndex", pageStartIndex)); // query parameter

      // Omitting pageSize leaves the page length to the server. A value of 0 is sent as given.
      if (pageSize != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "pageSize", pageSize)); // query parameter


      // to determine the Content-Type header
      String[] localVarHttpHeaderContentTypes = new String[] { "application/json", "application/json;charset=utf-8" };
      // A GET sends no body, so this only feeds CallApi's signature.
      String localVarHttpHeaderContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpHeaderContentTypes);

      // authentication (basicAuth) required
      // http basic authentication required
      if (!String.IsNullOrEmpty(Configuration.Username) || !String.IsNullOrEmpty(Configuration.Password))
      {
        // Credentials are sent only if at least one of them is non-empty. With Username "u" and an
        // empty Password, the encoded text is "u:". The indexer replaces any Authorization entry
        // taken from DefaultHeader.
        localVarHeaderParams["Authorization"] = "Basic " + ApiClient.Base64Encode(Configuration.Username + ":" + Configuration.Password);
      }

      // make the HTTP request
      IRestResponse localVarResponse = (IRestResponse)Configuration.ApiClient.CallApi(localVarPath,
          Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
          localVarPathParams, localVarHttpHeaderContentType);

      // The status is captured before the factory check so it can be returned on non-throwing
      // paths, including error codes.
      int localVarStatusCode = (int)localVarResponse.StatusCode;

      // With no ExceptionFactory, HTTP errors never throw here; callers must inspect the status
      // code.
      if (ExceptionFactory != null)
      {
        // The operation name passed here identifies the call in the factory's exception message.
        Exception exception = ExceptionFactory("GetNameUsers", localVarResponse);
        // A null result means the factory accepted the response, and the normal return follows.
        if (exception != null) throw exception;
      }

      // ToDictionary throws if the response carries two headers with the same name, so repeated
      // headers cannot be returned through this map.
      return new ApiResponse<VelviLor.EMS5.Model.NamedUsers>(localVarStatusCode,
          localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
          (VelviLor.EMS5.Model.NamedUsers)Configuration.ApiClient.Deserialize(localVarResponse, typeof(VelviLor.EMS5.Model.NamedUsers)));

    }

    /// <summary>
    /// Gets a list of named users for a single entitlement. Provides information about the named user, when they were added to the named user list, and when they were last updated.  This support the following functions:    - List a product key&#39;s named users   - List a specific named user within a product key    A named user can be added, deleted, and/or updated using the POST method.  Using this method, you can:  - provide the named user email address  - update the named user  - add the named user to the named users list  - delete the named user from the named user list     A successful POST returns a 201 Created and the Location header is set to the resource.
    /// </summary>
    /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="pkId">Product key identifier</param>
    /// <param name="pageStartIndex">Pagination offset. (optional)</param>
    /// <param name="pageSize">Maximum number of results per page. (optional)</param>
    /// <returns>Task of NamedUsers</returns>
    public async Task<VelviLor.EMS5.Model.NamedUsers> GetNameUsersAsync(string pkId, uint? pageStartIndex = default, uint? pageSize = default)
    {

      // The await propagates any ApiException from the WithHttpInfo call unchanged.
      ApiResponse<VelviLor.EMS5.Model.NamedUsers> localVarResponse = await GetNameUsersAsyncWithHttpInfo(pkId, pageStartIndex, pageSize);
      // Only the body is returned; the status and headers are discarded.
      return localVarResponse.Data;

    }

    /// <summary>
    /// Gets a list of named users for a single entitlement. Provides information about the named user, when they were added to the named user list, and when they were last updated.  This support the following functions:    - List a product key&#39;s named users   - List a specific named user within a product key    A named user can be added, deleted, and/or updated using the POST method.  Using this method, you can:  - provide the named user email address  - update the named user  - add the named user to the named users list  - delete the named user from the named user list     A successful POST returns a 201 Created and the Location header is set to the resource.
    /// </summary>
    /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="pkId">Product key identifier</param>
    /// <param name="pageStartIndex">Pagination offset. (optional)</param>
    /// <param name="pageSize">Maximum number of results per page. (optional)</param>
    /// <returns>Task of ApiResponse (NamedUsers)</returns>
    public async Task<ApiResponse<VelviLor.EMS5.Model.NamedUsers>> GetNameUsersAsyncWithHttpInfo(string pkId, uint? pageStartIndex = default, uint? pageSize = default)
    {
      // This mirrors the synchronous guard, so the same null pkId fails before any network call.
      if (pkId == null)
        throw new ApiException(400, "Missing required parameter 'pkId' when calling GetNameUsers");

      // The path and parameters must stay identical to the synchronous version so that both forms
      // hit the same resource.
      var localVarPath = "/ems/v5/entitlementLineItems/{pkId}/namedUsers";
      var localVarPathParams = new Dictionary<string, string>();
      var localVarQueryParams = new List<KeyValuePair<string, string>>();
      // The headers are copied for each call because concurrent async calls would otherwise share
      // and mutate one dictionary.
      var localVarHeaderParams = new Dictionary<string, string>(Configuration.DefaultHeader);
      var localVarFormParams = new Dictionary<string, string>();
      var localVarFileParams = new Dictionary<string, FileParameter>();
      Object localVarPostBody = null;

      // to determine the Accept header
      String[] localVarHttpHeaderAccepts = new String[] { 
                "application/json",
                "application/json;charset=utf-8"
            };
      // A null selection leaves the request without an Accept header.
      String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
      if (localVarHttpHeaderAccept != null)
        localVarHeaderParams.Add("Accept", localVarHttpHeaderAccept);

      if (pkId != null) localVarPathParams.Add("pkId", Configuration.ApiClient.ParameterToString(pkId)); // path parameter

      // A null pageStartIndex omits the query key entirely, while 0 is sent.
      if (pageStartIndex != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "pageStartIndex", pageStartIndex)); // query parameter

      // A null pageSize omits the key, so the server default applies.
      if (pageSize != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "pageSize", pageSize)); // query parameter


      // to determine the Content-Type header
      String[] localVarHttpHeaderContentTypes = new String[] {
                "application/json",
                "application/json;charset=utf-8"
            };
      // The request has no body; this value is passed only because CallApiAsync requires it.
      String localVarHttpHeaderContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpHeaderContentTypes);

      // authentication (basicAuth) required
      // http basic authentication required
      if (!String.IsNullOrEmpty(Configuration.Username) || !String.IsNullOrEmpty(Configuration.Password))
      {
        // A basic auth header is built whenever either credential is non-empty, as in the
        // synchronous path.
        localVarHeaderParams["Authorization"] = "Basic " + ApiClient.Base64Encode(Configuration.Username + ":" + Configuration.Password);
      }

      // make the HTTP request
      IRestResponse localVarResponse = (IRestResponse)await Configuration.ApiClient.CallApiAsync(localVarPath,
          Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
          localVarPathParams, localVarHttpHeaderContentType);

      // Error statuses reach here as ordinary responses; only ExceptionFactory turns them into
      // exceptions.
      int localVarStatusCode = (int)localVarResponse.StatusCode;

      // Without a factory, a failed call returns an ApiResponse whose Data may be null or partial.
      if (ExceptionFactory != null)
      {
        Exception exception = ExceptionFactory("GetNameUsers", localVarResponse);
        if (exception != null) throw exception;
      }

      // A duplicate response header name makes ToDictionary throw an ArgumentException.
      return new ApiResponse<VelviLor.EMS5.Model.NamedUsers>(localVarStatusCode,
          localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
          (VelviLor.EMS5.Model.NamedUsers)Configuration.ApiClient.Deserialize(localVarResponse, typeof(VelviLor.EMS5.Model.NamedUsers)));

    }

    /// <summary>
    /// Gets an entitlement object.  This supports the following functions:    - Update a specific entitlement      Updates an entitlement and assigns values to the specified properties. Values are specified in the request body.     The request URI fields are all required.      Only the fields provided in the request body are changed &#x2013; other existing values are not changed.    - Update a specific entitlement and regenerate license       This performs all of the above &#x201c;Update a specific entitlement&#x201d; functions and requests a new license key from the entitlement provider to reflect the updated entitlement.      To perform this function, use the regenerateLicense URI variable and set its value to True.    For more information on the required fields for this function, write \&quot;major\&quot; in the q parameter or select it in the list below.
    /// </summary>
    /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="entitlementId">Entitlement identifier </param>
    /// <param name="body">Entitlement resource</param>
    /// <param name="regenerateLicense">Set to true to regenerate a license. (optional)</param>
    /// <param name="comments">Comments to be stored in the audit log. (optional)</param>
    /// <param name="executedBy">Email of the user running this action (must be member of the account); used when auditing changes – defaults to EMS primary contact (optional)</param>
    /// <param name="returnResource">Flag to indicate if resource should be returned. (optional, default to true)</param>
    /// <returns>Entitlement</returns>
    public VelviLor.EMS5.Model.Entitlement PartialUpdateEntitlement(string entitlementId, VelviLor.EMS5.Model.Entitlement body, bool? regenerateLicense = default, string comments = null, string executedBy = null, bool? returnResource = default)
    {
      // This wrapper drops status and headers. When returnResource is false the server may send no
      // body, so Data can be null.
      ApiResponse<VelviLor.EMS5.Model.Entitlement> localVarResponse = PartialUpdateEntitlementWithHttpInfo(entitlementId, body, regenerateLicense, comments, executedBy, returnResource);
      // Callers that need the status code should use the WithHttpInfo form.
      return localVarResponse.Data;
    }

    /// <summary>
    /// Gets an entitlement object.  This supports the following functions:    - Update a specific entitlement      Updates an entitlement and assigns values to the specified properties. Values are specified in the request body.     The request URI fields are all required.      Only the fields provided in the request body are changed &#x2013; other existing values are not changed.    - Update a specific entitlement and regenerate license       This performs all of the above &#x201c;Update a specific entitlement&#x201d; functions and requests a new license key from the entitlement provider to reflect the updated entitlement.      To perform this function, use the regenerateLicense URI variable and set its value to True.    For more information on the required fields for this function, write \&quot;major\&quot; in the q parameter or select it in the list below.
    /// </summary>
    /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="entitlementId">Entitlement identifier </param>
    /// <param name="body">Entitlement resource</param>
    /// <param name="regenerateLicense">Set to true to regenerate a license. (optional)</param>
    /// <param name="comments">Comments to be stored in the audit log. (optional)</param>
    /// <param name="executedBy">Email of the user running this action (must be member of the account); used when auditing changes – defaults to EMS primary contact (optional)</param>
    /// <param name="returnResource">Flag to indicate if resource should be returned. (optional, default to true)</param>
    /// <returns>ApiResponse of Entitlement</returns>
    public ApiResponse<VelviLor.EMS5.Model.Entitlement> PartialUpdateEntitlementWithHttpInfo(string entitlementId, VelviLor.EMS5.Model.Entitlement body, bool? regenerateLicense = default, string comments = null, string executedBy = null, bool? returnResource = default)
    {
      // verify the required parameter 'entitlementId' is set
      if (entitlementId == null)
        throw new ApiException(400, "Missing required parameter 'entitlementId' when calling PartialUpdateEntitlement");
      // verify the required parameter 'body' is set
      if (body == null)
        throw new ApiException(400, "Missing required parameter 'body' when calling PartialUpdateEntitlement");

      // The "{entitlementId}" placeholder must match the path-parameter key added below.
      var localVarPath = "/ems/v5/entitlements/{entitlementId}";
      var localVarPathParams = new Dictionary<string, string>();
      var localVarQueryParams = new List<KeyValuePair<string, string>>();
      // Copying DefaultHeader keeps per-call header changes local to this request.
      var localVarHeaderParams = new Dictionary<string, string>(Configuration.DefaultHeader);
      var localVarFormParams = new Dictionary<string, string>();
      var localVarFileParams = new Dictionary<string, FileParameter>();
      Object localVarPostBody = null;

      // to determine the Accept header
      String[] localVarHttpHeaderAccepts = new String[] { 
                "application/json",
                "application/json;charset=utf-8"
            };
      // Accept is added only when a type was selected; a duplicate key in DefaultHeader makes Add
      // throw.
      String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
      if (localVarHttpHeaderAccept != null)
        localVarHeaderParams.Add("Accept", localVarHttpHeaderAccept);

      // This always runs, because a null entitlementId was rejected above.
      if (entitlementId != null) localVarPathParams.Add("entitlementId", Configuration.ApiClient.ParameterToString(entitlementId)); // path parameter

      // Only a non-null value is sent. Leaving regenerateLicense null lets the server apply its
      // own default rather than sending false.
      if (regenerateLicense != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "regenerateLicense", regenerateLicense)); // query parameter
      // The comments text goes into the query string for the audit log, not into the body.
      if (comments != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "comments", comments)); // query parameter
      // When executedBy is omitted, the server attributes the change to its default user, as the
      // parameter documentation states.
      if (executedBy != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "executedBy", executedBy)); // query parameter
      // A null returnResource leaves the key out, so the server default applies; a value of false
      // asks the server not to echo the entitlement.
      if (returnResource != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "returnResource", returnResource)); // query parameter

      // The body is serialized to JSON; since only the provided fields change in a partial update,
      // the serializer's handling of null properties decides what gets overwritten.
      if (body != null && body.GetType() != typeof(byte[]))
      {
        // Serialization happens before the call, so a serializer failure occurs before any request
        // is sent.
        localVarPostBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
      }
      else
      {
        localVarPostBody = body; // byte array
      }

      // to determine the Content-Type header
      String[] localVarHttpHeaderContentTypes = new String[] {
                    "application/json"
                };
      // The body is always JSON, so only application/json is offered.
      String localVarHttpHeaderContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpHeaderContentTypes);

      // authentication (basicAuth) required
      // http basic authentication required
      if (!String.IsNullOrEmpty(Configuration.Username) || !String.IsNullOrEmpty(Configuration.Password))
      {
        // The Authorization header overrides any default entry and is set only when a credential
        // is present.
        localVarHeaderParams["Authorization"] = "Basic " + ApiClient.Base64Encode(Configuration.Username + ":" + Configuration.Password);
      }

      // make the HTTP request
      IRestResponse localVarResponse = (IRestResponse)Configuration.ApiClient.CallApi(localVarPath,
          Method.PATCH, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
          localVarPathParams, localVarHttpHeaderContentType);

      // The status is kept so that a 2xx response without a body still reports success through
      // ApiResponse.
      int localVarStatusCode = (int)localVarResponse.StatusCode;

      // With no factory, a failed PATCH is returned rather than thrown; the entitlement may or may
      // not have changed.
      if (ExceptionFactory != null)
      {
        // "PartialUpdateEntitlement" labels exceptions from both the synchronous and async forms.
        Exception exception = ExceptionFactory("PartialUpdateEntitlement", localVarResponse);
        if (exception != null) throw exception;
      }

      // Deserialize runs even for empty or error bodies, so Data must be checked against the
      // status.
      return new ApiResponse<VelviLor.EMS5.Model.Entitlement>(localVarStatusCode,
          localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
          (VelviLor.EMS5.Model.Entitlement)Configuration.ApiClient.Deserialize(localVarResponse, typeof(VelviLor.EMS5.Model.Entitlement)));

    }

    /// <summary>
    /// Gets an entitlement object.  This supports the following functions:    - Update a specific entitlement      Updates an entitlement and assigns values to the specified properties. Values are specified in the request body.     The request URI fields are all required.      Only the fields provided in the request body are changed &#x2013; other existing values are not changed.    - Update a specific entitlement and regenerate license       This performs all of the above &#x201c;Update a specific entitlement&#x201d; functions and requests a new license key from the entitlement provider to reflect the updated entitlement.      To perform this function, use the regenerateLicense URI variable and set its value to True.    For more information on the required fields for this function, write \&quot;major\&quot; in the q parameter or select it in the list below.
    /// </summary>
    /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="entitlementId">Entitlement identifier </param>
    /// <param name="body">Entitlement resource</param>
    /// <param name="regenerateLicense">Set to true to regenerate a license. (optional)</param>
    /// <param name="comments">Comments to be stored in the audit log. (optional)</param>
    /// <param name="executedBy">Email of the user running this action (must be member of the account); used when auditing changes – defaults to EMS primary contact (optional)</param>
    /// <param name="returnResource">Flag to indicate if resource should be returned. (optional, default to true)</param>
    /// <returns>Task of Entitlement</returns>
    public async Task<VelviLor.EMS5.Model.Entitlement> PartialUpdateEntitlementAsync(string entitlementId, VelviLor.EMS5.Model.Entitlement body, bool? regenerateLicense = default, string comments = null, string executedBy = null, bool? returnResource = default)
    {

      // This awaits the full response and returns only its Data.
      ApiResponse<VelviLor.EMS5.Model.Entitlement> localVarResponse = await PartialUpdateEntitlementAsyncWithHttpInfo(entitlementId, body, regenerateLicense, comments, executedBy, returnResource);
      // Data may be null when returnResource is false or when a non-throwing error occurred.
      return localVarResponse.Data;

    }

    /// <summary>
    /// Gets an entitlement object.  This supports the following functions:    - Update a specific entitlement      Updates an entitlement and assigns values to the specified properties. Values are specified in the request body.     The request URI fields are all required.      Only the fields provided in the request body are changed &#x2013; other existing values are not changed.    - Update a specific entitlement and regenerate license       This performs all of the above &#x201c;Update a specific entitlement&#x201d; functions and requests a new license key from the entitlement provider to reflect the updated entitlement.      To perform this function, use the regenerateLicense URI variable and set its value to True.    For more information on the required fields for this function, write \&quot;major\&quot; in the q parameter or select it in the list below.
    /// </summary>
    /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="entitlementId">Entitlement identifier </param>
    /// <param name="body">Entitlement resource</param>
    /// <param name="regenerateLicense">Set to true to regenerate a license. (optional)</param>
    /// <param name="comments">Comments to be stored in the audit log. (optional)</param>
    /// <param name="executedBy">Email of the user running this action (must be member of the account); used when auditing changes – defaults to EMS primary contact (optional)</param>
    /// <param name="returnResource">Flag to indicate if resource should be returned. (optional, default to true)</param>
    /// <returns>Task of ApiResponse (Entitlement)</returns>
    public async Task<ApiResponse<VelviLor.EMS5.Model.Entitlement>> PartialUpdateEntitlementAsyncWithHttpInfo(string entitlementId, VelviLor.EMS5.Model.Entitlement body, bool? regenerateLicense = default, string comments = null, string executedBy = null, bool? returnResource = default)
    {
      // verify the required parameter 'entitlementId' is set
      if (entitlementId == null)
        throw new ApiException(400, "Missing required parameter 'entitlementId' when calling PartialUpdateEntitlement");
      // verify the required parameter 'body' is set
      if (body == null)
        throw new ApiException(400, "Missing required parameter 'body' when calling PartialUpdateEntitlement");

      // This path must stay the same as the synchronous PATCH.
      var localVarPath = "/ems/v5/entitlements/{entitlementId}";
      var localVarPathParams = new Dictionary<string, string>();
      var localVarQueryParams = new List<KeyValuePair<string, string>>();
      // A fresh header copy is made for each call, so concurrent calls do not interfere.
      var localVarHeaderParams = new Dictionary<string, string>(Configuration.DefaultHeader);
      var localVarFormParams = new Dictionary<string, string>();
      var localVarFileParams = new Dictionary<string, FileParameter>();
      Object localVarPostBody = null;

      // to determine the Accept header
      String[] localVarHttpHeaderAccepts = new String[] {
                "application/json",
                "application/json;charset=utf-8"
            };
      // Accept is added only when a type was selected.
      String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
      if (localVarHttpHeaderAccept != null)
        localVarHeaderParams.Add("Accept", localVarHttpHeaderAccept);

      // This always runs after the null guard.
      if (entitlementId != null) localVarPathParams.Add("entitlementId", Configuration.ApiClient.ParameterToString(entitlementId)); // path parameter

      // The query parameters here follow the same rule as the synchronous version: null values are
      // omitted, and explicit false values are sent.
      if (regenerateLicense != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "regenerateLicense", regenerateLicense)); // query parameter
      if (comments != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "comments", comments)); // query parameter
      if (executedBy != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "executedBy", executedBy)); // query parameter
      if (returnResource != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "returnResource", returnResource)); // query parameter

      // The model is serialized to JSON before the request; the else branch sends the object as it
      // stands.
      if (body != null && body.GetType() != typeof(byte[]))
      {
        localVarPostBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
      }
      else
      {
        localVarPostBody = body; // byte array
      }

      // to determine the Content-Type header
      String[] localVarHttpHeaderContentTypes = new String[] {
                    "application/json"
                };
      // The request is sent as application/json only.
      String localVarHttpHeaderContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpHeaderContentTypes);

      // authentication (basicAuth) required
      // http basic authentication required
      if (!String.IsNullOrEmpty(Configuration.Username) || !String.IsNullOrEmpty(Configuration.Password))
      {
        // Credentials are included only when either one is non-empty.
        localVarHeaderParams["Authorization"] = "Basic " + ApiClient.Base64Encode(Configuration.Username + ":" + Configuration.Password);
      }

      // make the HTTP request
      IRestResponse localVarResponse = (IRestResponse)await Configuration.ApiClient.CallApiAsync(localVarPath,
          Method.PATCH, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
          localVarPathParams, localVarHttpHeaderContentType);

      // Error statuses arrive here as normal responses unless the factory throws.
      int localVarStatusCode = (int)localVarResponse.StatusCode;

      // Without a factory, the caller must read StatusCode to detect a failure.
      if (ExceptionFactory != null)
      {
        Exception exception = ExceptionFactory("PartialUpdateEntitlement", localVarResponse);
        if (exception != null) throw exception;
      }

      // Duplicate response header names make ToDictionary throw.
      return new ApiResponse<VelviLor.EMS5.Model.Entitlement>(localVarStatusCode,
          localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
          (VelviLor.EMS5.Model.Entitlement)Configuration.ApiClient.Deserialize(localVarResponse, typeof(VelviLor.EMS5.Model.Entitlement)));

    }

    /// <param name="pkId">Product key identifier</param>
    /// <param name="body">Product key resource</param>
    /// <param name="comments">Comments to be stored in the audit log. (optional)</param>
    /// <param name="executedBy">Email of the user running this action (must be member of the account); used when auditing changes – defaults to EMS primary contact (optional)</param>
    /// <param name="returnResource">Flag to indicate if product key resource should be returned. (optional, default to true)</param>
    /// <returns>ProductKey</returns>
    public VelviLor.EMS5.Model.ProductKey PartialUpdateEntitlementLineItem(string pkId, VelviLor.EMS5.Model.ProductKey body, string comments = null, string executedBy = null, bool? returnResource = default)
    {
      // PATCHes a product key line item with optional audit comments and executedBy. When
      // returnResource is false, Data may be null.
      ApiResponse<VelviLor.EMS5.Model.ProductKey> localVarResponse = PartialUpdateEntitlementLineItemWithHttpInfo(pkId, body, comments, executedBy, returnResource);
      return localVarResponse.Data;
    }
  }
}
