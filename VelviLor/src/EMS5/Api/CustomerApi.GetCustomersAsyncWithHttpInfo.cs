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
    public partial class CustomerApi : ICustomerApi
    {
        /// <summary>
        /// Returns the collection of customers. Embeds NamedEntity.xml, Usage.xml, Grouping.xml
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">The ID of the customer to retrieve the details about. (optional)</param>
        /// <param name="name">The name of the customer to retrieve the details about. (optional)</param>
        /// <param name="identifier">The unique identifier of the customer to retrieve the details about. (optional)</param>
        /// <param name="externalId">The external ID of the customer to retrieve the details about. (optional)</param>
        /// <param name="refId">The sales reference ID of the customer to retrieve the details about. (optional)</param>
        /// <param name="crmId">The unique identifier of the customer in the CRM system. (optional)</param>
        /// <param name="description">The description of the customer to retrieve the details about. (optional)</param>
        /// <param name="state">The state of the customer. Allowed values - &lt;i&gt; active|inactive|suspended|deleted. (optional)</param>
        /// <param name="contactEmailId">The email id of the Contact in the customer to filter the entity and the embedded element against. (optional)</param>
        /// <param name="contactId">the string specifying contact id. (optional)</param>
        /// <param name="pageStartIndex">Sets the starting index of page for pagination. (optional)</param>
        /// <param name="pageSize">Sets the maximum size of returned page for pagination. (optional)</param>
        /// <param name="searchPattern">Sets the search pattern for pattern matching based search. (optional)</param>
        /// <param name="sortByAsc">Sorts the collection resource in ascending order on the basis of comma separated attributes. (optional)</param>
        /// <param name="sortByDesc">Sorts the collection resource in descending order on the basis of comma separated attributes. (optional)</param>
        /// <param name="creationDateFrom">Filters the collection resource with the creation date. (optional)</param>
        /// <param name="creationDateTo">Filters the collection resource with the creation date. (optional)</param>
        /// <param name="raw">Filter and return the unique non-hierarchical results. (optional)</param>
        /// <param name="embed">Embed grouping details, related to the customers. (optional)</param>
        /// <returns>Customers</returns>
        public async System.Threading.Tasks.Task<VelviLor.EMS5.Client.ApiResponse<Customers>> GetCustomersAsyncWithHttpInfo(string id = null, string name = null, string identifier = null, string externalId = null, string refId = null, string crmId = null, string description = null, string state = null, string contactEmailId = null, string contactId = null, uint? pageStartIndex = null, uint? pageSize = null, string searchPattern = null, string sortByAsc = null, string sortByDesc = null, string creationDateFrom = null, string creationDateTo = null, string raw = null, string embed = null)
        {
            var path_ = "/customers";

            // DefaultHeader is copied into a new dictionary so that the Accept and Authorization
            // entries added for this call do not leak into the shared configuration.
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            var localVarPathParams = new Dictionary<String, String>();
            var bodyParam = default(Object);
            var queryParamsList = new List<KeyValuePair<string, string>>();

            // Each filter is added only when non-null, so an omitted argument sends no query key
            // at all. An empty string is still sent as an empty value, which the server may treat
            // differently from an absent filter.
            if (id != null) queryParamsList.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "id", id));
            if (name != null) queryParamsList.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "name", name));
            if (identifier != null) queryParamsList.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "identifier", identifier));
            if (externalId != null) queryParamsList.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "externalId", externalId));
            if (refId != null) queryParamsList.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "refId", refId));
            if (crmId != null) queryParamsList.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "crmId", crmId));
            if (description != null) queryParamsList.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "description", description));
            if (state != null) queryParamsList.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "state", state));
            if (contactEmailId != null) queryParamsList.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "contactEmailId", contactEmailId));
            if (contactId != null) queryParamsList.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "contactId", contactId));
            // pageStartIndex and pageSize are unsigned, so negative paging values cannot be
            // expressed. When both are omitted, the server's default page applies.
            if (pageStartIndex != null) queryParamsList.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "pageStartIndex", pageStartIndex));
            if (pageSize != null) queryParamsList.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "pageSize", pageSize));
            if (searchPattern != null) queryParamsList.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "searchPattern", searchPattern));
            if (sortByAsc != null) queryParamsList.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "sortByAsc", sortByAsc));
            if (sortByDesc != null) queryParamsList.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "sortByDesc", sortByDesc));
            if (creationDateFrom != null) queryParamsList.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "creationDateFrom", creationDateFrom));
            if (creationDateTo != null) queryParamsList.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "creationDateTo", creationDateTo));
            if (raw != null) queryParamsList.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "raw", raw));
            if (embed != null) queryParamsList.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "embed", embed)); // header accept
            String[] httpHeaderAccepts = new String[] {
                "application/xml;charset=utf-8",
                "application/*;q=0.9"
            };
            // Accept is added only when SelectHeaderAccept yields a value. Add throws if
            // DefaultHeader already holds an Accept key.
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (httpHeaderAccept != null)
                headerParams.Add("Accept", httpHeaderAccept);
            String[] httpContentTypes = new String[] {
                "application/xml;charset=utf-8",
                "application/*;q=0.9",
                "application/x-www-form-urlencoded"
            };
            // A GET sends no body, yet a content type is still chosen and passed along with
            // bodyParam left null.
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);
            // authentication (basicAuth) required
            if (!String.IsNullOrEmpty(this.Configuration.Username) || !String.IsNullOrEmpty(this.Configuration.Password))
            {
                // Credentials are sent when either the username or the password is non-empty, so a
                // password with an empty username still produces a header of the form "Basic " +
                // Base64(":secret"). The indexer overwrites any Authorization value copied from
                // DefaultHeader instead of throwing on a duplicate key.
                headerParams["Authorization"] = "Basic " + ApiClient.Base64Encode(this.Configuration.Username + ":" + this.Configuration.Password);
            }

            // The call is awaited before any status check, so transport failures and HTTP error
            // statuses both reach the ExceptionFactory below rather than throwing here.
            var response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path_, Method.GET, queryParamsList, bodyParam, headerParams, formParams, fileParams, localVarPathParams, httpContentType);
            int statusCode = (int)response.StatusCode;

            // When no ExceptionFactory is set, error responses are not thrown; the caller receives
            // an ApiResponse carrying the failing status code and whatever Deserialize makes of
            // the error body.
            if (ExceptionFactory != null)
            {
                // The operation name passed here lets the factory build an error message that
                // identifies which call failed; a null return means the response is accepted.
                var exception = ExceptionFactory("GetCustomers", response);
                if (exception != null) throw exception;
            }

            // Header names are used as dictionary keys, so a response that repeats a header name
            // makes ToDictionary throw an ArgumentException.
            return new ApiResponse<VelviLor.EMS5.Model.Customers>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (VelviLor.EMS5.Model.Customers)Configuration.ApiClient.Deserialize(response, typeof(VelviLor.EMS5.Model.Customers)));

        }
        /// <summary>
        /// Updates the details of the specific customers registered in EMS system. Enables to updates the details of the customer resource using ID, applicable to a customer identified by the id.
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="customerId">customerId the string specifying customer id.</param>
        /// <param name="body">Updates the comma separated Customer details matching with the to-be updated values of the specific customer. </param>
        /// <param name="comments">Sets reason for the update of Customer &lt;i&gt; Standard EMS comments behavior - supplied comments shall be used to log the activity log. (optional)</param>
        /// <param name="returnResource">If provided then response would also have the pointer link for the resource.  (optional, default to true)</param>
        /// <returns>Customer</returns>
        public async System.Threading.Tasks.Task<Customer> UpdateCustomerAsync(string customerId, Customer body, string comments = null, bool? returnResource = null)
        {
            // Only the deserialized Data is returned, so the status code and headers are
            // discarded; errors surface solely through exceptions raised by the ExceptionFactory.
            ApiResponse<Customer> localVarResponse = await UpdateCustomerAsyncWithHttpInfo(customerId, body, comments, returnResource);
            return localVarResponse.Data;

        }

        /// <summary>
        /// Updates the details of the specific customers registered in EMS system. Enables to updates the details of the customer resource using ID, applicable to a customer identified by the id.
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="customerId">customerId the string specifying customer id.</param>
        /// <param name="body">Updates the comma separated Customer details matching with the to-be updated values of the specific customer. </param>
        /// <param name="comments">Sets reason for the update of Customer &lt;i&gt; Standard EMS comments behavior - supplied comments shall be used to log the activity log. (optional)</param>
        /// <param name="returnResource">If provided then response would also have the pointer link for the resource.  (optional, default to true)</param>
        /// <returns>ApiResponse of Customer</returns>
        public async System.Threading.Tasks.Task<ApiResponse<Customer>> UpdateCustomerAsyncWithHttpInfo(string customerId, Customer body, string comments = null, bool? returnResource = null)
        {
            // verify the required parameter 'customerId' is set
            if (customerId == null)
                throw new ApiException(400, "Missing required parameter 'customerId' when calling CustomerApi->UpdateCustomer");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling CustomerApi->UpdateCustomer");

            // The {customerId} placeholder is filled from localVarPathParams by the ApiClient, so
            // the key added below must match this token exactly.
            var path_ = "/customers/{customerId}";

            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            var localVarPathParams = new Dictionary<String, String>();
            var bodyParam = default(Object);
            var queryParamsList = new List<KeyValuePair<string, string>>();

            // customerId has already been rejected when null, so this always adds the path value;
            // without it the literal placeholder would remain in the URL.
            if (customerId != null) localVarPathParams.Add("customerId", Configuration.ApiClient.ParameterToString(customerId));
            if (comments != null) queryParamsList.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "comments", comments));
            // The value is sent only when explicitly given; a null leaves the server default in
            // place, which the documentation gives as true.
            if (returnResource != null) queryParamsList.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "returnResource", returnResource)); // header accept
            String[] httpHeaderAccepts = new String[] {
                "application/xml;charset=utf-8",
                "application/*;q=0.9"
            };
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (httpHeaderAccept != null)
                headerParams.Add("Accept", httpHeaderAccept);
            // body post type HttpPutPost
            String[] httpContentTypes = new String[] {
                "application/xml;charset=utf-8",
                "application/*;q=0.9",
                "application/x-www-form-urlencoded"
            };
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);
            // A byte array is passed through untouched as a raw body, while any other object is
            // serialized by the ApiClient using the selected content type. Because body was
            // already checked for null above, the null branch here never runs.
            if (body != null && body.GetType() != typeof(byte[]))
            {
                bodyParam = Configuration.ApiClient.Serialize(body);
            }
            else
            {
                bodyParam = body;
            }
            // authentication (basicAuth) required
            if (!String.IsNullOrEmpty(this.Configuration.Username) || !String.IsNullOrEmpty(this.Configuration.Password))
            {
                // Same rule as the listing call: either credential being set is enough, and this
                // header replaces any default Authorization header.
                headerParams["Authorization"] = "Basic " + ApiClient.Base64Encode(this.Configuration.Username + ":" + this.Configuration.Password);
            }

            var response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path_, Method.PUT, queryParamsList, bodyParam, headerParams, formParams, fileParams, localVarPathParams, httpContentType);
            int statusCode = (int)response.StatusCode;

            if (ExceptionFactory != null)
            {
                var exception = ExceptionFactory("UpdateCustomer", response);
                if (exception != null) throw exception;
            }

            // Same duplicate-header rule applies here. Data comes from the Deserialize call, which
            // is why returnResource can change what the returned Customer holds.
            return new ApiResponse<VelviLor.EMS5.Model.Customer>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (VelviLor.EMS5.Model.Customer)Configuration.ApiClient.Deserialize(response, typeof(VelviLor.EMS5.Model.Customer)));

        }
        /// <summary>
        /// Synchronizes the details of the specific customer.
        /// </summary>
        /// <exception cref="VelviLor.EMS5.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="customerId">customerId the string specifying customer id.</param>
        /// <param name="body">The contacts of the customer to synchronize.</param>
        /// <param name="comments">comments Sets reason/comments for the Customer, to be updated in the activity log. (optional)</param>
        /// <returns></returns>
        public async System.Threading.Tasks.Task SyncCustomerAsync(string customerId, CustomerContacts body, string comments = null)
        {
            // The await rethrows any exception from the request, and the response itself is
            // discarded because the sync operation returns no data.
            await SyncCustomerAsyncWithHttpInfo(customerId, body, comments);

        }
    }

}
