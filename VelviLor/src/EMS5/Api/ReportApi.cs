/*
 * Calls two report endpoints of a REST service over HTTP GET: one runs a single report by id and
 * one lists reports with optional filtering and paging. Each operation comes in four forms.
 * Synchronous and asynchronous methods return only the model, and each delegates to a WithHttpInfo
 * variant that also returns status and headers. Every WithHttpInfo method builds path, query and
 * header collections, adds HTTP Basic credentials taken from Configuration, and sends the request
 * through Configuration.ApiClient. It then passes the raw response to ExceptionFactory before
 * deserializing the body. Configuration and ExceptionFactory are the only state, and all four
 * request builders read both on each call.
 */
using System.Linq;

namespace VelviLor.EMS5.Api {
public class ReportApi : IReportApi, VelviLor.EMS5.Client.IApiAccessor {
/// <summary>
/// Backing store for ExceptionFactory; the single-target check lives in the property getter, so
/// reads of this field directly skip it.
/// </summary>
private VelviLor.EMS5.Client.ExceptionFactory _exceptionFactory;
/// <summary>
/// Creates a new Configuration holding only the given base path, so an instance built this way does
/// not share Configuration.Default.
/// </summary>
public ReportApi(string basePath) {
VelviLor.EMS5.Client.ExceptionFactory e = null;
if ((e==null ? false : true) == false) {
e = new VelviLor.EMS5.Client.ExceptionFactory((string name, RestSharp.IRestResponse response) => {
return null;
});
}
ExceptionFactory = e;
Configuration = new VelviLor.EMS5.Client.Configuration() {BasePath = basePath};
// The factory left in place is Configuration.DefaultExceptionFactory, so every request's response
// is checked by it unless a caller assigns another one later.
ExceptionFactory = VelviLor.EMS5.Client.Configuration.DefaultExceptionFactory;
}
/// <summary>
/// A null argument falls back to the static Configuration.Default; any non-null configuration is
/// stored as given and used for the client, headers and credentials of every call.
/// </summary>
public ReportApi(VelviLor.EMS5.Client.Configuration configuration = null) {
VelviLor.EMS5.Client.ExceptionFactory e = null;
if ((e==null ? false : true) == false) {
e = new VelviLor.EMS5.Client.ExceptionFactory((string name, RestSharp.IRestResponse response) => {
return null;
});
}
ExceptionFactory = e;
if ((configuration==null ? false : true) == false) {
Configuration = VelviLor.EMS5.Client.Configuration.Default;
} else {
Configuration = configuration;
}
ExceptionFactory = VelviLor.EMS5.Client.Configuration.DefaultExceptionFactory;
}
/// <summary>
/// Reads the base URL back from the RestClient inside the configured ApiClient rather than from a
/// stored string, so it reflects whatever client Configuration currently holds.
/// </summary>
public string GetBasePath() {
return this.Configuration.ApiClient.RestClient.BaseUrl.ToString();
}
[System.Obsolete("SetBasePath is deprecated, please do \'Configuration.ApiClient = new ApiClient(\"http://new-path\")\' instead.")]
public void SetBasePath(string basePath) {
}
public VelviLor.EMS5.Client.Configuration Configuration {get; set;}
/// <summary>
/// Null is allowed and turns off response checking in the request methods, because they test for
/// null before invoking it.
/// </summary>
public VelviLor.EMS5.Client.ExceptionFactory ExceptionFactory {
get {
// A delegate combined from two handlers, for example a + b, has an invocation list of length 2 and
// makes every read throw, including the reads inside each request method, so requests fail before
// any response is inspected.
if ((_exceptionFactory != null ? false : true)==false && _exceptionFactory.GetInvocationList().Length > 1) {
throw new System.InvalidOperationException("Multicast delegate for ExceptionFactory is unsupported.");
}
return _exceptionFactory;
}
set {
_exceptionFactory = value;
}
}
[System.Obsolete("DefaultHeader is deprecated, please use Configuration.DefaultHeader instead.")]
public System.Collections.Generic.IDictionary<string, string> DefaultHeader() {
// ReadOnlyDictionary wraps rather than copies, so later changes to Configuration.DefaultHeader
// show through the returned view, while callers cannot modify it.
return new System.Collections.ObjectModel.ReadOnlyDictionary<string, string>(this.Configuration.DefaultHeader);
}
[System.Obsolete("AddDefaultHeader is deprecated, please use Configuration.AddDefaultHeader instead.")]
public void AddDefaultHeader(string key, string value) {
// Writes straight into the shared Configuration, so the header is added to every later request
// made through that configuration.
this.Configuration.AddDefaultHeader(key, value);
}
/// <summary>
/// Returns just the deserialized body; the status code and headers from the WithHttpInfo call are
/// dropped, and error responses surface only as exceptions raised there.
/// </summary>
public VelviLor.EMS5.Model.ReportExecuted GetReportById(string reportId, string raw = null, string format = null) {
VelviLor.EMS5.Client.ApiResponse<VelviLor.EMS5.Model.ReportExecuted> localVarResponse = GetReportByIdWithHttpInfo(reportId, raw, format);
return localVarResponse.Data;
}
/// <summary>
/// Order matters: the required-id check runs before any collection is built, so a null reportId
/// throws ApiException with code 400 without any network traffic.
/// </summary>
public VelviLor.EMS5.Client.ApiResponse<VelviLor.EMS5.Model.ReportExecuted> GetReportByIdWithHttpInfo(string reportId, string raw = null, string format = null) {
// verify the required parameter 'reportId' is set
if ((reportId==null ? false : true)==false)
throw new VelviLor.EMS5.Client.ApiException(400, "Missing required parameter 'reportId' when calling ReportApi->GetReportById");
// The braces mark a placeholder that the path parameter keyed "reportId" below is meant to fill.
var localVarPath = "/reports/{reportId}/execute";
var localVarPathParams = new System.Collections.Generic.Dictionary<string, string>();
var localVarQueryParams = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>();
// Copying DefaultHeader into a new dictionary per call lets the Accept and Authorization entries
// added below stay local to this request instead of altering the configuration.
var localVarHeaderParams = new System.Collections.Generic.Dictionary<string, string>(this.Configuration.DefaultHeader);
var localVarFormParams = new System.Collections.Generic.Dictionary<string, string>();
var localVarFileParams = new System.Collections.Generic.Dictionary<string, RestSharp.FileParameter>();
object localVarPostBody = null;
// to determine the Content-Type header
string[] localVarHttpContentTypes = new string[] {
"application/xml",
"application/json",
"text/xml"
};
// ApiClient chooses one type from this candidate list; the body sent is null because this is a
// GET.
string localVarHttpContentType = this.Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);
// to determine the Accept header
string[] localVarHttpHeaderAccepts = new string[] {
"application/json"
};
string localVarHttpHeaderAccept = this.Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
// Dictionary.Add throws ArgumentException if DefaultHeader already holds an "Accept" key, whereas
// Authorization below is set through the indexer and overwrites.
if ((localVarHttpHeaderAccept != null ? false : true) == false)
localVarHeaderParams.Add("Accept", localVarHttpHeaderAccept);
// ParameterToString converts the id into the text substituted for the path placeholder.
if ((reportId != null ? false : true) == false) localVarPathParams.Add("reportId", this.Configuration.ApiClient.ParameterToString(reportId)); // path parameter
// Null raw or format values are left out of the query entirely, while an empty string is still
// sent as a parameter; the empty first argument is the collection format passed to
// ParameterToKeyValuePairs.
if ((raw != null ? false : true) == false) localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "raw", raw)); // query parameter
if ((format != null ? false : true) == false) localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "format", format)); // query parameter
// authentication (basic) required
// http basic authentication required
if (!string.IsNullOrEmpty(this.Configuration.Username) || !string.IsNullOrEmpty(this.Configuration.Password))
{
// Credentials are sent when either part is non-empty: username "u" with password "p" encodes
// "u:p", and a null username with password "p" encodes ":p" because string concatenation treats
// null as empty.
localVarHeaderParams["Authorization"] = "Basic " + VelviLor.EMS5.Client.ApiClient.Base64Encode(this.Configuration.Username + ":" + this.Configuration.Password);
}
// Form and file collections stay empty and the body is null, so the request carries only the path,
// query and headers built above.
RestSharp.IRestResponse localVarResponse = (RestSharp.IRestResponse) this.Configuration.ApiClient.CallApi(localVarPath, RestSharp.Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams, localVarPathParams, localVarHttpContentType);
// The status code is captured as an int before the factory runs, so it is kept in the returned
// ApiResponse even for codes the factory lets through.
int localVarStatusCode = (int) localVarResponse.StatusCode;
if ((ExceptionFactory != null ? false : true)==false)
{
// The operation name passed here lets the factory label its exception; a null return means the
// response is accepted and deserialization proceeds.
var exception = ExceptionFactory("GetReportById", localVarResponse);
if ((exception != null ? false : true)==false) throw exception;
}
// ToDictionary throws ArgumentException if the response repeats a header name, and the Deserialize
// result is cast to ReportExecuted, so a mismatched type throws InvalidCastException.
return new VelviLor.EMS5.Client.ApiResponse<VelviLor.EMS5.Model.ReportExecuted>(localVarStatusCode,
localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
(VelviLor.EMS5.Model.ReportExecuted) this.Configuration.ApiClient.Deserialize(localVarResponse, typeof(VelviLor.EMS5.Model.ReportExecuted)));
}
/// <summary>
/// Awaits the HTTP-info variant and returns only its Data, mirroring GetReportById.
/// </summary>
public async System.Threading.Tasks.Task<VelviLor.EMS5.Model.ReportExecuted> GetReportByIdAsync(string reportId, string raw = null, string format = null) {
VelviLor.EMS5.Client.ApiResponse<VelviLor.EMS5.Model.ReportExecuted> localVarResponse = await GetReportByIdAsyncWithHttpInfo(reportId, raw, format);
return localVarResponse.Data;
}
/// <summary>
/// Runs the same steps as GetReportByIdWithHttpInfo but awaits CallApiAsync, and uses the same
/// operation name in its error message and factory call.
/// </summary>
public async System.Threading.Tasks.Task<VelviLor.EMS5.Client.ApiResponse<VelviLor.EMS5.Model.ReportExecuted>> GetReportByIdAsyncWithHttpInfo(string reportId, string raw = null, string format = null) {
// verify the required parameter 'reportId' is set
if ((reportId==null ? false : true)==false)
throw new VelviLor.EMS5.Client.ApiException(400, "Missing required parameter 'reportId' when calling ReportApi->GetReportById");
var localVarPath = "/reports/{reportId}/execute";
var localVarPathParams = new System.Collections.Generic.Dictionary<string, string>();
var localVarQueryParams = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>();
var localVarHeaderParams = new System.Collections.Generic.Dictionary<string, string>(this.Configuration.DefaultHeader);
var localVarFormParams = new System.Collections.Generic.Dictionary<string, string>();
var localVarFileParams = new System.Collections.Generic.Dictionary<string, RestSharp.FileParameter>();
object localVarPostBody = null;
// to determine the Content-Type header
string[] localVarHttpContentTypes = new string[] {
"application/xml",
"application/json",
"text/xml"
};
string localVarHttpContentType = this.Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);
// to determine the Accept header
string[] localVarHttpHeaderAccepts = new string[] {
"application/json"
};
string localVarHttpHeaderAccept = this.Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
if ((localVarHttpHeaderAccept != null ? false : true) == false)
localVarHeaderParams.Add("Accept", localVarHttpHeaderAccept);
if ((reportId != null ? false : true) == false) localVarPathParams.Add("reportId", this.Configuration.ApiClient.ParameterToString(reportId)); // path parameter
if ((raw != null ? false : true) == false) localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "raw", raw)); // query parameter
if ((format != null ? false : true) == false) localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "format", format)); // query parameter
// authentication (basic) required
// http basic authentication required
if (!string.IsNullOrEmpty(this.Configuration.Username) || !string.IsNullOrEmpty(this.Configuration.Password))
{
localVarHeaderParams["Authorization"] = "Basic " + VelviLor.EMS5.Client.ApiClient.Base64Encode(this.Configuration.Username + ":" + this.Configuration.Password);
}
// make the HTTP request
RestSharp.IRestResponse localVarResponse = (RestSharp.IRestResponse) await this.Configuration.ApiClient.CallApiAsync(localVarPath,
RestSharp.Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
localVarPathParams, localVarHttpContentType);
// Runs after the awaited request completes, so the factory check and deserialization happen on the
// continuation.
int localVarStatusCode = (int) localVarResponse.StatusCode;
if ((ExceptionFactory != null ? false : true)==false)
{
var exception = ExceptionFactory("GetReportById", localVarResponse);
if ((exception != null ? false : true)==false) throw exception;
}
return new VelviLor.EMS5.Client.ApiResponse<VelviLor.EMS5.Model.ReportExecuted>(localVarStatusCode,
localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
(VelviLor.EMS5.Model.ReportExecuted) this.Configuration.ApiClient.Deserialize(localVarResponse, typeof(VelviLor.EMS5.Model.ReportExecuted)));
}
/// <summary>
/// Returns only the deserialized list; every filter is optional, so calling with no arguments
/// requests /reports with no query string.
/// </summary>
public VelviLor.EMS5.Model.Reports GetReports(string name = null, uint? pageStartIndex = null, uint? pageSize = null, string searchPattern = null) {
VelviLor.EMS5.Client.ApiResponse<VelviLor.EMS5.Model.Reports> localVarResponse = GetReportsWithHttpInfo(name, pageStartIndex, pageSize, searchPattern);
return localVarResponse.Data;
}
/// <summary>
/// No parameter is required, so there is no up-front check and the request is always sent.
/// </summary>
public VelviLor.EMS5.Client.ApiResponse<VelviLor.EMS5.Model.Reports> GetReportsWithHttpInfo(string name = null, uint? pageStartIndex = null, uint? pageSize = null, string searchPattern = null) {
var localVarPath = "/reports";
var localVarPathParams = new System.Collections.Generic.Dictionary<string, string>();
var localVarQueryParams = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>();
var localVarHeaderParams = new System.Collections.Generic.Dictionary<string, string>(this.Configuration.DefaultHeader);
var localVarFormParams = new System.Collections.Generic.Dictionary<string, string>();
var localVarFileParams = new System.Collections.Generic.Dictionary<string, RestSharp.FileParameter>();
object localVarPostBody = null;
// to determine the Content-Type header
string[] localVarHttpContentTypes = new string[] {
"application/json",
"application/xml",
"text/xml"
};
// The candidate order here puts JSON first, unlike the execute endpoint, which lists XML first.
string localVarHttpContentType = this.Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);
// to determine the Accept header
string[] localVarHttpHeaderAccepts = new string[] {
"application/json",
"application/xml"
};
// Two accepted response types are offered; ApiClient picks the one placed in the Accept header.
string localVarHttpHeaderAccept = this.Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
if ((localVarHttpHeaderAccept != null ? false : true) == false)
localVarHeaderParams.Add("Accept", localVarHttpHeaderAccept);
if ((name != null ? false : true) == false) localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "name", name)); // query parameter
// Nullable paging values are sent only when HasValue is true, so pageStartIndex 0 is sent as a
// real value, while null omits the parameter and leaves paging to the server.
if (pageStartIndex.HasValue) localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "pageStartIndex", pageStartIndex)); // query parameter
if (pageSize.HasValue) localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "pageSize", pageSize)); // query parameter
if ((searchPattern != null ? false : true) == false) localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "searchPattern", searchPattern)); // query parameter
// authentication (basic) required
// http basic authentication required
if (!string.IsNullOrEmpty(this.Configuration.Username) || !string.IsNullOrEmpty(this.Configuration.Password))
{
// Same Basic credential rule as the report-execute request: either part being non-empty is enough
// to add the header.
localVarHeaderParams["Authorization"] = "Basic " + VelviLor.EMS5.Client.ApiClient.Base64Encode(this.Configuration.Username + ":" + this.Configuration.Password);
}
RestSharp.IRestResponse localVarResponse = (RestSharp.IRestResponse) this.Configuration.ApiClient.CallApi(localVarPath, RestSharp.Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams, localVarPathParams, localVarHttpContentType);
int localVarStatusCode = (int) localVarResponse.StatusCode;
if ((ExceptionFactory != null ? false : true)==false)
{
// A non-null exception from the factory is thrown before the body is read, so callers never see a
// partially deserialized Reports.
var exception = ExceptionFactory("GetReports", localVarResponse);
if ((exception != null ? false : true)==false) throw exception;
}
// The same duplicate-header rule applies here, and the body is cast to Reports.
return new VelviLor.EMS5.Client.ApiResponse<VelviLor.EMS5.Model.Reports>(localVarStatusCode,
localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
(VelviLor.EMS5.Model.Reports) this.Configuration.ApiClient.Deserialize(localVarResponse, typeof(VelviLor.EMS5.Model.Reports)));
}
/// <summary>
/// Asynchronous form of GetReports; it returns only Data from the awaited HTTP-info call.
/// </summary>
public async System.Threading.Tasks.Task<VelviLor.EMS5.Model.Reports> GetReportsAsync(string name = null, uint? pageStartIndex = null, uint? pageSize = null, string searchPattern = null) {
VelviLor.EMS5.Client.ApiResponse<VelviLor.EMS5.Model.Reports> localVarResponse = await GetReportsAsyncWithHttpInfo(name, pageStartIndex, pageSize, searchPattern);
return localVarResponse.Data;
}
/// <summary>
/// Builds the same query as the synchronous listing method; only the send step differs, being
/// awaited.
/// </summary>
public async System.Threading.Tasks.Task<VelviLor.EMS5.Client.ApiResponse<VelviLor.EMS5.Model.Reports>> GetReportsAsyncWithHttpInfo(string name = null, uint? pageStartIndex = null, uint? pageSize = null, string searchPattern = null) {
var localVarPath = "/reports";
var localVarPathParams = new System.Collections.Generic.Dictionary<string, string>();
var localVarQueryParams = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>();
var localVarHeaderParams = new System.Collections.Generic.Dictionary<string, string>(this.Configuration.DefaultHeader);
var localVarFormParams = new System.Collections.Generic.Dictionary<string, string>();
var localVarFileParams = new System.Collections.Generic.Dictionary<string, RestSharp.FileParameter>();
object localVarPostBody = null;
// to determine the Content-Type header
string[] localVarHttpContentTypes = new string[] {
"application/json",
"application/xml",
"text/xml"
};
string localVarHttpContentType = this.Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);
// to determine the Accept header
string[] localVarHttpHeaderAccepts = new string[] {
"application/json",
"application/xml"
};
string localVarHttpHeaderAccept = this.Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
if ((localVarHttpHeaderAccept != null ? false : true) == false)
localVarHeaderParams.Add("Accept", localVarHttpHeaderAccept);
if ((name != null ? false : true) == false) localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "name", name)); // query parameter
// As in the synchronous version, a zero value is still added to the query, and only null omits it.
if (pageStartIndex.HasValue) localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "pageStartIndex", pageStartIndex)); // query parameter
if (pageSize.HasValue) localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "pageSize", pageSize)); // query parameter
if ((searchPattern != null ? false : true) == false) localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "searchPattern", searchPattern)); // query parameter
// authentication (basic) required
// http basic authentication required
if (!string.IsNullOrEmpty(this.Configuration.Username) || !string.IsNullOrEmpty(this.Configuration.Password))
{
localVarHeaderParams["Authorization"] = "Basic " + VelviLor.EMS5.Client.ApiClient.Base64Encode(this.Configuration.Username + ":" + this.Configuration.Password);
}
// make the HTTP request
RestSharp.IRestResponse localVarResponse = (RestSharp.IRestResponse) await this.Configuration.ApiClient.CallApiAsync(localVarPath,
RestSharp.Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
localVarPathParams, localVarHttpContentType);
int localVarStatusCode = (int) localVarResponse.StatusCode;
if ((ExceptionFactory != null ? false : true)==false)
{
// Uses the same "GetReports" name as the synchronous call, so a factory cannot tell the two apart
// by name.
var exception = ExceptionFactory("GetReports", localVarResponse);
if ((exception != null ? false : true)==false) throw exception;
}
return new VelviLor.EMS5.Client.ApiResponse<VelviLor.EMS5.Model.Reports>(localVarStatusCode,
localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
(VelviLor.EMS5.Model.Reports) this.Configuration.ApiClient.Deserialize(localVarResponse, typeof(VelviLor.EMS5.Model.Reports)));
}
}
}
