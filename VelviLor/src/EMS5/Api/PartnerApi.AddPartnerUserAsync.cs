using System;
using System.Collections.Generic;
using System.Linq;
using RestSharp;
using VelviLor.EMS5.Client;
using VelviLor.EMS5.Model;

namespace VelviLor.EMS5.Api
{
	/// <summary>
	/// Represents a collection of functions to interact with the API endpoints
	/// </summary>
	public partial class PartnerApi : IPartnerApi
	{
		/// Add a Partner User
		/// 
		/// This API call allows you to add a user to the Partner.&lt;br&gt;&lt;br&gt;If the &lt;b&gt;Partner&lt;/b&gt; User has permission to manage users.
		public async System.Threading.Tasks.Task<PartnerUser> AddPartnerUserAsync(string partnerId, PartnerUser body, string comments, string executedBy, bool? returnResource)
		{
			// Only the deserialized body is returned; the status code and headers are dropped, so
			// callers that need them should use AddPartnerUserAsyncWithHttpInfo.
			ApiResponse<PartnerUser> response = await this.AddPartnerUserAsyncWithHttpInfo(partnerId, body, comments, executedBy, returnResource);
			return response.Data;
		}

		/// Delete a Partner
		public async System.Threading.Tasks.Task DeletePartnerAsync(string partnerId, string comments, string executedBy)
		{
			// Any response body is discarded; failures surface only through the ExceptionFactory
			// check inside DeletePartnerAsyncWithHttpInfo.
			await this.DeletePartnerAsyncWithHttpInfo(partnerId, comments, executedBy);
		}

		/// Add a Partner User
		/// 
		/// This API call allows you to add a user to the Partner.&lt;br&gt;&lt;br&gt;If the &lt;b&gt;Partner&lt;/b&gt; User has permission to manage users.
		public async System.Threading.Tasks.Task<ApiResponse<PartnerUser>> AddPartnerUserAsyncWithHttpInfo(string partnerId, PartnerUser body, string comments, string executedBy, bool? returnResource)
		{
			// verify the required parameter 'partnerId' is set
			if (partnerId == null)
				throw new ApiException(400, "Missing required parameter 'partnerId' when calling PartnerApi->AddPartnerUser");
			// verify the required parameter 'body' is set
			if (body == null)
				throw new ApiException(400, "Missing required parameter 'body' when calling PartnerApi->AddPartnerUser");

			var path = "/2018-12-01/customers.svc/partners/{partnerId}/users";

			var pathParams = new Dictionary<string, string>();
			// The headers start as a copy of Configuration.DefaultHeader, so adding Accept or
			// Authorization here changes only this request.
			var headerParams = new Dictionary<string, string>(Configuration.DefaultHeader);
			var formParams = new Dictionary<string, string>();
			var fileParams = new Dictionary<string, FileParameter>();
			var queryParams = new List<KeyValuePair<string, string>>();
			Object postBody = null;

			// to determine the Content-Type header
			String[] httpContentTypes = new String[] {
				"application/json",
				"text/plain",
				"text/json"
			};
			String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

			// to determine the Accept header
			String[] httpAccepts = new String[] {
				"application/json",
				"text/plain"
			};
			String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpAccepts);
			if (httpHeaderAccept != null)
				headerParams.Add("Accept", httpHeaderAccept);

