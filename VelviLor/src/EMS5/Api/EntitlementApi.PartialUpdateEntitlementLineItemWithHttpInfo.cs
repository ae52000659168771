using VelviLor.EMS5.Client;
using VelviLor.EMS5.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RestSharp;

namespace VelviLor.EMS5.Api
{
    public partial class EntitlementApi : IEntitlementApi, VelviLor.EMS5.Client.IApiAccessor
    {
        /// <summary>
        /// Update entitlement line item with http info
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="pkId">PKID of the entitlement line item (product key)</param>
        /// <param name="body">JSON data that describes the Entitlement Line Items (Product Keys) to update.</param>
        /// <param name="comments"> (optional, default to null)</param>
        /// <param name="executedBy"> (optional, default to null)</param>
        /// <param name="returnResource">To return only the PKID, set the value to &#x60;FALSE&#x60;. Default is &#x60;TRUE&#x60; and it returns the complete Entitlement resource  (optional, default to null)</param>        
        /// <returns>ApiResponse of ProductKey</returns>
        public ApiResponse<ProductKey> PartialUpdateEntitlementLineItemWithHttpInfo (string pkId, ProductKey body, string comments = null, string executedBy = null,  bool? returnResource = null)
        {
            // This is declared before the argument checks, and those checks throw ApiException
            // with code 400 before any request is built.
            RestSharp.IRestResponse response;

            // verify the required parameter 'pkId' is set
            if (pkId == null)
                throw new VelviLor.EMS5.Client.ApiException(400, "Missing required parameter 'pkId' when calling EntitlementApi->PartialUpdateEntitlementLineItem");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new VelviLor.EMS5.Client.ApiException(400, "Missing required parameter 'body' when calling EntitlementApi->PartialUpdateEntitlementLineItem");

            // The "{pkId}" placeholder is filled from the path parameter with the key "pkId", so
            // the two names must match exactly.
            var path_ = "/pkeys/{pkId}";

            // These are the content types the body may be sent as, and the selected one is passed
            // to CallApi.
            String[] httpContentTypes = new String[] {
                "application/json",
                "application/x-yaml",
                "application/xml"
            };

            // These are the response types accepted, and the chosen one becomes the Accept header.
            String[] httpHeaderAccepts = new String[] {
                "application/json",
                "application/x-yaml"
            };

            // This copies DefaultHeader so that per-call headers such as Accept and Authorization
            // never alter the shared defaults.
            var localVarHeaderParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            var localVarPathParams = new Dictionary<string, string>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            var localVarFormParams = new Dictionary<string, string>();
            var localVarFileParams = new Dictionary<string, FileParameter>();

            // to determine the Content-Type header
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            // Dictionary.Add throws ArgumentException if DefaultHeader already holds an "Accept"
            // key. Only a null selection skips the header entirely.
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add("Accept", localVarHttpHeaderAccept);

            // path parameter
            if (pkId != null)
                localVarPathParams.Add("pkId", Configuration.ApiClient.ParameterToString(pkId)); // path parameter

            // query params
            if (comments != null)
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "comments", comments)); // query parameter
            // A null argument adds no query pair at all, so the server applies its own default.
            // For executedBy that means the authenticated user, as the doc describes.
            if (executedBy != null)
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "executedBy", executedBy)); // query parameter
            // Leaving returnResource null omits it, so the server default of returning the full
            // resource applies. Only an explicit false asks for just the PKID.
            if (returnResource != null)
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "returnResource", returnResource)); // query parameter

            // This stays null only if no branch assigns it, and each branch below always assigns
            // it.
            Object postBody = null;

            // The body is serialized before the Authorization header is built. The serialized
            // form, not the model object, is what CallApi receives.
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
                // The indexer replaces any Authorization value copied from DefaultHeader, so
                // credentials in Configuration take precedence. The header is sent when either the
                // username or the password is non-empty. For example, user "a" with an empty
                // password encodes "a:".
                localVarHeaderParams["Authorization"] = "Basic " + VelviLor.EMS5.Client.ApiClient.Base64Encode(Configuration.Username + ":" + Configuration.Password);
            }

            // make the HTTP request
            response = (IRestResponse) Configuration.ApiClient.CallApi(path_, 
                Method.PATCH, localVarQueryParams, postBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);

            // The status code is taken before ExceptionFactory runs, so it is still returned when
            // the factory yields null for a failed call.
            int localVarStatusCode = (int) response.StatusCode;

            // Without an ExceptionFactory nothing is thrown here for any status. The caller must
            // then check StatusCode on the returned ApiResponse.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("PartialUpdateEntitlementLineItem", response);
                if (exception != null) throw exception;
            }

            // ToDictionary throws ArgumentException if the response repeats a header name, because
            // each name becomes a single key.
            return new ApiResponse<ProductKey>(localVarStatusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (ProductKey) Configuration.ApiClient.Deserialize(response, typeof(ProductKey)));
            
        }

        /// <summary>
        /// Update entitlement line item Update an individual entitlement line item (SNP) or &#x27;product key&#x27; resource. Use this API to change an entitlement’s product details such as activation id, software classification and configuration values.  All of the updatable fields for a product key are optional. It is a best practice to provide as few fields as necessary to make the desired change, in particular, the &#x60;pkid&#x60; field need not be provided as it is a part of the URL.
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="pkId">PKID of the entitlement line item (product key)</param>
        /// <param name="body">JSON data that describes the Entitlement Line Items (Product Keys) to update.</param>
        /// <param name="comments"> (optional, default to null)</param>
        /// <param name="executedBy"> (optional, default to null)</param>
        /// <param name="returnResource">To return only the PKID, set the value to &#x60;FALSE&#x60;. Default is &#x60;TRUE&#x60; and it returns the complete Entitlement resource  (optional, default to null)</param>        
        /// <returns>Task of ProductKey</returns>
        public async System.Threading.Tasks.Task<ProductKey> PartialUpdateEntitlementLineItemAsync (string pkId, ProductKey body, string comments = null, string executedBy = null,  bool? returnResource = null)
        {
             // Only Data is returned, so the status code and headers are dropped. Use the
             // WithHttpInfo variant when they are needed.
             ApiResponse<ProductKey> localVarResponse = await PartialUpdateEntitlementLineItemAsyncWithHttpInfo(pkId, body, comments, executedBy, returnResource);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Update entitlement line item Update an individual entitlement line item (SNP) or &#x27;product key&#x27; resource. Use this API to change an entitlement’s product details such as activation id, software classification and configuration values.  All of the updatable fields for a product key are optional. It is a best practice to provide as few fields as necessary to make the desired change, in particular, the &#x60;pkid&#x60; field need not be provided as it is a part of the URL.
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="pkId">PKID of the entitlement line item (product key)</param>
        /// <param name="body">JSON data that describes the Entitlement Line Items (Product Keys) to update.</param>
        /// <param name="comments"> (optional, default to null)</param>
        /// <param name="executedBy"> (optional, default to null)</param>
        /// <param name="returnResource">To return only the PKID, set the value to &#x60;FALSE&#x60;. Default is &#x60;TRUE&#x60; and it returns the complete Entitlement resource  (optional, default to null)</param>        
        /// <returns>Task of ApiResponse (ProductKey)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<ProductKey>> PartialUpdateEntitlementLineItemAsyncWithHttpInfo (string pkId, ProductKey body, string comments = null, string executedBy = null,  bool? returnResource = null)
        {
            // The request parts below are built in the same order as the synchronous variant, and
            // the same PATCH method is used.
            RestSharp.IRestResponse response;
            // verify the required parameter 'pkId' is set
            if (pkId == null)
                throw new VelviLor.EMS5.Client.ApiException(400, "Missing required parameter 'pkId' when calling EntitlementApi->PartialUpdateEntitlementLineItem");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new VelviLor.EMS5.Client.ApiException(400, "Missing required parameter 'body' when calling EntitlementApi->PartialUpdateEntitlementLineItem");
            // The placeholder name must match the key added to localVarPathParams below.
            var path_ = "/pkeys/{pkId}";

            // These are the content types offered for the body, and the selected one is passed to
            // CallApiAsync.
            String[] httpContentTypes = new String[] {
                "application/json",
                "application/x-yaml",
                "application/xml"
            };

            String[] httpHeaderAccepts = new String[] {
                "application/json",
                "application/x-yaml"
            };

            var localVarHeaderParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            var localVarPathParams = new Dictionary<string, string>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            var localVarFormParams = new Dictionary<string, string>();
            var localVarFileParams = new Dictionary<string, FileParameter>();

            // to determine the Content-Type header
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            // Add throws if the copied DefaultHeader already contains "Accept". A null selection
            // sends no Accept header.
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add("Accept", localVarHttpHeaderAccept);

            // path parameter
            if (pkId != null)
                localVarPathParams.Add("pkId", Configuration.ApiClient.ParameterToString(pkId)); // path parameter

            // query params
            if (comments != null)
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "comments", comments)); // query parameter
            // A null argument omits the query pair entirely, rather than sending an empty value.
            if (executedBy != null)
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "executedBy", executedBy)); // query parameter
            // A null value leaves the server default in force, and only an explicit value is sent.
            if (returnResource != null)
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "returnResource", returnResource)); // query parameter

            Object postBody = null;

            // A model body is serialized here, and the serialized form is passed to CallApiAsync.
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
                // The indexer replaces any Authorization value copied from DefaultHeader. Basic
                // credentials are added when either the username or the password is non-empty.
                localVarHeaderParams["Authorization"] = "Basic " + VelviLor.EMS5.Client.ApiClient.Base64Encode(Configuration.Username + ":" + Configuration.Password);
            }

            // make the HTTP request
            response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path_, 
                Method.PATCH, localVarQueryParams, postBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);

            // The status is captured before the exception check, so it survives a null factory
            // result.
            int localVarStatusCode = (int) response.StatusCode;

            // Without an ExceptionFactory nothing is thrown for error statuses, and the caller
            // reads StatusCode from the result.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("PartialUpdateEntitlementLineItem", response);
                if (exception != null) throw exception;
            }

            // ToDictionary throws if a header name appears twice in the response.
            return new ApiResponse<ProductKey>(localVarStatusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (ProductKey) Configuration.ApiClient.Deserialize(response, typeof(ProductKey)));
            
        }

        /// <summary>
        /// Update multiple entitlement line items 
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="entitlementId">entitlement id whose significant line items are updated</param>
        /// <param name="body">JSON data for updating entitlement significant line items</param>
        /// <param name="comments">Comment on why transaction occurred (optional)</param>
        /// <param name="executedBy">If specified, then this is the user that executed the action, otherwise, it will be the authenticated user (optional)</param>
        /// <returns></returns>
        public void PartialUpdateEntitlementPartners (string entitlementId, EntitlementPartners body, string comments = null, string executedBy = null)
        {
             // The ApiResponse is discarded, so failures reach the caller only as an exception
             // thrown from ExceptionFactory or CallApi.
             PartialUpdateEntitlementPartnersWithHttpInfo(entitlementId, body, comments, executedBy);
        }

        /// <summary>
        /// Update multiple entitlement line items 
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="entitlementId">entitlement id whose significant line items are updated</param>
        /// <param name="body">JSON data for updating entitlement significant line items</param>
        /// <param name="comments">Comment on why transaction occurred (optional)</param>
        /// <param name="executedBy">If specified, then this is the user that executed the action, otherwise, it will be the authenticated user (optional)</param>
        /// <returns>ApiResponse of Object(void)</returns>
        public ApiResponse<Object> PartialUpdateEntitlementPartnersWithHttpInfo (string entitlementId, EntitlementPartners body, string comments = null, string executedBy = null)
        {
            // This is declared before the argument checks, and a null entitlementId or body throws
            // ApiException with code 400 before any request is sent.
            RestSharp.IRestResponse response;

            // verify the required parameter 'entitlementId' is set
            if (entitlementId == null)
                throw new VelviLor.EMS5.Client.ApiException(400, "Missing required parameter 'entitlementId' when calling EntitlementApi->PartialUpdateEntitlementPartners");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new VelviLor.EMS5.Client.ApiException(400, "Missing required parameter 'body' when calling EntitlementApi->PartialUpdateEntitlementPartners");

            // The "{entitlementId}" placeholder is filled from the path parameter with the same
            // key, so the names must stay in step.
            var path_ = "/entitlements/{entitlementId}";

            String[] httpContentTypes = new String[] {
                "application/json",
                "application/x-yaml",
                "application/xml"
            };

            String[] httpHeaderAccepts = new String[] {
                "application/json",
                "application/x-yaml"
            };

            var localVarHeaderParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            var localVarPathParams = new Dictionary<string, string>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            var localVarFormParams = new Dictionary<string, string>();
            var localVarFileParams = new Dictionary<string, FileParameter>();

            // to determine the Content-Type header
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            // Add throws if the copied DefaultHeader already contains "Accept". A null selection
            // sends no Accept header.
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add("Accept", localVarHttpHeaderAccept);

            // path parameter
            if (entitlementId != null)
                localVarPathParams.Add("entitlementId", Configuration.ApiClient.ParameterToString(entitlementId)); // path parameter

            // query params
            if (comments != null)
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "comments", comments)); // query parameter
            // When executedBy is omitted, the action is attributed to the authenticated user.
            if (executedBy != null)
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "executedBy", executedBy)); // query parameter

            Object postBody = null;

            // The EntitlementPartners model is serialized here before the request is sent.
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
                // The indexer overwrites any Authorization header carried over from DefaultHeader.
                // Here "Basic " is prefixed to the Base64 form of "username:password".
                localVarHeaderParams["Authorization"] = "Basic " + VelviLor.EMS5.Client.ApiClient.Base64Encode(Configuration.Username + ":" + Configuration.Password);
            }

            // make the HTTP request
            response = (IRestResponse) Configuration.ApiClient.CallApi(path_, 
                Method.PATCH, localVarQueryParams, postBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);

            // The status is captured before the exception check, so it is returned even when no
            // exception is made.
            int localVarStatusCode = (int) response.StatusCode;

            // Without an ExceptionFactory an error status is not thrown, and the void wrapper
            // gives its caller no sign of failure.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("PartialUpdateEntitlementPartners", response);
                if (exception != null) throw exception;
            }

            // The data is always null because this operation returns no resource, so only the
            // status and headers are meaningful.
            return new ApiResponse<Object>(localVarStatusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()), null);
            
        }

        /// <summary>
        /// Update multiple entitlement line items 
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="entitlementId">entitlement id whose significant line items are updated</param>
        /// <param name="body">JSON data for updating entitlement significant line items</param>
        /// <param name="comments">Comment on why transaction occurred (optional)</param>
        /// <param name="executedBy">If specified, then this is the user that executed the action, otherwise, it will be the authenticated user (optional)</param>
        /// <returns>Task of void</returns>
        public async System.Threading.Tasks.Task PartialUpdateEntitlementPartnersAsync (string entitlementId, EntitlementPartners body, string comments = null, string executedBy = null)
        {
             // The awaited result is discarded, so failures reach the caller only as exceptions.
             await PartialUpdateEntitlementPartnersAsyncWithHttpInfo(entitlementId, body, comments, executedBy);

        }

        /// <summary>
        /// Update multiple entitlement line items 
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="entitlementId">entitlement id whose significant line items are updated</param>
        /// <param name="body">JSON data for updating entitlement significant line items</param>
        /// <param name="comments">Comment on why transaction occurred (optional)</param>
        /// <param name="executedBy">If specified, then this is the user that executed the action, otherwise, it will be the authenticated user (optional)</param>
        /// <returns>Task of ApiResponse</returns>
        public async System.Threading.Tasks.Task<ApiResponse<Object>> PartialUpdateEntitlementPartnersAsyncWithHttpInfo (string entitlementId, EntitlementPartners body, string comments = null, string executedBy = null)
        {
            // The request parts below mirror the synchronous variant, and the same PATCH method is
            // used.
            RestSharp.IRestResponse response;
            // verify the required parameter 'entitlementId' is set
            if (entitlementId == null)
                throw new VelviLor.EMS5.Client.ApiException(400, "Missing required parameter 'entitlementId' when calling EntitlementApi->PartialUpdateEntitlementPartners");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new VelviLor.EMS5.Client.ApiException(400, "Missing required parameter 'body' when calling EntitlementApi->PartialUpdateEntitlementPartners");
            // The placeholder name must match the "entitlementId" key added below.
            var path_ = "/entitlements/{entitlementId}";

            String[] httpContentTypes = new String[] {
                "application/json",
                "application/x-yaml",
                "application/xml"
            };

            String[] httpHeaderAccepts = new String[] {
                "application/json",
                "application/x-yaml"
            };

            var localVarHeaderParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            var localVarPathParams = new Dictionary<string, string>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            var localVarFormParams = new Dictionary<string, string>();
            var localVarFileParams = new Dictionary<string, FileParameter>();

            // to determine the Content-Type header
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            // Add throws if the copied DefaultHeader already contains "Accept". A null selection
            // sends no Accept header.
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add("Accept", localVarHttpHeaderAccept);

            // path parameter
            if (entitlementId != null)
                localVarPathParams.Add("entitlementId", Configuration.ApiClient.ParameterToString(entitlementId)); // path parameter

            // query params
            if (comments != null)
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "comments", comments)); // query parameter
            // When executedBy is omitted, the action is attributed to the authenticated user.
            if (executedBy != null)
                localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "executedBy", executedBy)); // query parameter

            Object postBody = null;

            // The EntitlementPartners model is serialized before sending.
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
                // The indexer overwrites any Authorization header carried over from DefaultHeader,
                // so the Configuration credentials win.
                localVarHeaderParams["Authorization"] = "Basic " + VelviLor.EMS5.Client.ApiClient.Base64Encode(Configuration.Username + ":" + Configuration.Password);
            }

            // make the HTTP request
            response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path_, 
                Method.PATCH, localVarQueryParams, postBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);

            // The status is captured before the exception check, so it is returned even when no
            // exception is made.
            int localVarStatusCode = (int) response.StatusCode;

            // Without an ExceptionFactory an error status is not thrown, and the awaiting caller
            // sees no failure.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("PartialUpdateEntitlementPartners", response);
                if (exception != null) throw exception;
            }

            // The data is always null and the response body is not deserialized.
            return new ApiResponse<Object>(localVarStatusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()), null);
            
        }

        /// <summary>
        /// Update named user list for a given Entitlement Line Item 
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="pkId">PKID of the entitlement line item </param>
        /// <param name="body">Update Named User Info</param>
        /// <returns></returns>
        public void PartiallyUpdateNameUsers (string pkId, NamedUsers body)
        {
             // The response is discarded, so a failed call is visible only if an exception is
             // thrown.
             PartiallyUpdateNameUsersWithHttpInfo(pkId, body);
        }
    }
}
