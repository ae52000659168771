/*
 * Declares the client contract for application properties: a bulk partial update, a get by id, a
 * search, an update by id and an SMTP test call. Like the activation interface, each operation has
 * a plain form, a WithHttpInfo form returning ApiResponse, and two Task-returning async forms with
 * identical parameters.
 */
using System.Threading.Tasks;
using VelviLor.EMS5.Client;
using VelviLor.EMS5.Model;

namespace VelviLor.EMS5.Api;

/// <summary>
/// Represents a collection of functions to interact with the API endpoints
/// </summary>
public interface IApplicationPropertiesApi : IApiAccessor {
	/// <summary>
	/// Takes and returns the plural ApplicationProperties model, so many properties travel in one
	/// call; returnResource is a nullable flag.
	/// </summary>
	ApplicationProperties BulkPartialUpdateApplicationProperties(ApplicationProperties body, bool? returnResource=null);
	ApiResponse<ApplicationProperties> BulkPartialUpdateApplicationPropertiesWithHttpInfo(ApplicationProperties body, bool? returnResource=null);
	ApplicationProperty GetApplicationProperty(string id);
	ApiResponse<ApplicationProperty> GetApplicationPropertyWithHttpInfo(string id);
	/// <summary>
	/// Every argument is optional; the enforcement id, name and version filters are strings, and
	/// paging uses unsigned pageStartIndex and pageSize, so neither can be negative.
	/// </summary>
	ApplicationProperties SearchApplicationProperties(string id=null, string key=null, string subGroupName=null, string enforcementId=null, string enforcementName=null, string enforcementVersion=null, uint? pageStartIndex=null, uint? pageSize=null, string searchPattern=null, string sortByAsc=null, string sortByDesc=null);
	ApiResponse<ApplicationProperties> SearchApplicationPropertiesWithHttpInfo(string id=null, string key=null, string subGroupName=null, string enforcementId=null, string enforcementName=null, string enforcementVersion=null, uint? pageStartIndex=null, uint? pageSize=null, string searchPattern=null, string sortByAsc=null, string sortByDesc=null);
	/// <summary>
	/// The only call whose body is optional: body defaults to null, so TestSMTP() with no arguments
	/// compiles.
	/// </summary>
	void TestSMTP(SmtpTest body=null);
	ApiResponse<object> TestSMTPWithHttpInfo(SmtpTest body=null);
	/// <summary>
	/// Unlike the bulk update, this names one property by id and takes a single ApplicationProperty
	/// body.
	/// </summary>
	ApplicationProperty UpdateApplicationProperty(string id, ApplicationProperty body, bool? returnResource=null);
	ApiResponse<ApplicationProperty> UpdateApplicationPropertyWithHttpInfo(string id, ApplicationProperty body, bool? returnResource=null);
	System.Threading.Tasks.Task<ApplicationProperties> BulkPartialUpdateApplicationPropertiesAsync(ApplicationProperties body, bool? returnResource=null);
	System.Threading.Tasks.Task<ApiResponse<ApplicationProperties>> BulkPartialUpdateApplicationPropertiesAsyncWithHttpInfo(ApplicationProperties body, bool? returnResource=null);
	System.Threading.Tasks.Task<ApplicationProperty> GetApplicationPropertyAsync(string id);
	System.Threading.Tasks.Task<ApiResponse<ApplicationProperty>> GetApplicationPropertyAsyncWithHttpInfo(string id);
	System.Threading.Tasks.Task<ApplicationProperties> SearchApplicationPropertiesAsync(string id=null, string key=null, string subGroupName=null, string enforcementId=null, string enforcementName=null, string enforcementVersion=null, uint? pageStartIndex=null, uint? pageSize=null, string searchPattern=null, string sortByAsc=null, string sortByDesc=null);
	System.Threading.Tasks.Task<ApiResponse<ApplicationProperties>> SearchApplicationPropertiesAsyncWithHttpInfo(string id=null, string key=null, string subGroupName=null, string enforcementId=null, string enforcementName=null, string enforcementVersion=null, uint? pageStartIndex=null, uint? pageSize=null, string searchPattern=null, string sortByAsc=null, string sortByDesc=null);
	/// <summary>
	/// Async TestSMTP keeps the optional body and returns a plain Task, since there is no result
	/// model.
	/// </summary>
	System.Threading.Tasks.Task TestSMTPAsync(SmtpTest body=null);
	System.Threading.Tasks.Task<ApiResponse<object>> TestSMTPAsyncWithHttpInfo(SmtpTest body=null);
	System.Threading.Tasks.Task<ApplicationProperty> UpdateApplicationPropertyAsync(string id, ApplicationProperty body, bool? returnResource=null);
	System.Threading.Tasks.Task<ApiResponse<ApplicationProperty>> UpdateApplicationPropertyAsyncWithHttpInfo(string id, ApplicationProperty body, bool? returnResource=null);
}