			// The partnerId placeholder in the path is filled from this dictionary; its null check
			// cannot fail, since a null partnerId was already rejected above.
			if (partnerId != null) pathParams.Add("partnerId", Configuration.ApiClient.ParameterToString(partnerId)); // path parameter
			if (comments != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "comments", comments)); // query parameter
			if (executedBy != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "executedBy", executedBy)); // query parameter
			// returnResource is sent only when it has a value, so a null leaves the server's
			// default in force.
			if (returnResource != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "returnResource", returnResource)); // query parameter
			// A byte array goes out as raw bytes, while any other model is serialized first; body
			// is never null here because of the earlier check.
			if (body != null && body.GetType() != typeof(byte[]))
			{
				postBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
			}
			else
			{
				postBody = body; // byte array
			}
			// authentication (BASIC) required
			if (!String.IsNullOrEmpty(Configuration.Username) || !String.IsNullOrEmpty(Configuration.Password))
			{
				// Basic credentials are "username:password" in Base64, so a user "a" with password
				// "b" encodes "a:b" as "YTpi". The header is set when either value is non-empty,
				// and the indexer replaces any Authorization already in the default headers.
				headerParams["Authorization"] = "Basic " + ApiClient.Base64Encode(Configuration.Username + ":" + Configuration.Password);
			}

			// make the HTTP request
			IRestResponse apiResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path,
				Method.POST, queryParams, postBody, headerParams, formParams, fileParams,
				pathParams, httpContentType);

			// The status is read before the factory runs, so it is always the raw HTTP status
			// whether or not the call is treated as an error.
			int statusCode = (int) apiResponse.StatusCode;

			// With no factory configured, error responses are not turned into exceptions and come
			// back as ordinary results.
			if (ExceptionFactory != null)
			{
				// The operation name passed here lets the factory build a message naming the
				// failed call.
				Exception exception = ExceptionFactory("AddPartnerUser", apiResponse);
				if (exception != null) throw exception;
			}

			// Header names become dictionary keys, so two headers with the same name would make
			// ToDictionary throw.
			return new ApiResponse<PartnerUser>(statusCode,
				apiResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
				(PartnerUser) Configuration.ApiClient.Deserialize(apiResponse, typeof(PartnerUser)));
			
		}

		/// Delete a Partner
		public async System.Threading.Tasks.Task<ApiResponse<object>> DeletePartnerAsyncWithHttpInfo(string partnerId, string comments, string executedBy)
		{
			// verify the required parameter 'partnerId' is set
			if (partnerId == null)
				throw new ApiException(400, "Missing required parameter 'partnerId' when calling PartnerApi->DeletePartner");

			var path = "/2018-12-01/customers.svc/partners/{partnerId}";

			var pathParams = new Dictionary<string, string>();
			var headerParams = new Dictionary<string, string>(Configuration.DefaultHeader);
			var formParams = new Dictionary<string, string>();
			var fileParams = new Dictionary<string, FileParameter>();
			var queryParams = new List<KeyValuePair<string, string>>();
			Object postBody = null;

			// to determine the Content-Type header
			String[] httpContentTypes = new String[] {
				"application/json",
				"text/plain",
				"text/json"
			};
			String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

			// to determine the Accept header
			String[] httpAccepts = new String[] {
				"application/json",
				"text/plain"
			};
			String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpAccepts);
			if (httpHeaderAccept != null)
				headerParams.Add("Accept", httpHeaderAccept);

			// This is the only use of partnerId; the Delete path has no other placeholder.
			if (partnerId != null) pathParams.Add("partnerId", Configuration.ApiClient.ParameterToString(partnerId)); // path parameter
			if (comments != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "comments", comments)); // query parameter
			if (executedBy != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "executedBy", executedBy)); // query parameter
			// authentication (BASIC) required
			if (!String.IsNullOrEmpty(Configuration.Username) || !String.IsNullOrEmpty(Configuration.Password))
			{
				headerParams["Authorization"] = "Basic " + ApiClient.Base64Encode(Configuration.Username + ":" + Configuration.Password);
			}

			// make the HTTP request
			IRestResponse apiResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path,
				Method.DELETE, queryParams, postBody, headerParams, formParams, fileParams,
				pathParams, httpContentType);

			int statusCode = (int) apiResponse.StatusCode;

			// As with AddPartnerUser, only a non-null exception from the factory aborts the call.
			if (ExceptionFactory != null)
			{
				Exception exception = ExceptionFactory("DeletePartner", apiResponse);
				if (exception != null) throw exception;
			}

			// A delete returns no model, so Data is always null and only the status and headers
			// carry information.
			return new ApiResponse<object>(statusCode,
				apiResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
				null);
			
		}

	}
}
